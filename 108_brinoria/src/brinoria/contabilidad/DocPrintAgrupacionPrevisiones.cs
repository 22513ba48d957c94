using brinoria.ewbase;
using static brinoria.ewbase.DocumentoBase;
using brinoria.interficies;
using brinoria.reports;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase de impresión para la agrupacion de los vencimientos
    /// </summary>
    public class DocPrintAgrupacionPrevisiones : DocPrintDocument
    {
        /// <summary>
        /// Constructor de la clase de impresión de la agrupación de vencimientos
        /// </summary>
        /// <param name="loDocumentoImprimible">Documento que se quiere imprimir</param>
        public DocPrintAgrupacionPrevisiones(IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible)
        {
            // The base report is set here, right after the base constructor runs.
            this.configuracionInicialImpAgrup();
        }
        private void configuracionInicialImpAgrup()
        {
            // REP_REM is the base report the grouping prints with.
            _cReportBaseEW = "REP_REM";
        }

        protected override void _SetDefaultFiltersAfter(IDocumentoImprimible _Documento, Dictionary<string, object> ldicParametrosReport, ref List<FilterReportBase> llisFiltros)
        {
            // The title is overwritten only when the document has a name; otherwise the default
            // title filter is kept.
            if (!string.IsNullOrEmpty(_Documento._Nombre))
            {
                // If several filters share the key wc_Titulo, only the first receives the preview
                // title.
                List<FilterReportBase> loListFiltrosTitulo = llisFiltros.Where(loFiltro => loFiltro._Key == "wc_Titulo").ToList();

                if (loListFiltrosTitulo.Count > 0)
                {
                    loListFiltrosTitulo.First()._Value = _Documento._ReportTitlePreview;
                }
            }
        }
    }
}
