/*
 * Top-level reply to an issued-invoice query: header, queried tax period, pagination indicator,
 * overall result and the list of matching invoice records.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaFacturasEmitidas
    {
        #region attributes

        [ComVisible(false)]
        bool RespuestaConsultaLrFacturasEmitidasInstantiated { get; set; }
        /// <summary>
        /// Records are written as repeated RespuestaConsultaLrFacturasEmitidas elements without a
        /// wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElement("RespuestaConsultaLrFacturasEmitidas")]
        IRespuestaConsultaFacturaEmitidaList RespuestaConsultaLrFacturasEmitidas { get; set; }
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IRespuestaConsultaPeriodoImpositivo PeriodoImpositivo { get; set; }
        /// <summary>
        /// IndicadorPaginacion and ResultadoConsulta are plain enums with neither a Specified nor
        /// an Instantiated flag.
        /// </summary>
        IndicadorPaginacionType IndicadorPaginacion { get; set; }
        ResultadoConsultaType ResultadoConsulta { get; set; }
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// The header uses the query header type, not the ICabeceraSii of the submission replies.
        /// </summary>
        ICabeceraConsultaSii Cabecera { get; set; }

        #endregion attributes
    }
}
