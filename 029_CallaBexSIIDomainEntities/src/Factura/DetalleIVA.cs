/*
 * Holds four values as plain strings: TipoImpositivo, BaseImponible, TipoRecargoEquivalencia and
 * CuotaRecargoEquivalencia. Each property only reads or writes its own field. Nothing converts,
 * validates or derives one value from another, so keeping them consistent is the caller's job.
 */
using CallaBex.SII.Interfaces.Entities.Factura;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura
{
    public class DetalleIVA : IDetalleIVA
    {
        /// <summary>
        /// All four fields are null until set, since none has an initializer.
        /// </summary>
        private string _baseImponibleField;
        private string _cuotaRecargoEquivalenciaField;
        private string _tipoImpositivoField;
        private string _tipoRecargoEquivalenciaField;

        /// <remarks/>
        public string TipoImpositivo
        {
            get
            {
                return this._tipoImpositivoField;
            }
            set
            {
                this._tipoImpositivoField = value;
            }
        }

        /// <remarks/>
        public string BaseImponible
        {
            get
            {
                return this._baseImponibleField;
            }
            set
            {
                this._baseImponibleField = value;
            }
        }

        /// <remarks/>
        public string TipoRecargoEquivalencia
        {
            get
            {
                return this._tipoRecargoEquivalenciaField;
            }
            set
            {
                this._tipoRecargoEquivalenciaField = value;
            }
        }

        /// <remarks/>
        public string CuotaRecargoEquivalencia
        {
            get
            {
                return this._cuotaRecargoEquivalenciaField;
            }
            // Nothing recomputes this from the other three values; whatever is assigned is kept as
            // is.
            set
            {
                this._cuotaRecargoEquivalenciaField = value;
            }
        }

    }

}
