using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of InfoExpedicionRecepcionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IInfoExpedicionRecepcionCom
    {
        string ValorBienes { get; set; }
        CountryMiembroEnum EmPartida { get; set; }
        bool EmPartidaSpecified { get; set; }
        CountryMiembroEnum EmLlegada { get; set; }
        bool EmLlegadaSpecified { get; set; }
        string FechaExpedicion { get; set; }
        string FechaLlegada { get; set; }
        string Cantidad { get; set; }
        string DescripBienes { get; set; }
        string FechaSustitucion { get; set; }
    }
}
