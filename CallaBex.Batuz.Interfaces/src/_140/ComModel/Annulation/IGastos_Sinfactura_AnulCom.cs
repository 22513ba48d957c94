using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Gastos_Sinfactura_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IGastos_Sinfactura_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionGastoSinFacturaCom[] Gastos { get; set; }
        void AddGastos(IAnulacionGastoSinFacturaCom GastosCom);
        void Dispose();
    }
}
