using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_VariacionesExistencias_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionVariacionExistenciasCom[] VariacionesExistencias { get; set; }
        void AddVariacionesExistencias(IAnulacionVariacionExistenciasCom VariacionesExistenciasCom);
        void Dispose();
    }
}
