/*
 * Result for one InmuebleAdicional record. IDFactura sits in a container with an Instantiated
 * flag, while EstadoRegistro and the error pair CodigoErrorRegistro and DescripcionErrorRegistro
 * are plain fields. Compared with RespuestaFactura, it lacks RegistroDuplicado, CSV and
 * RefExterna; the flag follows the same rule, raised on read and lowered only on a null read back.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using CallaBex.SII.Domain.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    
    
    public class RespuestaInmuebleAdicional : IRespuestaInmuebleAdicional
    {
        public bool IDFacturaInstantiated { get; set; }
        public IIDFactura IDFactura
        {
            // A read always raises the flag; an assignment clears it only if Instance then reads
            // back as null, and otherwise leaves it as it was.
            get { IDFacturaInstantiated = true; return _iDFacturaField.Instance; }
            set { _iDFacturaField.Instance = value; if (_iDFacturaField.Instance == null) IDFacturaInstantiated = false; }
        }
        private readonly COM.ObjectContainer<IIDFactura, Domain.Entities.Factura.IDFactura> _iDFacturaField = new COM.ObjectContainer<IIDFactura, Domain.Entities.Factura.IDFactura>();
        /// <summary>
        /// Until assigned, these hold the default EstadoRegistroType value and null strings.
        /// </summary>
        private EstadoRegistroType _estadoRegistroField;
        private string _codigoErrorRegistroField;
        private string _descripcionErrorRegistroField;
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
        /// XmlElement is the short form of the XmlElementAttribute written elsewhere. The string is
        /// declared as xs:integer in the XML.
        /// </summary>
        [XmlElement(DataType = "integer")]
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
    }
}
#pragma warning restore 1591
