using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DesgloseOperacionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDesgloseOperacionCom
    {
        IDesgloseFacturaCom PrestacionServicios { get; set; }
        IDesgloseFacturaCom Entrega { get; set; }
        void Dispose();
    }
}
