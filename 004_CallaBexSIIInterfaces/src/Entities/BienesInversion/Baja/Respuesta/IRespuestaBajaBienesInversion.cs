namespace CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using Interfaces.Enum;

    /// <summary>
    /// Response to an investment-goods Baja; it has the same members as the Alta response.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaBajaBienesInversion
    {
        [ComVisible(false)]
        bool RespuestaLineaInstantiated { get; set; }

        /// <summary>
        /// Serialized as RespuestaLinea elements; this list type is shared with the Alta response.
        /// </summary>
        [XmlElement("RespuestaLinea")]
        IRespuestaBienInversionList RespuestaLinea { get; set; }

        string CSV { get; set; }

        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        IDatosPresentacion DatosPresentacion { get; set; }
        /// <summary>
        /// Overall state of the send; each record's outcome is in RespuestaLinea.
        /// </summary>
        EstadoEnvioType EstadoEnvio { get; set; }
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// <para>Cabecera de envío de la Suministro de Factura Emitidas.</para>
        /// <para>Puede modificarse desde fuera el RefExterna</para>
        /// <para>El resto de la cabecera no se debe recargar desde fuera.</para>
        /// </summary>
        ICabeceraSii Cabecera { get; set; }
    }
}
