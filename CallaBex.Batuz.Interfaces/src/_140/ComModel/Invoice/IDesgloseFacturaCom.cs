using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DesgloseFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDesgloseFacturaCom
    {
        Interfaces140.Entities.ComModel.Invoice.ISujetaCom Sujeta { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom[] NoSujeta { get; set; }
        void AddNoSujeta(Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom detalleNoSujetaCom);
        void Dispose();
    }
}
