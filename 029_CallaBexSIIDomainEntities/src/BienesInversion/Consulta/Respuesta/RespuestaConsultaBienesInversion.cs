/*
 * Wraps the reply to an investment-asset query. On top of the shared RespuestaConsulta data it
 * holds a list of per-record results, each carrying an invoice id, asset detail, submission data
 * and invoice state. The list sits in an ObjectContainer, and a public flag tells whether the list
 * property has been read since it was last cleared by a null assignment.
 */
namespace CallaBex.SII.Domain.Entities.BienesInversion.Consulta.Respuesta
{
    using System.Xml.Serialization;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Domain.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Respuesta;

    public class RespuestaConsultaBienesInversion : RespuestaConsulta, IRespuestaConsultaBienesInversion
    {
        private readonly ObjectContainer<IRespuestaConsultaBienInversionList, RespuestaConsultaBienInversionList> _registroBienInverionListField = new ObjectContainer<IRespuestaConsultaBienInversionList, RespuestaConsultaBienInversionList>();

        /// <summary>
        /// Obtiene o establece RegistroRespuestaConsultaBienesInversionInstantiated del
        /// RegistroRespuestaConsultaBienesInversion de la RespuestaConsultaBienesInversion
        /// </summary>
        public bool RegistroRespuestaConsultaBienesInversionInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad RegistroRespuestaConsultaBienesInversion de la RespuestaConsultaBienesInversion
        /// </summary>
        [XmlElement("RegistroRespuestaConsultaLRBienesInversion")]
        public IRespuestaConsultaBienInversionList RegistroRespuestaConsultaBienesInversion
        {
            get
            {
                // Marks the list as accessed on every read, whether or not it holds any records.
                this.RegistroRespuestaConsultaBienesInversionInstantiated = true;
                return this._registroBienInverionListField.Instance;
            }

            set
            {
                this._registroBienInverionListField.Instance = value;
                // The container is re-read after the store, so the flag clears only if it holds
                // null. A non-null list leaves the flag at its prior value, for example false on a
                // newly created reply.
                if (this._registroBienInverionListField.Instance == null) { this.RegistroRespuestaConsultaBienesInversionInstantiated = false; }
            }
        }
    }
}
