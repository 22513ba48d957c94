namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Interfaces.Entities.Suministro;

    /// <summary>
    /// An interface for the body of a cancellation response for Operaciones Seguros.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaBajaOperacionesSeguros
    {
        /// <summary>
        /// Indicates whether RespuestaLinea has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool RespuestaLineaInstantiated { get; set; }
        /// <summary>
        /// Response rows.
        /// </summary>
        [XmlElement("RespuestaLinea")]
        IRespuestaOperacionSeguroList RespuestaLinea { get; set; }
        /// <summary>
        /// Secure validation code.
        /// </summary>
        string CSV { get; set; }
        /// <summary>
        /// Indicates whether DatosPresentacion has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        /// <summary>
        /// Submitter details.
        /// </summary>
        IDatosPresentacion DatosPresentacion { get; set; }
        /// <summary>
        /// Send refusal state.
        /// </summary>
        EstadoEnvioType EstadoEnvio { get; set; }
        /// <summary>
        /// Indicates whether Cabecera has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// Response header.
        /// </summary>
        ICabeceraSii Cabecera { get; set; }
    }
}
