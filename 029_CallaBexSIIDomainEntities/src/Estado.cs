/*
 * Holds the registration state of one record: an EstadoRegistroSIIType value plus an error code
 * and its description, all stored and returned unchanged. RespuestaBienInversion uses this class
 * as the concrete type behind its RegistroDuplicado container.
 */
using Entities = CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Domain.Entities.COM;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities
{
    public class Estado : IEstado
    {

        /// <summary>
        /// Nothing here initializes this field, so until it is set it holds the default value of
        /// its type.
        /// </summary>
        private EstadoRegistroSIIType _estadoRegistroField;

        private string _codigoErrorRegistroField;

        private string _descripcionErrorRegistroField;

        public EstadoRegistroSIIType EstadoRegistro
        {
            get
            {
                return _estadoRegistroField;
            }
            set
            {
                _estadoRegistroField = value;
            }
        }

        /// <summary>
        /// Written and read by XmlSerializer as xsd:integer while held as a string, the same
        /// mapping Error uses; the text is not checked to be numeric here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CodigoErrorRegistro", DataType="integer")]
        public string CodigoErrorRegistro
        {
            get
            {
                return _codigoErrorRegistroField;
            }
            set
            {
                _codigoErrorRegistroField = value;
            }
        }

        public string DescripcionErrorRegistro
        {
            get
            {
                return _descripcionErrorRegistroField;
            }
            set
            {
                _descripcionErrorRegistroField = value;
            }
        }
    }
}
