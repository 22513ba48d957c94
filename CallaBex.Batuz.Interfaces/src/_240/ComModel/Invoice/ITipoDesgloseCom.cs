using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of TipoDesgloseCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ITipoDesgloseCom
    {
        object Item { get; set; }
        IDesgloseFacturaCom Item_DesgloseFactura { get; set; }
        IDesgloseOperacionCom Item_DesgloseTipoOperacion { get; set; }
        void Dispose();
    }
}
