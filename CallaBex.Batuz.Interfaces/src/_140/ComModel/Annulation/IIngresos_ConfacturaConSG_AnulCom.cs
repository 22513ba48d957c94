using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Ingresos_ConfacturaConSG_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIngresos_ConfacturaConSG_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionFacturaConSGCom[] Ingresos { get; set; }
        void AddIngresos(IAnulacionFacturaConSGCom IngresosCom);
        void Dispose();
    }
}
