using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DesgloseOperacionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDesgloseOperacionCom
    {
        Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom PrestacionServicios { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom Entrega { get; set; }
        void Dispose();
    }
}
