/*
 * Holds one payment or collection entry as four independent values behind IDatosPagoCobro: Fecha,
 * Importe, Medio and Cuenta_O_Medio. Each accessor stores or returns its backing field unchanged,
 * with no parsing, validation or defaults, so an unset string reads back as null.
 */
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities.PagosCobros;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities
{
    public class DatosPagoCobro : IDatosPagoCobro
    {

        private string fechaField;

        /// <summary>
        /// The amount is kept as text, so its format is whatever the caller supplies; nothing here
        /// converts it to a number or checks it.
        /// </summary>
        private string importeField;

        private MedioPagoType medioField;

        private string cuenta_O_MedioField;

        public string Fecha
        {
            get
            {
                return this.fechaField;
            }
            set
            {
                this.fechaField = value;
            }
        }

        public string Importe
        {
            get
            {
                return this.importeField;
            }
            set
            {
                this.importeField = value;
            }
        }

        public MedioPagoType Medio
        {
            get
            {
                return this.medioField;
            }
            set
            {
                this.medioField = value;
            }
        }

        public string Cuenta_O_Medio
        {
            get
            {
                return this.cuenta_O_MedioField;
            }
            set
            {
                this.cuenta_O_MedioField = value;
            }
        }
    }
}
