using CallaBex.Batuz.Interfaces.Entities;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleExentaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleExentaCom
    {
        CausaExencionEnum CausaExencion { get; set; }
        string BaseImponible { get; set; }
    }
}
