using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleRentaIngresosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IDetalleRentaIngresosCom
    {
        string Epigrafe { get; set; }
        SiNoEnum IngresoAComputarIRPFDiferenteBaseImpoIVA { get; set; }
        bool IngresoAComputarIRPFDiferenteBaseImpoIVASpecified { get; set; }
        string ImporteIngresoIRPF { get; set; }
        SiNoEnum CriterioCobrosYPagos { get; set; }
        bool CriterioCobrosYPagosSpecified { get; set; }
    }
}
