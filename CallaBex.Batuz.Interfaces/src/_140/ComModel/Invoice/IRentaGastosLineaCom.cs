using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of RentaGastosLineaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IRentaGastosLineaCom
    {
        string Epigrafe { get; set; }
        ConceptoEnum Concepto { get; set; }
        int Linea { get; set; }
        string ReferenciaBien { get; set; }
        string ImporteGastoIRPF { get; set; }
        SiNoEnum CriterioCobrosYPagos { get; set; }
        bool CriterioCobrosYPagosSpecified { get; set; }
    }
}
