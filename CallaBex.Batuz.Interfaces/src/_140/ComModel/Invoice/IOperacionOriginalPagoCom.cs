using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OperacionOriginalPagoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOperacionOriginalPagoCom
    {
        object Item { get; set; }
        IPagoConFacturaCom ConFactura { get; set; }
        IPagoSinFacturaCom SinFactura { get; set; }
        void Dispose();
    }
}
