/*
 * Holds one VAT breakdown line: the tax base, the rate, the quota, and the equivalence-surcharge
 * rate and quota. Each amount setter replaces every comma with a dot before storing the value, so
 * values typed with a comma decimal separator come back with a dot. The getters return the stored,
 * already-converted strings. A separate flag tells whether the surcharge-or-simplified-regime
 * value is set.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("51850DAE-93C4-4BF0-93EE-2A760721E4F3")]
    [ProgId("CallaBex_Batuz_240_Invoice.DetalleIVACom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleIVACom))]
    public class DetalleIVACom : IDetalleIVACom
    {
        /// <summary>
        /// The five backing fields below only ever receive values that have passed through a
        /// setter's comma-to-dot replacement.
        /// </summary>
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
                // For example, "21,00" is stored as "21.00". Null passes through unchanged, and no
                // other validation of the number is done.
                this.baseImponibleField = value == null ? value : value.Replace(",", ".");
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
                // The rate gets the same conversion, so "10,5" becomes "10.5".
                this.tipoImpositivoField = value == null ? value : value.Replace(",", ".");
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
                // Only commas are touched, and any dots already present are kept as they are.
                this.cuotaImpuestoField = value == null ? value : value.Replace(",", ".");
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
                // A null surcharge rate is kept as null rather than turned into an empty string.
                this.tipoRecargoEquivalenciaField = value == null ? value : value.Replace(",", ".");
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
                // The conversion happens on assignment, so reading back returns the converted
                // text, not the original.
                this.cuotaRecargoEquivalenciaField = value == null ? value : value.Replace(",", ".");
            }
        }

        public SiNoEnum OperacionEnRecargoDeEquivalenciaORegimenSimplificado { get; set; }
        /// <summary>
        /// Setting the enum above does not change this flag. Callers set the two separately.
        /// </summary>
        public bool OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified { get; set; }
    }
}
