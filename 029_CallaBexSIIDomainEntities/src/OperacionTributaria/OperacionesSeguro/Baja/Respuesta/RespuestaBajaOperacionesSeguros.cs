/*
 * Response to an OperacionesSeguros Baja request. It mirrors the Alta response: Respuesta base
 * data plus a RespuestaOperacionSeguroList serialized as RespuestaLinea, with a flag tracking
 * reads.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta
{
    public class RespuestaBajaOperacionesSeguros
        : Entities.Respuesta.Respuesta,
        IRespuestaBajaOperacionesSeguros
    {
        private readonly ObjectContainer<IRespuestaOperacionSeguroList, RespuestaOperacionSeguroList> _respuestaFacturaLineaField = new ObjectContainer<IRespuestaOperacionSeguroList, RespuestaOperacionSeguroList>();

        public bool RespuestaLineaInstantiated { get; set; }

        [XmlElement("RespuestaLinea")]
        public IRespuestaOperacionSeguroList RespuestaLinea
        {
            get
            {
                // Reading sets the flag. A later null assignment is the only path in this class
                // that resets it.
                RespuestaLineaInstantiated = true;
                return _respuestaFacturaLineaField.Instance;
            }

            set
            {
                _respuestaFacturaLineaField.Instance = value;
                // The test reads Instance after the store, so the flag follows what the container
                // holds rather than the argument.
                if (_respuestaFacturaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }

    }
}
