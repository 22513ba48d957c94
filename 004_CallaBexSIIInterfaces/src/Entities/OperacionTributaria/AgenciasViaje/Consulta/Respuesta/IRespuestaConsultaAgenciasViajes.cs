namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Consulta;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Enum;
    /// <summary>
    /// An interface for the body of a consultation response for Travel Agencies operations.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaAgenciasViajes
    {
        /// <summary>
        /// Indicates whether RegistroRespuestaConsulta has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool RegistroRespuestaConsultaInstantiated { get; set; }
        /// <summary>
        /// The query response rows.
        /// </summary>
        [XmlElement("RegistroRespuestaConsultaLRAgenciasViaje")]
        IRespuestaConsultaAgenciasViajeList RegistroRespuestaConsulta { get; set; }
        /// <summary>
        /// Indicates whether PeriodoImpositivo has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        /// <summary>
        /// Fiscal period of the consulted operation.
        /// </summary>
        IRespuestaConsultaPeriodoImpositivo PeriodoImpositivo { get; set; }
        /// <summary>
        /// Indicates if consultation results are continued on another query.
        /// </summary>
        IndicadorPaginacionType IndicadorPaginacion { get; set; }
        /// <summary>
        /// Indicates whether the query found any results.
        /// </summary>
        ResultadoConsultaType ResultadoConsulta { get; set; }
        /// <summary>
        /// Indicates whether Cabecera has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// Header of the invoice.
        /// </summary>
        ICabeceraConsultaSii Cabecera { get; set; }
    }
}
