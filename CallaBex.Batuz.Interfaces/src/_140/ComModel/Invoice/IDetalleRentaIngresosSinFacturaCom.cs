using CallaBex.Batuz.Interfaces.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleRentaIngresosSinFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleRentaIngresosSinFacturaCom
    {
        string Epigrafe { get; set; }
        int Linea { get; set; }
        string ImporteIngresoIRPF { get; set; }
        SiNoEnum CriterioCobrosYPagos { get; set; }
        bool CriterioCobrosYPagosSpecified { get; set; }
        string RetencionSoportada { get; set; }
    }
}
