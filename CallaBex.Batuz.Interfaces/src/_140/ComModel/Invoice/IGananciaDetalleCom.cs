using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of GananciaDetalleCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IGananciaDetalleCom
    {
        string GananciaTransmision { get; set; }
        string GananciaExentaReinversion { get; set; }
    }
}
