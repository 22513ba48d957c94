/*
 * Prints the shipments report. The constructor points the shared document-printing base at the
 * "REP_ENVIO" report. An override that runs after the default filters are built puts the
 * document's preview title into the "wc_Titulo" filter.
 */
using static brinoria.ewbase.DocumentoBase;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.reports;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Reporte de envíos
    /// </summary>
    public class DocPrintEnvio : DocPrintDocument
    {
        public DocPrintEnvio(IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible)
        {
            _cReportBaseEW = "REP_ENVIO";
        }
        /// <summary>
        /// Runs only when the document has a name. Only the first filter keyed "wc_Titulo" is
        /// changed, and if none exists the list is left as is.
        /// </summary>
        protected override void _SetDefaultFiltersAfter(IDocumentoImprimible _Documento,
                                                        Dictionary<string, object> ldicParametrosReport,
                                                        ref List<FilterReportBase> llisFiltros)
        {
            if (!string.IsNullOrEmpty(_Documento._Nombre))
            {
                List<FilterReportBase> laFiltros = llisFiltros.Where(loFiltro => loFiltro._Key == "wc_Titulo").ToList();
                if (laFiltros.Count > 0)
                {
                    laFiltros.First()._Value = _Documento._ReportTitlePreview;
                }
            }
        }
        protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> toDiccionario)
        {
            // Adds nothing to the base filter setup; the filters come entirely from the base
            // class.
            base._Configurar_obtencion_filtros(ref toDiccionario);
        }
    }
}
