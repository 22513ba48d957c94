namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Interfaces.Entities.Suministro;

    /// <summary>
    /// An interface for the body of a send response for cash collections.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaAltaCobrosMetalicos
    {
        /// <summary>
        /// Indicates whether RespuestaLinea has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool RespuestaLineaInstantiated { get; set; }
        /// <summary>
        /// Send response rows.
        /// </summary>
        [XmlElement("RespuestaLinea")]
        IRespuestaOperacionTributariaList RespuestaLinea { get; set; }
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
