using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCajaCriterioCobrosYPagos_PagosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICriterioCajaCriterioCobrosYPagos_PagosCom
    {
        ICabeceraCom Cabecera { get; set; }
        ICriterioCajaPagoPFCom[] Pagos { get; set; }
        void AddPagos(ICriterioCajaPagoPFCom PagosCom);
        void Dispose();
    }
}
