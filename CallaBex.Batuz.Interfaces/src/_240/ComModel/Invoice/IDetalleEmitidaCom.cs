using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleEmitidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleEmitidaCom
    {
        string TicketBai { get; set; }
        Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria { get; set; }
        void Dispose();
    }
}
