using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Gastos_ConfacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IGastos_ConfacturaCom
    {
        ICabeceraCom Cabecera { get; set; }
        IGastoConFacturaCom[] Gastos { get; set; }
        void AddGastos(IGastoConFacturaCom GastosCom);
        void Dispose();
    }
}
