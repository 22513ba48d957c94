using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Ingresos_ConfacturaConSGCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIngresos_ConfacturaConSGCom
    {
        ICabeceraCom Cabecera { get; set; }
        IIngresoConSGCodificadoCom[] Ingresos { get; set; }
        void AddIngresos(IIngresoConSGCodificadoCom IngresosCom);
        void Dispose();
    }
}
