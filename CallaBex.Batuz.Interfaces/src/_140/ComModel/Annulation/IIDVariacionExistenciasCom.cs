using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDVariacionExistenciasCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDVariacionExistenciasCom
    {
        string Epigrafe { get; set; }
        MetodoEstimacionEnum MetodoEstimacion { get; set; }
    }
}
