using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCajaPagoPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICriterioCajaPagoPJCom
    {
        Interfaces240.Entities.ComModel.Common.IDocumentoPersonaCom EmisorFacturaRecibida { get; set; }
        Interfaces240.Entities.ComModel.Common.IIDFacturaCom OperacionOriginal { get; set; }
        string FechaPago { get; set; }
        string ImportePagado { get; set; }
        string CuotaIVASoportada { get; set; }
        string CuotaIVADeducible { get; set; }
        Interfaces.Entities.MedioDeCobroPagoEnum MedioDePago { get; set; }
        string DescripcionMedio { get; set; }
        void Dispose();
    }
}
