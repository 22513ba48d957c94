/*
 * Prints bank remittances through the generic document printer: it selects the REP_REM report,
 * puts the document's preview title into the title filter, and passes the ordering chosen in a
 * remittance options control as the "orden" parameter. That control is built lazily on first read
 * of _UserControlAdicional, while filter setup reads its backing field directly.
 */
namespace brinoria.contabilidad
{
    using static brinoria.ewbase.DocumentoBase;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.interficies;

    public class DocPrintRemesaBancaria : DocPrintDocument
    {
        public DocPrintRemesaBancaria(IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible)
        {
            this.configuracionInicialImpRem();
        }

        private void configuracionInicialImpRem()
        {
            this._cReportBaseEW = "REP_REM";
        }

        protected override void _SetDefaultFiltersAfter(IDocumentoImprimible _Documento, Dictionary<string, object> ldicParametrosReport, ref List<brinoria.reports.FilterReportBase> llisFiltros)
        {
            // Only documents with a non-empty name get a title. If no filter has key wc_Titulo
            // nothing changes, and if several do, only the first is updated.
            if (!string.IsNullOrEmpty(_Documento._Nombre))
            {
                var lfrProyecto = (from loFiltro in llisFiltros
                                  where loFiltro._Key == "wc_Titulo"
                                  select loFiltro).ToList();
                if (lfrProyecto.Count > 0)
                {
                    lfrProyecto.First()._Value = _Documento._ReportTitlePreview;
                }
            }
        }

        public override UserControl _UserControlAdicional
        {
            get
            {
                // Created on first read and then kept; assigning through the setter replaces it.
                if (_oUserControlAdicional == null)
                {
                    _oUserControlAdicional = new UserControls.OpcionesImpresionRemesa();
                }
                return _oUserControlAdicional;
            }
            set
            {
                _oUserControlAdicional = value;
            }
        }

        protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> toDiccionario)
        {
            base._Configurar_obtencion_filtros(ref toDiccionario);
            // An existing "orden" entry is overwritten only when the options control is present;
            // otherwise a new entry is added from the control's _Tipo.
            if ((toDiccionario.ContainsKey("orden")) && (_oUserControlAdicional is UserControls.OpcionesImpresionRemesa))
            {
                toDiccionario["orden"] = ((UserControls.OpcionesImpresionRemesa)_oUserControlAdicional)._Tipo;
            }
            else
            {
                toDiccionario.Add("orden", ((UserControls.OpcionesImpresionRemesa)_oUserControlAdicional)._Tipo);
            }
        }
    }
}
