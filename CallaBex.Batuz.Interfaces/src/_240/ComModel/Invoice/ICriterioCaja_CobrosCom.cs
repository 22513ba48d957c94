using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCaja_CobrosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICriterioCaja_CobrosCom
    {
        Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom[] Cobros { get; set; }
        void AddCobros(Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom CobrosCom);
        void Dispose();
    }
}
