namespace CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using Suministro;
    using CallaBex.SII.Interfaces.Entities.Consulta;

    /// <summary>
    /// Query request: a filter plus a header typed ICabeceraConsultaSii rather than the
    /// ICabeceraSii used by Alta and Baja.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConsultaBienesInversion
    {
        [ComVisible(false)]
        bool FiltroConsultaInstantiated { get; set; }

        /// <summary>
        /// Paired with FiltroConsultaInstantiated, which is hidden from COM.
        /// </summary>
        IFiltroBienesInversion FiltroConsulta { get; set; }

        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// <para>Cabecera de envío de la Suministro de Factura Emitidas.</para>
        /// <para>Puede modificarse desde fuera el RefExterna</para>
        /// <para>El resto de la cabecera no se debe recargar desde fuera.</para>
        /// </summary>
        ICabeceraConsultaSii Cabecera { get; set; }
    }
}
