namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta.CobrosEmitidas
{
    using System.Xml.Serialization;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;

    /// <summary>
    /// Clase que implementa la respuesta de consulta de cobros emitidas.
    /// </summary>
    public class RespuestaConsultaCobrosEmitidas : RespuestaConsultaPagosCobros, IRespuestaConsultaCobrosEmitidas
    {
        #region Propiedades
        /// <summary>
        /// Registro de respuesta.
        /// </summary>
        private readonly ObjectContainer<IRespuestaConsultaCobrosEmitidaList, RespuestaConsultaCobrosEmitidaList> _registroRespuestaConsultaCobros = new ObjectContainer<IRespuestaConsultaCobrosEmitidaList, RespuestaConsultaCobrosEmitidaList>();

        /// <summary>
        /// Comprueba si la lista del registro de respuesta ha sido instanciado.
        /// </summary>
        public bool RegistroRespuestaConsultaCobrosInstantiated { get; set; }

        /// <summary>
        /// Lista del registro de respuesta de la consulta de cobros.
        /// </summary>
        [XmlElement("RegistroRespuestaConsultaCobros")]
        public IRespuestaConsultaCobrosEmitidaList RegistroRespuestaConsultaCobros
        {
            // A read sets RegistroRespuestaConsultaCobrosInstantiated to true, so even inspecting
            // the list marks it as used.
            get { RegistroRespuestaConsultaCobrosInstantiated = true; return this._registroRespuestaConsultaCobros.Instance; }
            // A non-null assignment does not change the flag. Only the getter raises it, and only
            // a null value lowers it.
            set
            {
                this._registroRespuestaConsultaCobros.Instance = value;
                // The flag is cleared after storing, based on the container's value. Setting null
                // always ends with the flag false.
                if (this._registroRespuestaConsultaCobros.Instance == null) RegistroRespuestaConsultaCobrosInstantiated = false;
            }
        }
        #endregion
    }
}
