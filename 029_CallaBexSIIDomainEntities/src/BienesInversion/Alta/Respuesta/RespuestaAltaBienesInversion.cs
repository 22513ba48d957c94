/*
 * Holds the per-line results of an investment-asset registration reply, adding one result list to
 * the shared Respuesta fields and a flag that tracks access to that list.
 */
namespace CallaBex.SII.Domain.Entities.BienesInversion.Alta.Respuesta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Domain.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Respuesta;

    public class RespuestaAltaBienesInversion : Respuesta, IRespuestaAltaBienesInversion
    {
        private readonly ObjectContainer<IRespuestaBienInversionList, RespuestaBienInversionList> _respuestaLineaField = new ObjectContainer<IRespuestaBienInversionList, RespuestaBienInversionList>();

        /// <summary>
        /// Obtiene o establece RespuestaLineaInstantiated del
        /// RespuestaLinea de la RespuestaAltaBienesInversion
        /// </summary>
        public bool RespuestaLineaInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad RespuestaLinea de la RespuestaAltaBienesInversion
        /// </summary>
        [XmlElement("RespuestaLinea")]
        public IRespuestaBienInversionList RespuestaLinea
        {
            get
            {
                // Reading marks the list as used, so a fresh reply reports false until something,
                // a serializer included, reads this property.
                this.RespuestaLineaInstantiated = true;
                return this._respuestaLineaField.Instance;
            }

            set
            {
                this._respuestaLineaField.Instance = value;
                // Only a null left in the container resets the flag. For example, setting null
                // after a read turns true back to false, while setting a list keeps whatever value
                // the flag already had.
                if (this._respuestaLineaField.Instance == null) { this.RespuestaLineaInstantiated = false; }
            }
        }
    }
}
