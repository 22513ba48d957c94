using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of SujetaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ISujetaCom
    {
        IDetalleExentaCom[] Exenta { get; set; }
        IDetalleNoExentaCom[] NoExenta { get; set; }
        void AddExenta(IDetalleExentaCom detalleExentaTypeCom);
        void AddNoExenta(IDetalleNoExentaCom detalleNoExentaTypeCom);
        void Dispose();
    }
}
