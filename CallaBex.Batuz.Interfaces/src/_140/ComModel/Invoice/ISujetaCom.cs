using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of SujetaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ISujetaCom
    {
        Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom[] Exenta { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom[] NoExenta { get; set; }
        void AddExenta(Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom detalleExentaTypeCom);
        void AddNoExenta(Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom detalleNoExentaTypeCom);
        void Dispose();
    }
}
