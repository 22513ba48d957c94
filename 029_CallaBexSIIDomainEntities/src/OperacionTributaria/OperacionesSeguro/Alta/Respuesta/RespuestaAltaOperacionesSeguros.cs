/*
 * Response to an OperacionesSeguros submission: Respuesta base data plus a per-line result list
 * serialized as RespuestaLinea. Unlike the CobrosMetalico responses, the list is typed as
 * RespuestaOperacionSeguroList, and a flag records whether it has been read.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta
{
    public class RespuestaAltaOperacionesSeguros
        : Entities.Respuesta.Respuesta,
        IRespuestaAltaOperacionesSeguros
    {
        private readonly ObjectContainer<IRespuestaOperacionSeguroList, RespuestaOperacionSeguroList> _respuestaFacturaLineaField = new ObjectContainer<IRespuestaOperacionSeguroList, RespuestaOperacionSeguroList>();

        public bool RespuestaLineaInstantiated { get; set; }

        [XmlElement("RespuestaLinea")]
        public IRespuestaOperacionSeguroList RespuestaLinea
        {
            get
            {
                // A read sets the flag to true before returning the container's Instance.
                RespuestaLineaInstantiated = true;
                return _respuestaFacturaLineaField.Instance;
            }

            set
            {
                _respuestaFacturaLineaField.Instance = value;
                // The container's Instance is checked after the store; null clears the flag, and
                // any other value leaves it unchanged.
                if (_respuestaFacturaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }

    }
}
