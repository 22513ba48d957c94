/*
 * Response to a CobrosMetalico submission. It adds to the Respuesta base data a list of per-line
 * results, typed as the shared RespuestaOperacionTributariaList and serialized as RespuestaLinea,
 * and keeps a flag that records reads of that list.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta
{
    public class RespuestaAltaCobrosMetalicos
        : Entities.Respuesta.Respuesta,
        IRespuestaAltaCobrosMetalicos
    {
        private readonly ObjectContainer<IRespuestaOperacionTributariaList, RespuestaOperacionTributariaList> _respuestaFacturaLineaField = new ObjectContainer<IRespuestaOperacionTributariaList, RespuestaOperacionTributariaList>();

        public bool RespuestaLineaInstantiated { get; set; }

        [XmlElement("RespuestaLinea")]
        public IRespuestaOperacionTributariaList RespuestaLinea
        {
            get
            {
                // Reading sets the flag to true. Setting null clears it, and setting a non-null
                // list leaves it as it was.
                RespuestaLineaInstantiated = true;
                return _respuestaFacturaLineaField.Instance;
            }

            set
            {
                _respuestaFacturaLineaField.Instance = value;
                // The check uses the container's Instance after assignment, not the incoming
                // value.
                if (_respuestaFacturaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }
    }
}
