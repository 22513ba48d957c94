/*
 * Represents the reply to an intra-community removal request, adding per-line results to the
 * common reply fields inherited from Respuesta.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Baja.Respuesta
{
    using COM;

    using Entities.Respuesta;

    using Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
    using Interfaces.Entities.Respuesta;
    using System.Xml.Serialization;

    public class RespuestaBajaIntracomunitarias : Domain.Entities.Respuesta.Respuesta, IRespuestaBajaIntracomunitarias
    {
        /// <summary>
        /// Created with the reply and never replaced; RespuestaLinea only reads and writes its
        /// Instance.
        /// </summary>
        private readonly ObjectContainer<IRespuestaFacturaList, RespuestaFacturaList> _respuestaFacturaLineaField = new ObjectContainer<IRespuestaFacturaList, RespuestaFacturaList>();

        public bool RespuestaLineaInstantiated { get; set; }
        /// <summary>
        /// Binds the line list to the RespuestaLinea XML element.
        /// </summary>
        [XmlElement("RespuestaLinea")]
        public IRespuestaFacturaList RespuestaLinea
        {
            get {
                // Every read marks the lines as instantiated, whether or not Instance is null.
                RespuestaLineaInstantiated = true;
                return this._respuestaFacturaLineaField.Instance;
            }
            set {
                this._respuestaFacturaLineaField.Instance = value;
                // A null left in the container after assignment is the only way the flag resets to
                // false.
                if (this._respuestaFacturaLineaField.Instance == null) RespuestaLineaInstantiated = false;
            }
        }
    }
}
