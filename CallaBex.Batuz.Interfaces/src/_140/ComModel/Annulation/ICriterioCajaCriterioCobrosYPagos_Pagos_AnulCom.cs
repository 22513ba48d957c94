using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionCriterioCajaPagoPFCom[] Pagos { get; set; }
        void AddPagos(IAnulacionCriterioCajaPagoPFCom PagosCom);
        void Dispose();
    }
}
