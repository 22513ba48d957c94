using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCaja_Cobros_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface ICriterioCaja_Cobros_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionCriterioCajaCobroPJCom[] Cobros { get; set; }
        void AddCobros(IAnulacionCriterioCajaCobroPJCom CobrosCom);
        void Dispose();
    }
}
