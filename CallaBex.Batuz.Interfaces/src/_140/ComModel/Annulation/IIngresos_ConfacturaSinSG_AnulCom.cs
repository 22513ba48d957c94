using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Ingresos_ConfacturaSinSG_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIngresos_ConfacturaSinSG_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionIngresoSinSGTCom[] Ingresos { get; set; }
        void AddIngresos(IAnulacionIngresoSinSGTCom IngresosCom);
        void Dispose();
    }
}
