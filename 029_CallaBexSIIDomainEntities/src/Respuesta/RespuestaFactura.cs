/*
 * Result for one invoice in a response. IDFactura and RegistroDuplicado are objects held in
 * containers with Instantiated flags. EstadoRegistro, CodigoErrorRegistro,
 * DescripcionErrorRegistro, CSV and RefExterna are plain fields whose accessors store and return
 * values unchanged. Each flag rises on any read of its property and falls only when a null reads
 * back after assignment, so code that merely inspects the object changes the flags.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using CallaBex.SII.Domain.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Interfaces.Entities;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    
    
    public class RespuestaFactura : IRespuestaFactura
    {
        public bool IDFacturaInstantiated { get; set; }
        public IIDFactura IDFactura
        {
            // The getter raises IDFacturaInstantiated before returning the container's Instance,
            // even if that is null. The backing field carries a different name from the property.
            get { IDFacturaInstantiated = true; return _iDFacturaEmitidaField.Instance; }
            set { _iDFacturaEmitidaField.Instance = value; if (_iDFacturaEmitidaField.Instance == null) IDFacturaInstantiated = false; }
        }
        private readonly COM.ObjectContainer<IIDFactura, Domain.Entities.Factura.IDFactura> _iDFacturaEmitidaField = new COM.ObjectContainer<IIDFactura, Domain.Entities.Factura.IDFactura>();
        public bool RegistroDuplicadoInstantiated { get; set; }
        public IEstado RegistroDuplicado
        {
            get { RegistroDuplicadoInstantiated = true; return _registroDuplicadoField.Instance; }
            // A non-null assignment does not raise RegistroDuplicadoInstantiated; only reading
            // does.
            set { _registroDuplicadoField.Instance = value; if (_registroDuplicadoField.Instance == null) RegistroDuplicadoInstantiated = false; }
        }
        private readonly COM.ObjectContainer<IEstado, Estado> _registroDuplicadoField = new COM.ObjectContainer<IEstado, Estado>();
        /// <summary>
        /// Until assigned, these fields hold the default EstadoRegistroType value and null strings.
        /// </summary>
        private EstadoRegistroType _estadoRegistroField;
        private string _codigoErrorRegistroField;
        private string _descripcionErrorRegistroField;
        private string cSVField;
        private string _refExternaField;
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
        /// The code is kept as a string but declared as an xs:integer element, so its text should
        /// be an integer literal to fit that schema type.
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
        /// <summary>
        /// CSV is stored and returned as given; its backing field lacks the underscore prefix the
        /// other fields use.
        /// </summary>
        public string CSV
        {
            get
            {
                return this.cSVField;
            }
            set
            {
                this.cSVField = value;
            }
        }
        /// <summary>
        /// Among the response classes shown, only this one carries RefExterna. It is passed through
        /// with no checks.
        /// </summary>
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
    }
}
#pragma warning restore 1591
