/*
 * Stores one income-tax and VAT detail line of an expense for COM clients. It has no methods and
 * derives nothing: base, rate, quota and compensation values are independent strings, so nothing
 * here keeps them consistent with one another.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("B376429E-7F7A-411C-9FA8-D33C5CBFE150")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.DetalleRentaIVAGastoCom")]
    [ComSourceInterfaces(typeof(IDetalleRentaIVAGastoCom))]
    [ComVisible(true)]
    public class DetalleRentaIVAGastoCom : IDetalleRentaIVAGastoCom
    {
        public string Epigrafe { get; set; }

        public BienAfectoIRPFYOIVAEnum BienAfectoIRPFYOIVA { get; set; }

        /// <summary>
        /// An enum property can't hold null, so a default value can't show on its own whether it
        /// was set. Each ...Specified flag records that separately, and nothing here keeps a flag
        /// in step with its value.
        /// </summary>
        public bool BienAfectoIRPFYOIVASpecified { get; set; }

        public ConceptoEnum Concepto { get; set; }

        public bool ConceptoSpecified { get; set; }

        public string ReferenciaBien { get; set; }

        /// <summary>
        /// Unlike the enums around it, this one has no Specified partner, so its default value
        /// looks the same as an explicit choice.
        /// </summary>
        public SiNoEnum InversionSujetoPasivo { get; set; }

        public OperacionRecargoEquivalenciaORegimenSimplificadoEnum OperacionEnRecargoDeEquivalenciaORegimenSimplificado { get; set; }

        public bool OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified { get; set; }

        public string BaseImponible { get; set; }

        public string TipoImpositivo { get; set; }

        public string CuotaIVASoportada { get; set; }

        public string CuotaIVADeducible { get; set; }

        public string TipoRecargoEquivalencia { get; set; }

        public string CuotaRecargoEquivalencia { get; set; }

        public string PorcentajeCompensacionREAGYP { get; set; }

        public string ImporteCompensacionREAGYP { get; set; }

        public string ImporteGastoIRPF { get; set; }

        public SiNoEnum CriterioCobrosYPagos { get; set; }

        public bool CriterioCobrosYPagosSpecified { get; set; }
    }
}
