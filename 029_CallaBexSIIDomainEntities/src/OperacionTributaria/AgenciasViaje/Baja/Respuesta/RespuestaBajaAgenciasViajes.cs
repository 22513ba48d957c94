/*
 * Represents the reply to a travel agency removal request. It carries per-line tax-operation
 * results on top of the common reply fields from Respuesta.
 */
namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta
{
    using Entities.COM;
    using Entities.Respuesta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
    using Interfaces.Entities.Respuesta;
    using System.Xml.Serialization;

    public class RespuestaBajaAgenciasViajes : Domain.Entities.Respuesta.Respuesta, IRespuestaBajaAgenciasViajes
    {
        /// <summary>
        /// Created with the reply object and never replaced; only its Instance changes.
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
                // Any read sets the flag, whether or not Instance is null.
                RespuestaLineaInstantiated = true;
                return this._respuestaFacturaLineaField.Instance;
            }
            set {
                this._respuestaFacturaLineaField.Instance = value;
                // Assigning null is the only way the flag returns to false.
                if (this._respuestaFacturaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }
    }
}
