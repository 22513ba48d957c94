using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DesgloseFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDesgloseFacturaCom
    {
        ISujetaCom Sujeta { get; set; }
        IDetalleNoSujetaCom[] NoSujeta { get; set; }
        void AddNoSujeta(IDetalleNoSujetaCom detalleNoSujetaCom);
        void Dispose();
    }
}
