using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_AgenciasViajes_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_AgenciasViajes_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionAgenciaViajeCom[] AgenciasViajes { get; set; }
        void AddAgenciasViajes(IAnulacionAgenciaViajeCom AgenciasViajesCom);
        void Dispose();
    }
}
