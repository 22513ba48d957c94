/*
 * Holds one VAT breakdown line for COM clients: five amounts and rates kept as text, plus an enum
 * value with a separate boolean Specified switch. Each of the five text setters replaces commas
 * with dots before storing, so the getters return values without commas.
 */
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("B6176B1D-12E5-4296-B727-D9FC1EBFE0B3")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DetalleIVACom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DetalleIVACom : Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom
    {
        private string baseImponibleField;

        /// <summary>
        /// Each of these fields is written only by its own property setter, so none of them ever
        /// holds a comma.
        /// </summary>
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
                // For example, "21,00" becomes "21.00", and null is stored as null because of the
                // null-conditional call.
                this.baseImponibleField = value?.Replace(",", ".");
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
                this.tipoImpositivoField = value?.Replace(",", ".");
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
                this.cuotaImpuestoField = value?.Replace(",", ".");
            }
        }


        ///<summary>
        ///Tipo aplicado en la operación en el IVA.
        ///</summary>
        public string TipoRecargoEquivalencia
        {
            get
            {
                return this.tipoRecargoEquivalenciaField;
            }
            set
            {
                this.tipoRecargoEquivalenciaField = value?.Replace(",", ".");
            }
        }

        ///<summary>
        ///Recargo en la operación del IVA.
        ///</summary>
        public string CuotaRecargoEquivalencia
        {
            get
            {
                return this.cuotaRecargoEquivalenciaField;
            }
            set
            {
                this.cuotaRecargoEquivalenciaField = value?.Replace(",", ".");
            }
        }

        /// <summary>
        /// Setting this value leaves the Specified flag below unchanged; callers set each one
        /// themselves.
        /// </summary>
        public SiNoEnum OperacionEnRecargoDeEquivalenciaORegimenSimplificado { get; set; }

        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        public bool OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified { get; set; }
    }
}
