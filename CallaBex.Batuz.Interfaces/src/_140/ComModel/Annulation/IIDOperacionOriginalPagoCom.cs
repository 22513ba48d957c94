using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDOperacionOriginalPagoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDOperacionOriginalPagoCom
    {
        object Item { get; set; }
        IIDPagoConFacturaCom ConFactura { get; set; }
        IPagoSinFacturaCom SinFactura { get; set; }
        void Dispose();
    }
}
