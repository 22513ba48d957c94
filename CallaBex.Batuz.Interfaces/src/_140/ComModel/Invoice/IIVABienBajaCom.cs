using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IVABienBajaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIVABienBajaCom
    {
        int ProrrataAnoInicio { get; set; }
        bool ProrrataAnoInicioSpecified { get; set; }
        string RegularizacionTransmisionOtros { get; set; }
    }
}
