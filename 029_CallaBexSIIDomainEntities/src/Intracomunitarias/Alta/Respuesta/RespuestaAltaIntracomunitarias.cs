/*
 * Extends the common Respuesta type with per-line results, held as an IRespuestaFacturaList in an
 * ObjectContainer. RespuestaLineaInstantiated becomes true on any read of RespuestaLinea and false
 * when an assignment leaves the container null.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Alta.Respuesta
{
    public class RespuestaAltaIntracomunitarias : Domain.Entities.Respuesta.Respuesta, IRespuestaAltaIntracomunitarias
    {
        /// <summary>
        /// The line list uses the general RespuestaFacturaList rather than a type specific to
        /// Intracomunitaria records.
        /// </summary>
        private readonly ObjectContainer<IRespuestaFacturaList, RespuestaFacturaList> _respuestaLineaField = new ObjectContainer<IRespuestaFacturaList, RespuestaFacturaList>();

        public bool RespuestaLineaInstantiated { get; set; }

        /// <summary>
        /// RespuestaLinea Element.
        /// </summary>
        [XmlElement("RespuestaLinea")]
        public IRespuestaFacturaList RespuestaLinea
        {
            get
            {
            	// The XmlElement attribute above serializes this as RespuestaLinea elements; every
            	// read marks the flag, even one that only inspects the value.
            	RespuestaLineaInstantiated = true;
                return _respuestaLineaField.Instance;
            }
            set
            {
                _respuestaLineaField.Instance = value;
                if(_respuestaLineaField.Instance == null)
             	    RespuestaLineaInstantiated = false;
            }
        }
    }
}
