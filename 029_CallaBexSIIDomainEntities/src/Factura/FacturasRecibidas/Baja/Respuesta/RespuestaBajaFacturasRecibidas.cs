/*
 * Has the same shape as the Alta reply: it extends Respuesta with one RespuestaLinea list of
 * IRespuestaFacturaList, stored in an ObjectContainer and serialized as RespuestaFacturaLinea.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja.Respuesta
{
    /// <remarks/>
    public class RespuestaBajaFacturasRecibidas : CallaBex.SII.Domain.Entities.Respuesta.Respuesta, IRespuestaBajaFacturasRecibidas
    {
        #region ordered members
        /// <summary>
        /// Shares the RespuestaFacturaList type with RespuestaAltaFacturasRecibidas, so both
        /// replies report lines in the same form.
        /// </summary>
        private readonly ObjectContainer<IRespuestaFacturaList, RespuestaFacturaList> _respuestaLineaField = new ObjectContainer<IRespuestaFacturaList, RespuestaFacturaList>();
        #endregion
        /// <remarks/>
        public bool RespuestaLineaInstantiated { get; set; }
        [XmlElement("RespuestaFacturaLinea")]
        public IRespuestaFacturaList RespuestaLinea
        {
            get
            {
                RespuestaLineaInstantiated = true;
                return _respuestaLineaField.Instance;
            }
            set
            {
                _respuestaLineaField.Instance = value;
                // Clears RespuestaLineaInstantiated only if the container holds null after the
                // assignment; a non-null value does not set it.
                if (_respuestaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }
    }
}
