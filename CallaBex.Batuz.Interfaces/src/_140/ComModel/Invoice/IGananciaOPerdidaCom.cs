using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of GananciaOPerdidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IGananciaOPerdidaCom
    {
        object Item { get; set; }
        IGananciaDetalleCom Ganancia { get; set; }
        string Perdida { get; set; }
        void Dispose();
    }
}
