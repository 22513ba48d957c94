/*
 * Response type extending the shared Respuesta with RespuestaFacturaLinea, a RespuestaFacturaList
 * kept in an ObjectContainer behind IRespuestaFacturaList. The same list type backs
 * RespuestaBajaFacturasEmitidas, so both responses carry their lines in one shape.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using _Respuesta = CallaBex.SII.Interfaces.Entities.Respuesta;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using _Domain = CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta.Respuesta;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta.Respuesta
{
    public class RespuestaAltaFacturasEmitidas
        : CallaBex.SII.Domain.Entities.Respuesta.Respuesta, _Interface.IRespuestaAltaFacturasEmitidas
    {
        public bool RespuestaFacturaLineaInstantiated { get; set; }

        /// <summary>
        /// XmlSerializer names this member's element RespuestaFacturaLinea.
        /// </summary>
        [XmlElement("RespuestaFacturaLinea")]
        public _Respuesta.IRespuestaFacturaList RespuestaFacturaLinea
        {
            // Any read raises the flag, even when the list is null.
            get { RespuestaFacturaLineaInstantiated = true; return _respuestaFacturaLineaField.Instance; }
            set { _respuestaFacturaLineaField.Instance = value; if (_respuestaFacturaLineaField.Instance == null) RespuestaFacturaLineaInstantiated = false; }
        }
        private readonly ObjectContainer<_Respuesta.IRespuestaFacturaList, CallaBex.SII.Domain.Entities.Respuesta.RespuestaFacturaList> _respuestaFacturaLineaField = new ObjectContainer<_Respuesta.IRespuestaFacturaList, CallaBex.SII.Domain.Entities.Respuesta.RespuestaFacturaList>();
    }
}
