/*
 * Result for one OperacionSeguro record. RegistroDuplicado, PeriodoImpositivo and Contraparte sit
 * in containers that pair an interface with a concrete class, each with an Instantiated flag.
 * ClaveOperacion, EstadoRegistro, the error code and text, and CSV are plain fields. Every flag is
 * raised by any read of its property and lowered only when a null reads back after assignment, so
 * the flags record access rather than content.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using CallaBex.SII.Interfaces.Entities;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    
    
    public class RespuestaOperacionSeguro : IRespuestaOperacionSeguro
    {
        public bool RegistroDuplicadoInstantiated { get; set; }
        public IEstado RegistroDuplicado
        {
            // Reading raises RegistroDuplicadoInstantiated whatever Instance returns, so a true
            // flag does not prove a value is present.
            get { RegistroDuplicadoInstantiated = true; return _registroDuplicadoField.Instance; }
            set { _registroDuplicadoField.Instance = value; if (_registroDuplicadoField.Instance == null) RegistroDuplicadoInstantiated = false; }
        }
        private readonly COM.ObjectContainer<IEstado, Estado> _registroDuplicadoField = new COM.ObjectContainer<IEstado, Estado>();
        /// <summary>
        /// ClaveOperacion's field is declared among the container fields, while its property comes
        /// last. It is a plain pass-through with no link to the other members.
        /// </summary>
        private ClaveOperacionType _claveOperacionField;
        public bool PeriodoImpositivoInstantiated { get; set; }
        public IPeriodoImpositivo PeriodoImpositivo
        {
            get { PeriodoImpositivoInstantiated = true; return _periodoImpositivoField.Instance; }
            set { _periodoImpositivoField.Instance = value; if (_periodoImpositivoField.Instance == null) PeriodoImpositivoInstantiated = false; }
        }
        /// <summary>
        /// The concrete PeriodoImpositivo comes from the Factura namespace, the same class
        /// RespuestaOperacionTributaria uses.
        /// </summary>
        private readonly COM.ObjectContainer<IPeriodoImpositivo, Domain.Entities.Factura.PeriodoImpositivo> _periodoImpositivoField = new COM.ObjectContainer<IPeriodoImpositivo, Domain.Entities.Factura.PeriodoImpositivo>();
        public bool ContraparteInstantiated { get; set; }
        public IPersonaFisicaJuridica Contraparte
        {
            get { ContraparteInstantiated = true; return _contraparteField.Instance; }
            set { _contraparteField.Instance = value; if (_contraparteField.Instance == null) ContraparteInstantiated = false; }
        }
        /// <summary>
        /// Contraparte pairs IPersonaFisicaJuridica with the concrete PersonaFisicaJuridica. Its
        /// flag obeys the same read-raises, null-clears rule.
        /// </summary>
        private readonly COM.ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new COM.ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();
        /// <summary>
        /// Until assigned, these hold the default EstadoRegistroType value and null strings, and no
        /// accessor checks them.
        /// </summary>
        private EstadoRegistroType _estadoRegistroField;
        private string _codigoErrorRegistroField;
        private string _descripcionErrorRegistroField;
        private string _cSvField;
        public EstadoRegistroType EstadoRegistro
        {
            get
            {
                return this._estadoRegistroField;
            }
            set
            {
                this._estadoRegistroField = value;
            }
        }
        /// <summary>
        /// Kept as a string but declared as xs:integer in XML, so the text should be an integer
        /// literal to fit that type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CodigoErrorRegistro
        {
            get
            {
                return this._codigoErrorRegistroField;
            }
            set
            {
                this._codigoErrorRegistroField = value;
            }
        }
        public string DescripcionErrorRegistro
        {
            get
            {
                return this._descripcionErrorRegistroField;
            }
            set
            {
                this._descripcionErrorRegistroField = value;
            }
        }
        public string CSV
        {
            get
            {
                return this._cSvField;
            }
            set
            {
                this._cSvField = value;
            }
        }
        /// <summary>
        /// The operation key is stored and returned exactly as given.
        /// </summary>
        public ClaveOperacionType ClaveOperacion
        {
            get
            {
                return this._claveOperacionField;
            }
            set
            {
                this._claveOperacionField = value;
            }
        }
    }
}
#pragma warning restore 1591
