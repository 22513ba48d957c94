using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Ingresos_ConfacturaSinSGCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIngresos_ConfacturaSinSGCom
    {
        ICabeceraCom Cabecera { get; set; }
        IIngresoSinSGCom[] Ingresos { get; set; }
        void AddIngresos(IIngresoSinSGCom IngresosCom);
        void Dispose();
    }
}
