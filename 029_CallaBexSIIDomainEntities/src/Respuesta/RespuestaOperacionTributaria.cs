/*
 * Result for one OperacionTributaria record, with the same members as RespuestaOperacionSeguro
 * except ClaveOperacion. PeriodoImpositivo, Contraparte and RegistroDuplicado are held in
 * containers, each with an Instantiated flag, while EstadoRegistro, the error code and text, and
 * CSV are plain fields. Each flag is raised by any read of its property and cleared only when
 * Instance reads back as null after an assignment.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using CallaBex.SII.Interfaces.Entities;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    
    
    public class RespuestaOperacionTributaria : IRespuestaOperacionTributaria
    {
        public bool PeriodoImpositivoInstantiated { get; set; }
        public IPeriodoImpositivo PeriodoImpositivo
        {
            // Getting PeriodoImpositivo raises its flag even when Instance is null; setting a
            // non-null value leaves the flag unchanged.
            get { PeriodoImpositivoInstantiated = true; return _periodoImpositivoField.Instance; }
            set { _periodoImpositivoField.Instance = value; if (_periodoImpositivoField.Instance == null) PeriodoImpositivoInstantiated = false; }
        }
        private readonly COM.ObjectContainer<IPeriodoImpositivo, Domain.Entities.Factura.PeriodoImpositivo> _periodoImpositivoField = new COM.ObjectContainer<IPeriodoImpositivo, Domain.Entities.Factura.PeriodoImpositivo>();
        public bool ContraparteInstantiated { get; set; }
        public IPersonaFisicaJuridica Contraparte
        {
            get { ContraparteInstantiated = true; return _contraparteField.Instance; }
            set { _contraparteField.Instance = value; if (_contraparteField.Instance == null) ContraparteInstantiated = false; }
        }
        /// <summary>
        /// The initializer writes the concrete type with its Domain.Entities prefix. For this to
        /// compile, the declared field type must be the same PersonaFisicaJuridica class.
        /// </summary>
        private readonly COM.ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new COM.ObjectContainer<IPersonaFisicaJuridica, Domain.Entities.PersonaFisicaJuridica>();
        /// <summary>
        /// Until assigned, these hold the default EstadoRegistroType value and null strings.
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
        /// The error code stays a string in memory but is declared as xs:integer in XML, so it
        /// should hold an integer literal.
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
        /// RegistroDuplicado is declared last here but behaves as in the sibling classes: a read
        /// raises the flag, and a null read back after assignment clears it.
        /// </summary>
        public bool RegistroDuplicadoInstantiated { get; set; }
        public IEstado RegistroDuplicado
        {
            get { RegistroDuplicadoInstantiated = true; return _registroDuplicadoField.Instance; }
            set { _registroDuplicadoField.Instance = value; if (_registroDuplicadoField.Instance == null) RegistroDuplicadoInstantiated = false; }
        }
        private readonly COM.ObjectContainer<IEstado, Estado> _registroDuplicadoField = new COM.ObjectContainer<IEstado, Estado>();
    }
}
#pragma warning restore 1591
