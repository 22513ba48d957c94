/*
 * Represents the reply to an intra-community query, adding the list of returned records to the
 * common query reply fields from RespuestaConsulta. The list is held in an object container, and
 * its Instantiated flag records whether the property has been read.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta.Respuesta
{
    using COM;
    using Entities.Respuesta;

    using Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
    using System.Xml.Serialization;

    public class RespuestaConsultaIntracomunitarias : RespuestaConsulta, IRespuestaConsultaIntracomunitarias
    {
        private readonly ObjectContainer<IRespuestaConsultaIntracomunitariaList, RespuestaConsultaIntracomunitariaList> _registroRespuestaConsultaLRDetOperIntracomunitariasField = new ObjectContainer<IRespuestaConsultaIntracomunitariaList, RespuestaConsultaIntracomunitariaList>();

        public bool RegistroRespuestaConsultaIntracomunitariasInstantiated { get; set; }
        /// <summary>
        /// XmlSerializer maps this property to RegistroRespuestaConsultaLRDetOperIntracomunitarias
        /// rather than its shorter property name.
        /// </summary>
        [XmlElement("RegistroRespuestaConsultaLRDetOperIntracomunitarias")]
        public IRespuestaConsultaIntracomunitariaList RegistroRespuestaConsultaIntracomunitarias
        {
            get {
                // Marks the list as instantiated on each read, null or not.
                RegistroRespuestaConsultaIntracomunitariasInstantiated = true;
                return this._registroRespuestaConsultaLRDetOperIntracomunitariasField.Instance;
            }
            set {
                this._registroRespuestaConsultaLRDetOperIntracomunitariasField.Instance = value;
                // The flag clears only when a null Instance remains after assignment.
                if (this._registroRespuestaConsultaLRDetOperIntracomunitariasField.Instance == null) RegistroRespuestaConsultaIntracomunitariasInstantiated = false;
            }
        }
    }
}
