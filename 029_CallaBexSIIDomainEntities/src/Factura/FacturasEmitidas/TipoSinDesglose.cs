/*
 * Holds a Sujeta part and a NoSujeta part, each in its own ObjectContainer, with an Instantiated
 * flag that reading the property sets.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using System;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    [Serializable()]
    public class TipoSinDesglose : ITipoSinDesglose
    {
        private readonly ObjectContainer<INoSujeta, NoSujeta> _noSujetaField = new ObjectContainer<INoSujeta, NoSujeta>();

        private readonly ObjectContainer<ISujeta, Sujeta> _sujetaField = new ObjectContainer<ISujeta, Sujeta>();

        /// <summary>
        /// Nothing links the two flags: reading Sujeta and then NoSujeta leaves both true. This
        /// class does not limit use to one of the two.
        /// </summary>
        public bool SujetaInstantiated { get; set; }

        public Interfaces.Entities.Factura.FacturasEmitidas.ISujeta Sujeta
        {
            get
            {
                SujetaInstantiated = true;
                return this._sujetaField.Instance;
            }
            set
            {
                // The flag test reads Instance again after the assignment, so it reflects what the
                // container holds rather than the value passed in.
                this._sujetaField.Instance = value;
                if (this._sujetaField.Instance == null) SujetaInstantiated = false;
            }
        }

        public bool NoSujetaInstantiated { get; set; }

        public Interfaces.Entities.Factura.FacturasEmitidas.INoSujeta NoSujeta
        {
            get
            {
                NoSujetaInstantiated = true;
                return this._noSujetaField.Instance;
            }
            set
            {
                this._noSujetaField.Instance = value;
                if (this._noSujetaField.Instance == null) NoSujetaInstantiated = false;
            }
        }
    }    
}
