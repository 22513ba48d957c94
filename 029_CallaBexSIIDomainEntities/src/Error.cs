/*
 * Models an error as a CodigoError and a DescripcionError behind IError, both stored and returned
 * unchanged. NIFResult holds one of these through its Error property.
 */
using System.Xml.Serialization;
using Entities = CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro;
using CallaBex.SII.Domain;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta;

namespace CallaBex.SII.Domain.Entities
{
    public class Error : IError
    {
        
        private string codigoErrorField;

        private string descripcionErrorField;

        /// <summary>
        /// DataType integer makes XmlSerializer write and read this element as xsd:integer while
        /// the value is kept as a string, since that serializer maps xsd:integer to string; nothing
        /// here checks that the text is numeric.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CodigoError", DataType="integer")]
        public string CodigoError
        {
            get
            {
                return this.codigoErrorField;
            }
            set
            {
                this.codigoErrorField = value;
            }
        }

        public string DescripcionError
        {
            get
            {
                return this.descripcionErrorField;
            }
            set
            {
                this.descripcionErrorField = value;
            }
        }
    }
}
