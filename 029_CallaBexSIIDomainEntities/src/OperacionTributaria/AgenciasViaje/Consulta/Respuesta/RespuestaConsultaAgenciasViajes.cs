/*
 * Represents the reply to a travel agency query, adding the list of returned records to the shared
 * query reply fields inherited from RespuestaConsulta. The list sits in an object container.
 * RegistroRespuestaConsultaInstantiated records whether the property has been read since the last
 * null assignment.
 */
namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta
{
    using Entities.COM;
    using Entities.Respuesta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;
    using System.Xml.Serialization;

    public class RespuestaConsultaAgenciasViajes : RespuestaConsulta, IRespuestaConsultaAgenciasViajes
    {

        private readonly ObjectContainer<IRespuestaConsultaAgenciasViajeList, RespuestaConsultaAgenciasViajeList> _registroRespuestaConsultaAgenciasViaje = new ObjectContainer<IRespuestaConsultaAgenciasViajeList, RespuestaConsultaAgenciasViajeList>();

        public bool RegistroRespuestaConsultaInstantiated { get; set; }
        /// <summary>
        /// XmlSerializer uses the RegistroRespuestaConsultaLRAgenciasViaje element name for this
        /// list.
        /// </summary>
        [XmlElement("RegistroRespuestaConsultaLRAgenciasViaje")]
        public IRespuestaConsultaAgenciasViajeList RegistroRespuestaConsulta
        {
            get {
                // Set before returning, so a read marks the list even when Instance is null.
                RegistroRespuestaConsultaInstantiated = true;
                return this._registroRespuestaConsultaAgenciasViaje.Instance;
            }
            set
            {
                this._registroRespuestaConsultaAgenciasViaje.Instance = value;
                // A non-null assignment keeps the current flag; only a null result clears it.
                if (this._registroRespuestaConsultaAgenciasViaje.Instance == null) RegistroRespuestaConsultaInstantiated = false;
            }
        }
    }
}
