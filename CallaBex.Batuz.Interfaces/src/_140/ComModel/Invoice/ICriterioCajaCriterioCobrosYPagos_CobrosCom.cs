using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCajaCriterioCobrosYPagos_CobrosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICriterioCajaCriterioCobrosYPagos_CobrosCom
    {
        ICabeceraCom Cabecera { get; set; }
        ICriterioCajaCobroPFCom[] Cobros { get; set; }
        void AddCobros(ICriterioCajaCobroPFCom CobrosCom);
        void Dispose();
    }
}
