using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleRentaIVAGastoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleRentaIVAGastoCom
    {
        string Epigrafe { get; set; }
        BienAfectoIRPFYOIVAEnum BienAfectoIRPFYOIVA { get; set; }
        bool BienAfectoIRPFYOIVASpecified { get; set; }
        ConceptoEnum Concepto { get; set; }
        bool ConceptoSpecified { get; set; }
        string ReferenciaBien { get; set; }
        SiNoEnum InversionSujetoPasivo { get; set; }
        OperacionRecargoEquivalenciaORegimenSimplificadoEnum OperacionEnRecargoDeEquivalenciaORegimenSimplificado { get; set; }
        bool OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified { get; set; }
        string BaseImponible { get; set; }
        string TipoImpositivo { get; set; }
        string CuotaIVASoportada { get; set; }
        string CuotaIVADeducible { get; set; }
        string TipoRecargoEquivalencia { get; set; }
        string CuotaRecargoEquivalencia { get; set; }
        string PorcentajeCompensacionREAGYP { get; set; }
        string ImporteCompensacionREAGYP { get; set; }
        string ImporteGastoIRPF { get; set; }
        SiNoEnum CriterioCobrosYPagos { get; set; }
        bool CriterioCobrosYPagosSpecified { get; set; }
    }
}
