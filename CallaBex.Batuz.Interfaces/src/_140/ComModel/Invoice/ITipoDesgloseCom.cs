using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of TipoDesgloseCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ITipoDesgloseCom
    {
        object Item { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom Item_DesgloseFactura { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IDesgloseOperacionCom Item_DesgloseTipoOperacion { get; set; }
        void Dispose();
    }
}
