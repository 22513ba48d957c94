using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Gastos_SinfacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IGastos_SinfacturaCom
    {
        ICabeceraCom Cabecera { get; set; }
        IGastoSinFacturaCom[] Gastos { get; set; }
        void AddGastos(IGastoSinFacturaCom GastosCom);
        void Dispose();
    }
}
