using CallaBex.Batuz.Interfaces.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Ingresos_SinfacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIngresos_SinfacturaCom
    {
        Interfaces140.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom[] Ingresos { get; set; }
        void AddIngresos(Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom IngresosCom);
        void Dispose();
    }
}
