using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of VariacionExistenciasCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IVariacionExistenciasCom
    {
        string Epigrafe { get; set; }
        MetodoEstimacionEnum MetodoEstimacion { get; set; }
        string ExistenciasIniciales { get; set; }
        string ExistenciasFinales { get; set; }
    }
}
