/*
 * Prints labels through a report. `_CrearReport` picks the report file by language, sets the
 * server, company, user and till from global variables, and fills data from the document as an
 * `ISageReportsDataProvider` using the filters built here. `_Print` runs that report to the
 * printer or to preview under a lock, then clears the document's reference to this printer.
 */
namespace brinoria.ewbase
{
    public class EtiPrint : DocPrint
    {
        private string _cIdioma = "";

        public string _Idioma
        {
            get { return _cIdioma; }
            set { _cIdioma = value; }
        }

        /// <summary>
        /// `lExito` is never changed, so a completed call returns true. An exception from
        /// `_ExecuteAction` still passes through `_UnLock` in the `finally` block before it
        /// propagates.
        /// </summary>
        public override bool _Print()
        {
            bool lExito = true;
            brinoria.reports.Report oReport;
            string sPrinter;
            brinoria.reports.Report.ReportAction iAccion;
            oReport = this._CrearReport();
            sPrinter = this.Obtener_impresora();
            iAccion = this.Obtener_accion();
            oReport._Name = this._Documento._Nombre;
            string sRutaFichero = this._Ruta_Fichero;
            // The requested count is kept, or set to one when it is zero or negative; for
            // example 2 stays 2.
            _Numero_Copias = _Numero_Copias > 0 ? _Numero_Copias : 1;
            // `_Lock` and `_UnLock` receive the same action, and the `finally` block ensures the
            // lock is released even if the report fails.
            this._Lock(iAccion);
            try
            {
                oReport._ExecuteAction(ref sRutaFichero, iAccion, sPrinter, System.Convert.ToInt16(_Numero_Copias), 0, 0, true);
            }
            finally
            {
                this._UnLock(iAccion);
            }
            // The document's back-reference is cleared only after a run without exceptions.
            this._Documento._DocPrint = null;
            return lExito;
        }

        public override brinoria.reports.Report _CrearReport()
        {
            System.Data.DataTable oData = new System.Data.DataTable();
            brinoria.reports.Report oReport = null;
            string sReportName = "";
            System.Collections.Generic.List<brinoria.reports.FilterReportBase> lstFiltros = new System.Collections.Generic.List<brinoria.reports.FilterReportBase>();
            sReportName = _GetReportName();
            // The report file is the lower-cased name plus ".report", e.g. "Etiq" gives
            // "etiq.report". The empty table is only a starting value until `_ReportData` is
            // assigned below.
            oReport = new brinoria.reports.Report(string.Format("{0}.report", sReportName.ToLower()), oData, null, brinoria.reports.Report.TipoReport.Informe, false);
            oReport._ReportTitle = _Documento._ReportBase;
            oReport._Name = this._Documento._Nombre;
            oReport._FieldNameOnAutosizeForze = "cliente";
            oReport._PathServer = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor"));
            ((brinoria.reports.ReportPath)oReport._Path)._Empresa = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            ((brinoria.reports.ReportPath)oReport._Path)._Usuario = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));
            ((brinoria.reports.ReportPath)oReport._Path)._Caja = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv"));
            // One filter dictionary is filled by `_Configurar_obtencion_filtros`, turned into
            // report filters by `_GetFilters`, then passed to the data provider. The document must
            // implement `ISageReportsDataProvider`, or the cast throws.
            if (this._Documento != null)
            {
                System.Collections.Generic.Dictionary<string, object> oFilters = new System.Collections.Generic.Dictionary<string, object>();
                this._Configurar_obtencion_filtros(ref oFilters);
                this._GetFilters(this._Documento, oFilters, ref lstFiltros);
                oReport._ReportData = ((brinoria.interficies.ISageReportsDataProvider)this._Documento)._Obtener_Datos_SageReports(oFilters);
            }
            oReport._Filtros = lstFiltros;
            return oReport;
        }

        protected override brinoria.reports.Report.ReportAction Obtener_accion()
        {
            // Preview is used when preliminary view is requested; otherwise output goes straight
            // to the printer.
            if (!this._Vista_Preliminar)
            {
                return brinoria.reports.Report.ReportAction.prn;
            }
            return brinoria.reports.Report.ReportAction.preview;
        }

        /// <summary>
        /// Precedence runs from the language's `_Depoven`, to the company's, to the base name. For
        /// example, a language whose `_Depoven` is empty falls back to the company value; the
        /// result is trimmed.
        /// </summary>
        protected override string _GetReportName()
        {
            string sNombre = _Empresa._Depoven;
            if (!string.IsNullOrEmpty(this._Idioma))
            {
                brinoria.cliente.Idiomas oIdiomas = new brinoria.cliente.Idiomas();
                oIdiomas._Codigo = this._Idioma;
                oIdiomas._Load();
                if (!string.IsNullOrEmpty(oIdiomas._Depoven))
                {
                    sNombre = oIdiomas._Depoven;
                }
            }
            if (string.IsNullOrEmpty(sNombre))
            {
                sNombre = base._GetReportName();
            }
            return sNombre.Trim();
        }
    }
}
