/*
 * Holds one intra-community operation's details as plain get/set properties over private fields,
 * plus a nested successor-entity party kept in an object container. Each scalar property stores
 * and returns its field with no checks, so null strings and default enum values pass through
 * unchanged. The Specified flag pairs with RegPrevioGGEEoREDEMEoCompetencia for XML output.
 * EntidadSucedida tracks reads through its own Instantiated flag.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Alta
{
    using COM;

    using Interfaces.Entities;
    using Interfaces.Entities.Intracomunitarias.Alta;
    using Interfaces.Enum;

    using System.Xml.Serialization;

    public class DetalleIntracomunitaria : IDetalleIntracomunitaria
    {
        private OperacionIntracomunitariaTypeClaveDeclarado _claveDeclaradoField;

        private string _descripcionBienesField;

        private string _direccionOperadorField;

        private CountryMiembroType _estadoMiembroField;

        private string _facturasODocumentacionField;

        private string _plazoOperacionField;

        private OperacionIntracomunitariaTypeTipoOperacion _tipoOperacionField;

        private string _refExternaField;

        /// <summary>
        /// As a value-type field it always holds a value, the enum default when never set. Whether
        /// it is written to XML therefore depends on the Specified flag below, not on null.
        /// </summary>
        private RegPrevioGGEEoREDEMEoCompetenciaType _regPrevioGGEEoREDEMEoCompetencia;

        /// <summary>
        /// Defaults to false, so RegPrevioGGEEoREDEMEoCompetencia is left out of XmlSerializer
        /// output until a caller sets this to true.
        /// </summary>
        private bool _regPrevioGGEEoREDEMEoCompetenciaSpecified;

        private string _numRegistroAcuerdoFacturacionField;

        /// <summary>
        /// Created with the object and never replaced; only its Instance changes through
        /// EntidadSucedida.
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        /// <summary>
        /// XmlSerializer's XSpecified naming convention ties this flag to
        /// RegPrevioGGEEoREDEMEoCompetencia, and XmlIgnore keeps the flag itself out of the XML.
        /// Setting the enum value alone does not set this flag.
        /// </summary>
        [XmlIgnore]
        public bool RegPrevioGGEEoREDEMEoCompetenciaSpecified
        {
            get
            {
                return this._regPrevioGGEEoREDEMEoCompetenciaSpecified;
            }
            set
            {
                this._regPrevioGGEEoREDEMEoCompetenciaSpecified = value;
            }
        }

        public RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia
        {
            get
            {
                return this._regPrevioGGEEoREDEMEoCompetencia;
            }
            set
            {
                this._regPrevioGGEEoREDEMEoCompetencia = value;
            }
        }

        public OperacionIntracomunitariaTypeTipoOperacion TipoOperacion
        {
            get
            {
                return this._tipoOperacionField;
            }
            set
            {
                this._tipoOperacionField = value;
            }
        }

        public OperacionIntracomunitariaTypeClaveDeclarado ClaveDeclarado
        {
            get
            {
                return this._claveDeclaradoField;
            }
            set
            {
                this._claveDeclaradoField = value;
            }
        }

        public CountryMiembroType EstadoMiembro
        {
            get
            {
                return this._estadoMiembroField;
            }
            set
            {
                this._estadoMiembroField = value;
            }
        }

        public string PlazoOperacion
        {
            get
            {
                return this._plazoOperacionField;
            }
            set
            {
                this._plazoOperacionField = value;
            }
        }

        public string DescripcionBienes
        {
            get
            {
                return this._descripcionBienesField;
            }
            set
            {
                this._descripcionBienesField = value;
            }
        }

        public string DireccionOperador
        {
            get
            {
                return this._direccionOperadorField;
            }
            set
            {
                this._direccionOperadorField = value;
            }
        }

        public string FacturasODocumentacion
        {
            get
            {
                return this._facturasODocumentacionField;
            }
            set
            {
                this._facturasODocumentacionField = value;
            }
        }

        public string RefExterna
        {
            get
            {
                return this._refExternaField;
            }
            set
            {
                this._refExternaField = value;
            }
        }

        /// <summary>
        /// Set to true by any read of EntidadSucedida and cleared only when null is assigned. It
        /// reports access, not that a non-null party exists.
        /// </summary>
        public bool EntidadSucedidaInstantiated { get; set; }
        
        public IPersonaFisicaJuridica EntidadSucedida {
            get {
                // Reading marks the entity as instantiated even if Instance is null.
                EntidadSucedidaInstantiated = true;
                return this._entidadSucedidaField.Instance;
            }
            set
            {
                // The flag is checked against what the container holds after the assignment. A
                // non-null assignment leaves the flag unchanged.
                this._entidadSucedidaField.Instance = value;
                if (this._entidadSucedidaField.Instance == null) EntidadSucedidaInstantiated = false;
            }
        }

        public string NumRegistroAcuerdoFacturacion
        {
            get
            {
                return this._numRegistroAcuerdoFacturacionField;
            }
            set
            {
                this._numRegistroAcuerdoFacturacionField = value;
            }
        }
    }
}
