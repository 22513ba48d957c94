namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta.PagosRecibidas
{
    using System.Xml.Serialization;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;

    /// <summary>
    /// Clase que implementa la respuesta de consulta de pagos@cobros recibidas.
    /// </summary>
    public class RespuestaConsultaPagosRecibidas : RespuestaConsultaPagosCobros, IRespuestaConsultaPagosRecibidas
    {
        #region Propiedades
        /// <summary>
        /// Registro de respuesta.
        /// </summary>
        private readonly ObjectContainer<IRespuestaConsultaPagosRecibidaList, RespuestaConsultaPagosRecibidaList> _registroRespuestaConsultaPagos = new ObjectContainer<IRespuestaConsultaPagosRecibidaList, RespuestaConsultaPagosRecibidaList>();

        /// <summary>
        /// Comprueba si la lista del registro de respuesta ha sido instanciado.
        /// </summary>
        public bool RegistroRespuestaConsultaPagosInstantiated { get; set; }

        /// <summary>
        /// Lista del registro de respuesta de la consulta de pagos.
        /// </summary>
        [XmlElement("RegistroRespuestaConsultaPagos")]
        public IRespuestaConsultaPagosRecibidaList RegistroRespuestaConsultaPagos
        {
            // Reading this property sets the flag to true, even if the caller only inspects the
            // value. Any read, including a debug or logging read, marks the element as used.
            get { RegistroRespuestaConsultaPagosInstantiated = true; return this._registroRespuestaConsultaPagos.Instance; }
            // Assigning a non-null value does not raise the flag here. The flag turns true only
            // through the getter or by setting it directly.
            set
            {
                this._registroRespuestaConsultaPagos.Instance = value;
                // The flag is checked after the assignment, against what the container holds. A
                // null assignment therefore always leaves the flag false.
                if (this._registroRespuestaConsultaPagos.Instance == null) RegistroRespuestaConsultaPagosInstantiated = false;
            }
        }
        #endregion
    }
}
