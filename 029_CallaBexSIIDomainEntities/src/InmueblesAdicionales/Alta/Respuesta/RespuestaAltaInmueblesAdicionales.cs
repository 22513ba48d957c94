/*
 * Extends the common Respuesta type with the per-line results of an InmueblesAdicionales
 * submission, held as an IRespuestaInmuebleAdicionalList in an ObjectContainer.
 * RespuestaLineaInstantiated turns true on any read and false when an assignment leaves the
 * container null.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Alta.Respuesta
{
    public class RespuestaAltaInmueblesAdicionales : Domain.Entities.Respuesta.Respuesta, IRespuestaAltaInmueblesAdicionales
    {
        private readonly ObjectContainer<IRespuestaInmuebleAdicionalList, RespuestaInmuebleAdicionalList> _respuestaLineaField = new ObjectContainer<IRespuestaInmuebleAdicionalList, RespuestaInmuebleAdicionalList>();

        public bool RespuestaLineaInstantiated { get; set; }

        /// <summary>
        /// RespuestaLinea Element.
        /// </summary>
        [XmlElement("RespuestaLinea")]
        public IRespuestaInmuebleAdicionalList RespuestaLinea
        {
            // The XmlElement attribute above serializes this under the element name
            // RespuestaLinea.
            get
            {
                RespuestaLineaInstantiated = true;
                return _respuestaLineaField.Instance;
            }
            set
            {
                // Assigning a non-null list does not set the flag; only a later read does.
                _respuestaLineaField.Instance = value;
                if (_respuestaLineaField.Instance == null)
                    RespuestaLineaInstantiated = false;
            }
        }
    }
}
