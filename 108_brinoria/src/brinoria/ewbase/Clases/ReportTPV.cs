/*
 * Builds a report whose environment comes from EW_GLOBAL session variables and whose filters are
 * normalised by the type of each value before going into the inherited _Filtros list. The
 * constructors first set paths and the message-box handler, then build the filters. Filter
 * building runs in a set order: special filters, then conventional filters after long strings are
 * split, then the fixed Titulo and Empresa entries, then defaults for keys that are still missing,
 * and finally the print date and page number. Serialization goes through a plain Report copy.
 * Excel export can prepend a header block built from the filters, and can run under a progress
 * bar.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using brinoria.reports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.@global;
namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Report whose environment and filters are set from EW_GLOBAL and from the dictionaries passed
    /// to its constructors.
    /// </summary>
    public class ReportTPV : Report
    {
        private DateTime? _lFechaImpresion = null;
        /// <summary>
        /// Each assignment replaces the "FechaImpresion" filter. A null value stores
        /// DateTime.Now.ToString(), which is the full date and time, unlike the short-date default
        /// from _ObtenerFiltrosDefecto.
        /// </summary>
        public DateTime? _FechaImpresion
        {
            get { return _lFechaImpresion; }
            set 
            { 
                _lFechaImpresion = value;
                if (_FechaImpresion.HasValue)
                {
                    _AddFiltro("FechaImpresion", _FechaImpresion.Value.ToString());
                }
                else
                {
                    _AddFiltro("FechaImpresion", DateTime.Now.ToString());
                }
            }
        }

        private int _lNumPagina = 1;
        /// <summary>
        /// Each assignment replaces the "NumeroPagina" filter with the number as a string.
        /// _InitalizeFilters sets it to 1, overriding the "0" default.
        /// </summary>
        public int _NumPagina
        {
            get { return _lNumPagina; }
            set 
            { 
                _lNumPagina = value;
                _AddFiltro("NumeroPagina", _NumPagina);
            }
        }

        /// <summary>
        /// Sets only the environment, so no Titulo, Empresa or default filters are added.
        /// </summary>
        public ReportTPV() : base()
        {
            _InitializeEnviromentVar();
        }

        /// <summary>
        /// The body runs after the base constructor, and filter setup reads _ReportTitle, so the
        /// title has to be in place by then.
        /// </summary>
        public ReportTPV(string tcReportTitle, string tcReportFile, DataTable tdReportData, Dictionary<string, object> tdFiltros = null, Dictionary<string, object> tdFiltrosEspeciales = null,
            Report.TipoReport toTipo = Report.TipoReport.Informe, bool tlVerImportes0 = false) : base(tcReportTitle, tcReportFile, tdReportData, toTipo, tlVerImportes0)
        {
            _InitializeEnviromentVar();
            _InitalizeFilters(tdFiltrosEspeciales, tdFiltros);
        }

        public ReportTPV(string tcReportLink, string tcReportTitle, string tcReportFile, DataTable tdReportData, Dictionary<string, object> tdFiltros = null, Dictionary<string, object> tdFiltrosEspeciales = null,
            Report.TipoReport toTipo = Report.TipoReport.Informe, bool tlVerImportes0 = false) : base(tcReportLink, tcReportTitle, tcReportFile, tdReportData, toTipo, tlVerImportes0)
        {
            _InitializeEnviromentVar();
            _InitalizeFilters(tdFiltrosEspeciales, tdFiltros);
        }

        /// <summary>
        /// Overload for a report that has no DataTable.
        /// </summary>
        public ReportTPV(string tcReportTitle, string tcReportFile, Dictionary<string, object> tdFiltros = null, Dictionary<string, object> tdFiltrosEspeciales = null,
            Report.TipoReport toTipo = Report.TipoReport.Informe, bool tlVerImportes0 = false) : base(tcReportTitle, tcReportFile, toTipo, tlVerImportes0)
        {
            _InitializeEnviromentVar();
            _InitalizeFilters(tdFiltrosEspeciales);
        }

        /// <summary>
        /// The order matters: special filters go in first, so the later checks on existing special
        /// keys can see them. Titulo and Empresa are added before the defaults loop, so their
        /// defaults are always skipped.
        /// </summary>
        private void _InitalizeFilters(Dictionary<string, object> tdFiltrosEsp, Dictionary<string, object> tdFiltros = null)
        {
            if (tdFiltrosEsp != null)
            {
                AddFiltrosEspeciales(tdFiltrosEsp);
            }

            if (tdFiltros != null)
            {
                // Runs before AddFiltrosConvencionales so that values replaced by lists are then
                // stored through the IList branch.
                TratamientoParaFiltrosConDescripcionesLargas(ref tdFiltros);
                AddFiltrosConvencionales(tdFiltros);
            }

            Dictionary<string, object> loFiltrosDefecto = _ObtenerFiltrosDefecto();

            // A "Titulo" entry in tdFiltros wins over the report title; either way the text is
            // upper-cased.
            _Filtros.Add(new FilterReport("Titulo", tdFiltros != null && tdFiltros.ContainsKey("Titulo") ? Convert.ToString(tdFiltros["Titulo"]).ToUpper() : this._ReportTitle.ToUpper(), FilterReport.TypeFilter.Especial));
            // Gives "code - name". With no company set, both null-conditional chains yield null
            // and the text becomes " - ".
            _Filtros.Add(new FilterReport("Empresa", string.Format("{0} - {1}", EW_GLOBAL._Empresa?._Codigo.Trim(), EW_GLOBAL._Empresa?._Nombre.Trim()), FilterReport.TypeFilter.Especial));

            foreach (KeyValuePair<string, object> loKeyPair in loFiltrosDefecto)
            {
                // Skips a default key when a special filter with that key already exists, as it
                // does for Titulo and Empresa.
                if (_Filtros.Where(f => f._Key == loKeyPair.Key && f._TypeFilter == FilterReport.TypeFilter.Especial).Count() == 0)
                {
                    // Also skips keys supplied in tdFiltrosEsp, even when that entry did not end
                    // up as a special filter under the same key, as with a FilterReportBase value.
                    if (tdFiltrosEsp == null || (tdFiltrosEsp != null && !tdFiltrosEsp.ContainsKey(loKeyPair.Key)))
                    {
                        _Filtros.Add(new FilterReport(loKeyPair.Key, loKeyPair.Value.ToString(), FilterReport.TypeFilter.Especial));
                    }
                }
            }

            // Goes through the setter, so the short-date FechaImpresion default is replaced by the
            // current full date and time.
            _FechaImpresion = null;
            _NumPagina = 1;
        }

        /// <summary>
        /// Static, so callers can read the defaults without building a report. The Empresa value is
        /// null when no company is set. _InitalizeFilters never calls ToString on it, because
        /// Empresa is always added as a special filter first.
        /// </summary>
        public static Dictionary<string, object> _ObtenerFiltrosDefecto()
        {
            Dictionary<string, object> loFiltros = new Dictionary<string, object>();
            var loEmpresa = EW_GLOBAL._Empresa;

            loFiltros.Add("Titulo", "");
            loFiltros.Add("Ejercicio", brinoria.db.DB.Ejercicio_EW);
            loFiltros.Add("Empresa", loEmpresa?._Codigo.Trim());
            // "Nº agrup." only when both wl_torbetro and wl_cajas are true; any other combination
            // gives "Cajas".
            loFiltros.Add("TituloCajas", Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº agrup." : "Cajas");
            loFiltros.Add("TituloUnidades", Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim());
            loFiltros.Add("TituloIvaIgic", Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim());
            // Uses the company's centre title, prefixed with '#' and passed through
            // _FormatearStringEspecial, and falls back to "Obra" when that title is blank.
            loFiltros.Add("TituloObras", !string.IsNullOrWhiteSpace(loEmpresa?._TituloCentro) ? brinoria.functions.FUNCTIONS._FormatearStringEspecial($"#{loEmpresa._TituloCentro}") : "Obra");
            loFiltros.Add("wc_DivisaCodigo", "");
            loFiltros.Add("wc_DivisaSimbolo", "");
            loFiltros.Add("wn_NCopia", "0");
            loFiltros.Add("FechaImpresion", DateTime.Now.ToShortDateString());
            loFiltros.Add("NumeroPagina", "0");

            return loFiltros;
        }

        /// <summary>
        /// The checks run in order: IList, Chart, FilterReportBase, then anything else as text. A
        /// string[] or a List&lt;string&gt; takes the list branch; a plain string does not.
        /// </summary>
        private void AddFiltrosConvencionales(Dictionary<string, object> tdFiltros)
        {
            foreach (KeyValuePair<string, object> loParametro in tdFiltros)
            {
                if (esUnFiltroLista(loParametro.Value))
                {
                    AddFilterReportDesdeIList(loParametro);
                }
                else if (esUnFiltroChart(loParametro.Value))
                {
                    AddFilterReportDesdeChart(loParametro);
                }
                else if (esUnFiltroFilterReport(loParametro.Value))
                {
                    AddFilterReportDesdeFilterReport(loParametro);
                }
                else
                {
                    _Filtros.Add(new FilterReport(loParametro.Key, Convert.ToString(loParametro.Value)));
                }
            }
        }

        /// <summary>
        /// There is no list branch here. Anything that is not a Chart or a FilterReportBase is
        /// stored through Convert.ToString as a special filter.
        /// </summary>
        private void AddFiltrosEspeciales(Dictionary<string, object> tdFiltrosEsp)
        {
            foreach (KeyValuePair<string, object> loParametro in tdFiltrosEsp)
            {
                if (esUnFiltroChart(loParametro.Value))
                {
                    AddFilterReportDesdeChart(loParametro);
                }
                else if (esUnFiltroFilterReport(loParametro.Value))
                {
                    AddFilterReportDesdeFilterReport(loParametro);
                }
                else
                {
                    _Filtros.Add(new FilterReport(loParametro.Key, Convert.ToString(loParametro.Value), FilterReport.TypeFilter.Especial));
                }
            }
        }

        /// <summary>
        /// The key of the pair is ignored; the filters added are whatever _ToFiltersReport returns.
        /// </summary>
        private void AddFilterReportDesdeFilterReport(KeyValuePair<string, object> toParametro)
        {
            FilterReportBase loFilterR = (FilterReportBase)toParametro.Value;
            _Filtros.AddRange(loFilterR._ToFiltersReport());
        }

        /// <summary>
        /// The elements are copied into a string[], so they must be strings for CopyTo to succeed.
        /// </summary>
        private void AddFilterReportDesdeIList(KeyValuePair<string, object> toParametro)
        {
            string[] values = new string[((IList)toParametro.Value).Count];
            ((IList)toParametro.Value).CopyTo(values, 0);
            _Filtros.Add(new FilterReport(toParametro.Key, values));
        }

        /// <summary>
        /// Renders the chart as a PNG to a fixed file name in the temp folder and stores that path
        /// as a special filter.
        /// </summary>
        private void AddFilterReportDesdeChart(KeyValuePair<string, object> toParametro)
        {
            Chart loChar = (Chart)toParametro.Value;
            string lcFileTemp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Image.png");
            loChar.SaveImage(lcFileTemp, ChartImageFormat.Png);
            _Filtros.Add(new FilterReport(toParametro.Key, lcFileTemp, FilterReport.TypeFilter.Especial));
        }

        /// <summary>
        /// ToList takes a snapshot, so tratamientoFiltroNormal can replace values in tdFiltros
        /// while the loop runs.
        /// </summary>
        private void TratamientoParaFiltrosConDescripcionesLargas(ref Dictionary<string, object> tdFiltros)
        {
            List<KeyValuePair<string, object>> loElementos = tdFiltros.AsEnumerable()
                                                                    .Where(loEle => esUnFiltroNormal(loEle.Value))
                                                                    .ToList();

            if (loElementos.Any())
            {
                foreach (KeyValuePair<string, object> loE in loElementos)
                {
                    tratamientoFiltroNormal(loE, ref tdFiltros);
                }
            }
        }

        /// <summary>
        /// Acts only on strings wider than 300 pixels. They are split on '-'. Two parts become a
        /// one-item list, for example "A-B" becomes ["A - B"]. Four parts become two items, for
        /// example "A-B-C-D" becomes ["A - B", "C - D"]. Any other count leaves the value
        /// unchanged.
        /// </summary>
        private void tratamientoFiltroNormal(KeyValuePair<string, object> toElemento, ref Dictionary<string,object> tdFiltros)
        {
            string lcKeyFiltro = toElemento.Key;
            object loValFiltro = toElemento.Value;

            if (esUnFiltroString(loValFiltro))
            {
                int lnLongitudTexto = calcularLongitudTexto((string)loValFiltro);
                if (esUnTextoLargo(lnLongitudTexto))
                {
                    string[] lcValores = loValFiltro.ToString().Split('-');
                    if (lcValores.Count() == 2)
                        tdFiltros[lcKeyFiltro] = new List<string> { $"{lcValores[0].Trim()} - {lcValores[1].Trim()}" };
                    else if (lcValores.Count() == 4)
                    {
                        List<string> lcValoresNuevo = new List<string>() { $"{lcValores[0].Trim()} - {lcValores[1].Trim()}", $"{lcValores[2].Trim()} - {lcValores[3].Trim()}" };
                        tdFiltros[lcKeyFiltro] = lcValoresNuevo;
                    }
                }
            }
        }

        private bool esUnFiltroNormal(object toParametro)
        {
            return !esUnFiltroLista(toParametro) && !esUnFiltroChart(toParametro) && !esUnFiltroFilterReport(toParametro);
        }

        private bool esUnFiltroFilterReport(object toParametro)
        {
            return toParametro is FilterReportBase;
        }

        private bool esUnFiltroString(object toParametro)
        {
            return toParametro is string;
        }

        private bool esUnFiltroChart(object toParametro)
        {
            return toParametro is Chart;
        }

        private bool esUnFiltroLista(object toParametro)
        {
            return toParametro is System.Collections.IList;
        }

        private bool esUnTextoLargo(int tnLongitud)
        {
            // The limit is in pixels, as measured by calcularLongitudTexto.
            return tnLongitud > 300;
        }

        private int calcularLongitudTexto(string tcTexto)
        {
            // Uses the font held in "wfnt_fuente", so that variable must contain a
            // System.Drawing.Font or the cast throws.
            return TextRenderer.MeasureText(tcTexto, ((System.Drawing.Font)EW_GLOBAL._GetVariable("wfnt_fuente"))).Width;
        }

        /// <summary>
        /// Reads _TipoReport, so it has to run after the base constructor has set the report type.
        /// </summary>
        private void _InitializeEnviromentVar()
        {
            _PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
            _Path._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            // The path cast depends on the report type: Informe uses company and cash register,
            // InformePersonalizado uses a four-character slice of the shared database name,
            // starting at index 4.
            if (_TipoReport == Report.TipoReport.Informe)
            {
                ((ReportPath)_Path)._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                ((ReportPath)_Path)._Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            }
            else if (_TipoReport == Report.TipoReport.InformePersonalizado)
            {
                ((ReportPersonalizadoPath)_Path)._GrupoEmpresa = brinoria.db.DB.DbComunes.Substring(4, 4);
            }
            // Routes the base report's message requests to FUNCTIONS._MessageBox.
            _MessageBox += new Report._MessageBoxEvent(loReport__MessageBox);
        }

        /// <summary>
        /// Removes the first filter with that key, whatever its type, then adds a special filter
        /// with the new value. The break is needed because removing while the foreach continues
        /// would throw.
        /// </summary>
        private void _AddFiltro(string tcNombre, object toValue)
        {
            foreach (FilterReport loFiltroAux in _Filtros)
            {
                if (loFiltroAux._Key == tcNombre)
                {
                    _Filtros.Remove(loFiltroAux);
                    break;
                }
            }

            _Filtros.Add(new FilterReport(tcNombre, Convert.ToString(toValue), FilterReport.TypeFilter.Especial));
        }

        /// <summary>
        /// Serializes a plain Report built from this instance rather than the ReportTPV itself.
        /// </summary>
        public override string _ResultSerialize()
        {
            return base._ResultSerialize(this._ConvertToReport(this));
        }

        /// <summary>
        /// An empty report uses the constructor without data. Filters and settings are then
        /// assigned from toReportTPV, and the message handler is again bound to this instance's
        /// method.
        /// </summary>
        Report _ConvertToReport(ReportTPV toReportTPV)
        {
            Report loReport;

            if (toReportTPV._IsEmpty == true)
            {
                loReport = new Report(toReportTPV._ReportTitle, toReportTPV._ReportFile, toReportTPV._TipoReport, toReportTPV.VerImportes0);
            }
            else
            {
                loReport = new Report(toReportTPV._ReportTitle, toReportTPV._ReportFile, toReportTPV._ReportData, toReportTPV._TipoReport, toReportTPV.VerImportes0);
            }

            loReport._MessageBox += loReport__MessageBox;

            loReport._Filtros = toReportTPV._Filtros;
            loReport._FieldRandomBackColor = toReportTPV._FieldRandomBackColor;
            loReport._FieldNameOnAutosizeForze = toReportTPV._FieldNameOnAutosizeForze;
            loReport._Name = toReportTPV._Name;
            loReport._TableName = toReportTPV._TableName;
            loReport._PathServer = toReportTPV._PathServer;
            loReport._Path._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            loReport._Path = toReportTPV._Path;
            loReport._Mode = toReportTPV._Mode;
            loReport._WorksWithDivisa = toReportTPV._WorksWithDivisa;
            loReport._ReportAction = toReportTPV._ReportAction;
            loReport._DataTrasp = toReportTPV._DataTrasp;
            loReport._TipoDocumento = toReportTPV._TipoDocumento;
            loReport._UsaEsCopia = toReportTPV._UsaEsCopia;

            return loReport;
        }

        protected override void _BaseOpenEditor(string tcPath = "")
        {
            brinoria.usuario.Usuario._This._LockConnect("EDIT " + _ReportFile);
            base._BaseOpenEditor(tcPath);
            brinoria.usuario.Usuario._This._UnLockConnect();
        }

        /// <summary>
        /// The override exports without the filter header block.
        /// </summary>
        public override bool _ExportExcel(string tcFileName, string tcType = "xls")
        {
            return _ExportExcel(tcFileName, false, tcType);
        }

        /// <summary>
        /// Prefers the preview title. On failure, the exporter's message is copied to
        /// _Error_Message.
        /// </summary>
        public bool _ExportExcel(string tcFileName, bool tbHeadersFilters, string tcType = "xls")
        {
            string lcTitle = !string.IsNullOrEmpty(this._ReportTitlePreview) ? this._ReportTitlePreview : this._ReportTitle;
            ExportExcel loExportExcel = new ExportExcel(tcFileName);
            if (!loExportExcel.CreateFile(lcTitle, this._ReportData, tbHeadersFilters ? _CreateExcelHeadersFilters() : null))
            {
                _Error_Message = loExportExcel._ErrorMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Layout: the title goes in A2, Empresa and Ejercicio filters start at row 4, and
        /// Normal-type filters start at row 5. Keys are compared case-insensitively.
        /// </summary>
        private List<ExportExcel.ExcelCell> _CreateExcelHeadersFilters()
        {
            int nPos = 2;
            List<ExportExcel.ExcelCell> loHeadersFilters = new List<ExportExcel.ExcelCell>()
            {
                new ExportExcel.ExcelCell(nPos, "A",
                    !string.IsNullOrEmpty(this._ReportTitlePreview) ? this._ReportTitlePreview : this._ReportTitle, ExportExcel.ExcelCell.TypeCell.Head, "", "", true)
            };

            List<FilterReportBase> filtersData = _Filtros.Where(f => f._Key.ToLower() == "empresa" || f._Key.ToLower() == "ejercicio").ToList();
            loHeadersFilters.AddRange(this._FiltersToExcel(nPos + 2, "A", filtersData));

            filtersData = _Filtros.Where(f => f._TypeFilter == FilterReportBase.TypeFilter.Normal).ToList();
            loHeadersFilters.AddRange(this._FiltersToExcel(nPos + 3, "A", filtersData));

            return loHeadersFilters;
        }

        /// <summary>
        /// For each filter, the "key:" label goes at row tnPos in the current column. Its values
        /// run down the next column starting at that row. The column then advances with
        /// _GetNextExcelColumn(..., 2) before the next filter.
        /// </summary>
        private List<ExportExcel.ExcelCell> _FiltersToExcel(int tnPos, string tcColum, List<FilterReportBase> toFilters)
        {
            List<ExportExcel.ExcelCell> loHeadersFilters = new List<ExportExcel.ExcelCell>();
            if (toFilters.Count > 0)
            {
                foreach (FilterReportBase loFilterData in toFilters)
                {
                    string lcKeyValue = loFilterData._Key + ":";
                    loHeadersFilters.Add(new ExportExcel.ExcelCell(tnPos, tcColum, lcKeyValue, ExportExcel.ExcelCell.TypeCell.Head, "", "", true));
                    tcColum = ExportExcel.ExcelCell._GetNextExcelColumn(tcColum, 1);
                    int nLastPos = tnPos;
                    foreach (string lcValue in loFilterData._Values)
                    {
                        loHeadersFilters.Add(new ExportExcel.ExcelCell(nLastPos++, tcColum, lcValue, ExportExcel.ExcelCell.TypeCell.Head));
                    }

                    tcColum = ExportExcel.ExcelCell._GetNextExcelColumn(tcColum, 2);
                }
            }
            return loHeadersFilters;
        }

        /// <summary>
        /// When tlShowProcess is false, the export runs directly without a progress bar, through
        /// the legacy _ExportExcel path.
        /// </summary>
        public bool _ExportExcelOpenXml(bool tlShowProcess, string tcFileName, bool tbHeadersFilters = false)
        {
            if (!tlShowProcess)
            {
                return _ExportExcel(tcFileName, tbHeadersFilters);
            }

            return _ExportExcelOpenXml(tcFileName, tbHeadersFilters);
        }

        /// <summary>
        /// Cancellation is checked before the result, so a cancelled run reports the cancel message
        /// rather than the exporter's error.
        /// </summary>
        private bool _ExportExcelOpenXml(string tcFileName, bool tbHeadersFilters = false)
        {
            string lcTitle = !string.IsNullOrEmpty(this._ReportTitlePreview) ? this._ReportTitlePreview : this._ReportTitle;
            brinoria.formul.Classes.ProcessBar loProcess = new brinoria.formul.Classes.ProcessBar(true, string.Format("Exportando {0}", lcTitle.ToLower()));
            ExportExcel loExportExcel = new ExportExcel(loProcess, tcFileName);
            loProcess._Delegar_Work += loProcess_Delegar_Work;

            // Work handed to the ProcessBar. It captures the exporter, the title and the header
            // flag. Success is read afterwards from loProcess._Result, not from this call's return
            // value.
            void loProcess_Delegar_Work()
            {
                loExportExcel.CreateFile(lcTitle, this._ReportData, tbHeadersFilters ? _CreateExcelHeadersFilters() : null);
            }

            loProcess._Start();
            if (loProcess._CancellationPending)
            {
                _Error_Message = "Exportación cancelada por el usuario";
                return false;
            }
            else if (!Convert.ToBoolean(loProcess._Result))
            {
                _Error_Message = loExportExcel._ErrorMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handler for the base _MessageBox event. It forwards everything to FUNCTIONS._MessageBox,
        /// with defaults "Atención", OK, Warning and Button1.
        /// </summary>
        private DialogResult loReport__MessageBox(string tcMessage, string tcCaption = "Atención", MessageBoxButtons tButtons = MessageBoxButtons.OK, MessageBoxIcon tIcon = MessageBoxIcon.Warning, MessageBoxDefaultButton tDefault = MessageBoxDefaultButton.Button1)
        {
            return brinoria.functions.FUNCTIONS._MessageBox(tcMessage, tcCaption, tButtons, tIcon, tDefault);
        }
    }
}
