using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Gastos_Confactura_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IGastos_Confactura_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionGastoConFacturaCom[] Gastos { get; set; }
        void AddGastos(IAnulacionGastoConFacturaCom GastosCom);
        void Dispose();
    }
}
