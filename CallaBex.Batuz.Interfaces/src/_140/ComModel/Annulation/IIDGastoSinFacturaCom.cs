using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDGastoSinFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDGastoSinFacturaCom
    {
        string FechaOperacion { get; set; }
        string Epigrafe { get; set; }
        CallaBex.Batuz.Interfaces.Entities.ConceptoEnum Concepto { get; set; }
        int Linea { get; set; }
    }
}
