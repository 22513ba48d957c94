/*
 * Counterpart response to BajaFacturasEmitidas. It extends Respuesta with one RespuestaFacturaList
 * held in an ObjectContainer, the same list type RespuestaAltaFacturasEmitidas uses.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using _Entities = CallaBex.SII.Domain.Entities;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using _Facturas = CallaBex.SII.Interfaces.Entities.Factura;
using _Respuesta = CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Baja.Respuesta
{
    public class RespuestaBajaFacturasEmitidas 
        : CallaBex.SII.Domain.Entities.Respuesta.Respuesta, _Interface.IRespuestaBajaFacturasEmitidas
    {
        public bool RespuestaLineaInstantiated { get; set; }

        /// <summary>
        /// The element is named RespuestaBajaFacturaLinea, not after the property. Renaming the
        /// property leaves the XML unchanged, while changing this string changes what XmlSerializer
        /// writes and expects.
        /// </summary>
        [XmlElement("RespuestaBajaFacturaLinea")]
        public _Respuesta.IRespuestaFacturaList RespuestaLinea
        {
            get { RespuestaLineaInstantiated = true; return _respuestaFacturaLineaField.Instance; }
            set { _respuestaFacturaLineaField.Instance = value; if (_respuestaFacturaLineaField.Instance == null) RespuestaLineaInstantiated = false; }
        }

        private readonly ObjectContainer<_Respuesta.IRespuestaFacturaList, _Entities.Respuesta.RespuestaFacturaList> _respuestaFacturaLineaField = new ObjectContainer<_Respuesta.IRespuestaFacturaList, _Entities.Respuesta.RespuestaFacturaList>();
    }
}
