/*
 * Holds the Alta reply for received invoices. The Respuesta base carries the general reply data,
 * and this class adds the per-invoice lines as an IRespuestaFacturaList kept in an ObjectContainer
 * with an Instantiated flag.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta.Respuesta
{
    /// <remarks/>
    public class RespuestaAltaFacturasRecibidas : CallaBex.SII.Domain.Entities.Respuesta.Respuesta, IRespuestaAltaFacturasRecibidas
    {
        #region ordered members
        private readonly ObjectContainer<IRespuestaFacturaList, RespuestaFacturaList> _respuestaLineaField = new ObjectContainer<IRespuestaFacturaList, RespuestaFacturaList>();
        #endregion
        /// <remarks/>
        public bool RespuestaLineaInstantiated { get; set; }
        /// <summary>
        /// The property is named RespuestaLinea in code but reads and writes the
        /// RespuestaFacturaLinea element, so renaming the property does not change the XML.
        /// </summary>
        [XmlElement("RespuestaFacturaLinea")]
        public IRespuestaFacturaList RespuestaLinea
        {
            get
            {
                // The flag turns true on any read, even if no lines are held.
                RespuestaLineaInstantiated = true;
                return _respuestaLineaField.Instance;
            }
            set
            {
                _respuestaLineaField.Instance = value;
                if (_respuestaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }
    }
}
