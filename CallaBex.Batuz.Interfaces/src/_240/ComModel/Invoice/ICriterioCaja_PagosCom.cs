using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCaja_PagosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICriterioCaja_PagosCom
    {
        Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom[] Pagos { get; set; }
        void AddPagos(Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom PagosCom);
        void Dispose();
    }
}
