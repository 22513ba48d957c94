using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCaja_Pagos_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface ICriterioCaja_Pagos_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionCriterioCajaPagoPJCom[] Pagos { get; set; }
        void AddPagos(IAnulacionCriterioCajaPagoPJCom PagosCom);
        void Dispose();
    }
}
