/*
 * Holds one tax line for COM clients: a base, a rate, a tax amount, a surcharge rate and a
 * surcharge amount, plus a text-and-flag pair. Every amount and rate setter replaces commas with
 * dots before storing, so values typed with a comma decimal separator are stored with a dot. Null
 * passes through unchanged.
 */
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("96F77D3F-8477-46D4-A24C-F70F87B58C25")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleIVATypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.DetalleIVATypeCom")]
    public class DetalleIVATypeCom : IDetalleIVATypeCom_V1_0
    {
        private string baseImponibleField;
        private string tipoImpositivoField;
        private string cuotaImpuestoField;
        private string tipoRecargoEquivalenciaField;
        private string cuotaRecargoEquivalenciaField;

        public string BaseImponible
        {
            get
            {
                return this.baseImponibleField;
            }
            set
            {
                this.baseImponibleField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string TipoImpositivo
        {
            get
            {
                return this.tipoImpositivoField;
            }
            set
            {
                // A rate such as "21,5" is stored as "21.5". The text is not parsed, so a value
                // like "abc" is kept as it is.
                this.tipoImpositivoField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string CuotaImpuesto
        {
            get
            {
                return this.cuotaImpuestoField;
            }
            set
            {
                this.cuotaImpuestoField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string TipoRecargoEquivalencia
        {
            get
            {
                return this.tipoRecargoEquivalenciaField;
            }
            set
            {
                this.tipoRecargoEquivalenciaField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string CuotaRecargoEquivalencia
        {
            get
            {
                return this.cuotaRecargoEquivalenciaField;
            }
            set
            {
                this.cuotaRecargoEquivalenciaField = (value != null) ? value.Replace(",", ".") : value;
            }
        }

        /// <summary>
        /// Plain text property with no comma conversion, unlike the amount properties above.
        /// </summary>
        public string OperacionEnRecargoDeEquivalenciaORegimenSimplificado { get; set; }
        /// <summary>
        /// Independent of the text property above: assigning either one never changes the other, so
        /// nothing here sets this flag when the text is assigned.
        /// </summary>
        public bool OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified { get; set; }
    }
}
