/*
 * Represents the reply to a travel agency registration. It adds per-line results, typed as
 * tax-operation replies, to the common reply fields from Respuesta.
 */
namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta
{
    using Entities.COM;
    using Entities.Respuesta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
    using Interfaces.Entities.Respuesta;
    using System.Xml.Serialization;

    public class RespuestaAltaAgenciasViajes : Domain.Entities.Respuesta.Respuesta, IRespuestaAltaAgenciasViajes
    {
        /// <summary>
        /// Created with the reply object and never replaced; RespuestaLinea reads and writes its
        /// Instance.
        /// </summary>
        private readonly ObjectContainer<IRespuestaOperacionTributariaList, RespuestaOperacionTributariaList> _respuestaFacturaLineaField = new ObjectContainer<IRespuestaOperacionTributariaList, RespuestaOperacionTributariaList>();

        public bool RespuestaLineaInstantiated { get; set; }
        /// <summary>
        /// Maps the list to the RespuestaLinea XML element.
        /// </summary>
        [XmlElement("RespuestaLinea")]
        public IRespuestaOperacionTributariaList RespuestaLinea
        {
            get {
                // Any read flips the flag to true, even if Instance is null.
                RespuestaLineaInstantiated = true;
                return this._respuestaFacturaLineaField.Instance;
            }
            set {
                this._respuestaFacturaLineaField.Instance = value;
                // Assigning null is the only way back to false.
                if (this._respuestaFacturaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }
    }
}
