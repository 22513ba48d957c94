/*
 * Holds the per-line results of an investment-asset removal reply on top of the shared Respuesta
 * fields, with a flag recording whether the result list was accessed.
 */
namespace CallaBex.SII.Domain.Entities.BienesInversion.Baja.Respuesta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Domain.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Respuesta;

    public class RespuestaBajaBienesInversion : Respuesta, IRespuestaBajaBienesInversion
    {
        /// <summary>
        /// Backs RespuestaLinea and holds the same result list type used by the registration reply.
        /// </summary>
        private readonly ObjectContainer<IRespuestaBienInversionList, RespuestaBienInversionList> _respuestaFacturaLineaField = new ObjectContainer<IRespuestaBienInversionList, RespuestaBienInversionList>();

        /// <summary>
        /// Obtiene o establece RespuestaLineaInstantiated del
        /// RespuestaLinea de la RespuestaBajaBienesInversion
        /// </summary>
        public bool RespuestaLineaInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad RespuestaLinea de la RespuestaBajaBienesInversion
        /// </summary>
        [XmlElement("RespuestaLinea")]
        public IRespuestaBienInversionList RespuestaLinea
        {
            get
            {
                // Any read, serializer reads included, turns the flag on.
                this.RespuestaLineaInstantiated = true;
                return this._respuestaFacturaLineaField.Instance;
            }

            set
            {
                this._respuestaFacturaLineaField.Instance = value;
                // The flag goes false only when the container ends up null. Reading and then
                // assigning null yields false, and assigning a list afterwards leaves it false
                // until the property is read again.
                if (this._respuestaFacturaLineaField.Instance == null) { this.RespuestaLineaInstantiated = false; }
            }
        }
    }
}
