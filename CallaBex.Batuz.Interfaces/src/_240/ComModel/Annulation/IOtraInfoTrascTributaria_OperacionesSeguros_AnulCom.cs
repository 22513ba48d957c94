using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_OperacionesSeguros_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionOperacionSeguroCom[] OperacionesSeguros { get; set; }
        void AddOperacionesSeguros(IAnulacionOperacionSeguroCom OperacionesSegurosCom);
        void Dispose();
    }
}
