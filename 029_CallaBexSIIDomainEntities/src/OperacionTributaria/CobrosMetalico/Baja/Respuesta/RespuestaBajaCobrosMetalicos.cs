/*
 * Response to a CobrosMetalico Baja request. It has the same shape as the Alta response: Respuesta
 * base data plus a RespuestaOperacionTributariaList serialized as RespuestaLinea, with a
 * read-tracking flag.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta
{
    public class RespuestaBajaCobrosMetalicos
        : Entities.Respuesta.Respuesta,
        IRespuestaBajaCobrosMetalicos
    {
        private readonly ObjectContainer<IRespuestaOperacionTributariaList, RespuestaOperacionTributariaList> _respuestaFacturaLineaField = new ObjectContainer<IRespuestaOperacionTributariaList, RespuestaOperacionTributariaList>();

        public bool RespuestaLineaInstantiated { get; set; }

        [XmlElement("RespuestaLinea")]
        public IRespuestaOperacionTributariaList RespuestaLinea
        {
            get
            {
                // Reading sets the flag to true. A later null assignment is the only path in this
                // class that sets it back to false.
                RespuestaLineaInstantiated = true;
                return _respuestaFacturaLineaField.Instance;
            }

            set
            {
                _respuestaFacturaLineaField.Instance = value;
                // The test uses Instance after the store, so it reflects what the container holds
                // rather than the argument.
                if (_respuestaFacturaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }
    }
}
