using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DestinoFinalExpedRecepCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDestinoFinalExpedRecepCom
    {
        string DescripBienes { get; set; }
        string Cantidad { get; set; }
        string FechaOpDeclarada { get; set; }
        IDeclaradoIntracomunitarioCom DestinatarioFinal { get; set; }
        string BaseImponibleValor { get; set; }
        string PrecioUnitario { get; set; }
        void Dispose();
    }
}
