/*
 * A WinForms button that prints or exports the report named in _Report, using the DataTable,
 * filters and report type set on it beforehand. A click loads the stored output settings for that
 * report and shows frmReportAction so the user can pick an action, path and printer. On OK it
 * saves those choices back, lets _onPrintBefore swap the data, and builds a ReportTPV through
 * InitializeReport. It then prints, previews, exports or uploads, and opens the produced file when
 * the action creates one. The public _Print, _Preview and _Export* methods skip the dialog and
 * call InitializeReport and the report action directly.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.formul;

using Microsoft.VisualBasic;
using brinoria.interficies;
using System.Collections.Generic;
using brinoria.ewbase.Clases;
using brinoria.reports;
using brinoria.@global;

namespace brinoria.botones.Clases
{

    public class btImprimir : brinoria.objetos.ewbutton
    {

        /// <summary>
        /// Sets the caption, icon and layout, and hooks the click handler, so a button placed on a
        /// form works without further wiring.
        /// </summary>
        public btImprimir()
        {
            this.Text = "Imprimir";
            this.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.doc_print;
            this.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Click += new System.EventHandler(this.btImprimir_Click);
        }

        private DataTable _loDataTable;
        private bool _llBackColor;
        /// <summary>
        /// Chooses how InitializeReport sets up the report path object. Dinamico also hides edit
        /// mode in the dialog and turns off the Excel-engine switch.
        /// </summary>
        private brinoria.reports.Report.TipoReport _loTipo;
        /// <summary>
        /// When null, the dialog keeps the action type loaded from the stored settings. A value
        /// here replaces that type before the dialog opens.
        /// </summary>
        private brinoria.reports.Report.ReportAction? _loAccion;
        private string _lcTipoEtiqueta;

        #region EventClick
        /// <summary>
        /// Handlers get ok by reference. Setting it to false stops the print flow, but _Click_After
        /// still fires.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public delegate void _Click_After_Handler();
        public event _Click_Before_Handler _Click_Before;
        public event _Click_After_Handler _Click_After;
        protected void _Evento_Click_Before(ref bool tlOk)
        {
            if (this._Click_Before != null)
                this._Click_Before(ref tlOk);
        }
        protected void _Evento_Click_After()
        {
            if (this._Click_After != null)
                this._Click_After();
        }
        #endregion


        /// <summary>
        /// When not blank, InitializeReport picks the ReportTPV constructor that takes the screen
        /// name as its first argument.
        /// </summary>
        [DefaultValue("")]
        public string _Pantalla { get; set; } = string.Empty;

        private string _cTitlePreview = string.Empty;
        public string _TitlePreview { get { return this._cTitlePreview; } set { this._cTitlePreview = value; } }

        private bool _bUtilizarSageReportsExportacionExcel = true;
        /// <summary>
        /// Reads false for dynamic reports whatever was assigned. When it reads false, Excel output
        /// goes through _ExportExcelOpenXml instead of the standard report action.
        /// </summary>
        public bool _UtilizarSageReportsExportacionExcel { get { return this._TipoReport != Report.TipoReport.Dinamico && this._bUtilizarSageReportsExportacionExcel; } set { this._bUtilizarSageReportsExportacionExcel = value; } }

        private string _cReportName = string.Empty;
        public string _ReportName { get { return this._cReportName; } set { this._cReportName = value; } }

        private IFileDialog365 _oFileDialog365;
        /// <summary>
        /// Creates the file-dialog helper from the global factory on first read and reuses it
        /// afterwards. The click handler reads the field directly when uploading, which works
        /// because online only becomes true after this getter has run.
        /// </summary>
        private IFileDialog365 _FileDialog365
        {
            get
            {
                if (this._oFileDialog365 is null)
                    this._oFileDialog365 = EW_GLOBAL.O365Factory._NewFileDialog();
                return this._oFileDialog365;
            }
        }

        public string _TipoEtiqueta { get { return this._lcTipoEtiqueta; } set { this._lcTipoEtiqueta = value; } }

        public brinoria.reports.Report.TipoReport _TipoReport { get { return this._loTipo; } set { this._loTipo = value; } }

        public brinoria.reports.Report.ReportAction? _TipoAccion { get { return this._loAccion; } set { this._loAccion = value; } }

        private string _lcTitle = string.Empty;
        public string _Title
        {
            get
            {
                // Recomputes the title while it is null, empty or still the placeholder "INFORME".
                // For example, on a FormBase it takes _ObtenerText(false). With no form it stores
                // "INFORME", so a later read after the button is on a form tries again. The
                // designer is skipped.
                if (this._lcTitle==null || string.IsNullOrEmpty(_lcTitle) || _lcTitle == "INFORME")
                {
                    if (!this.DesignMode)
                    {
                        Form loForm = this.FindForm();
                        this._lcTitle = (loForm is formul.FormBase) ? ((formul.FormBase)loForm)._ObtenerText(false) : (loForm != null ? loForm.Text : "INFORME");
                    }
                }
                return this._lcTitle;
            }
            set
            {
                this._lcTitle = value;
            }
        }

        private string _lcForzeField = string.Empty;
        public string _FieldNameOnAutosizeForze { get { return this._lcForzeField; } set { this._lcForzeField = value; } }
        public bool _SetFieldRandomBackColor { get { return this._llBackColor; } set { this._llBackColor = value; } }

        private string _cModulo = string.Empty;
        public string _Modulo { get { return this._cModulo; } set { this._cModulo = value; } }

        private string _lcPathFolder = string.Empty;
        public string _PathFolder { get { return this._lcPathFolder; } set { this._lcPathFolder = value; } }
        public System.Data.DataTable _DataTable { get { return this._loDataTable; } set { this._loDataTable = value; } }

        /// <summary>
        /// Adds or overwrites a key in _Filtros. Returns true only when the key was new, so a
        /// second call with "Cliente" returns false and replaces the value.
        /// </summary>
        public bool _AddFiltros(string tcKey, object tcValue)
        {
            bool llOut = !this._Filtros.ContainsKey(tcKey);

            if (llOut)
                this._Filtros.Add(tcKey, tcValue);
            else
                this._Filtros[tcKey] = tcValue;

            return llOut;
        }

        private Dictionary<string, object> _loFiltrosEspeciales = new Dictionary<string, object>();
        /// <summary>
        /// Assigning null is allowed. The next read creates an empty dictionary, so callers never
        /// get null here.
        /// </summary>
        public Dictionary<string, object> _Filtros { get { return this._loFiltrosEspeciales is null ? this._loFiltrosEspeciales = new Dictionary<string, object>() : this._loFiltrosEspeciales; } set { this._loFiltrosEspeciales = value; } }
        
        private Dictionary<string, object> _loFiltrosNormales = new Dictionary<string, object>();
        public Dictionary<string, object> _FiltrosNormales { get { return this._loFiltrosNormales is null ? this._loFiltrosNormales = new Dictionary<string, object>() : this._loFiltrosNormales; } set { this._loFiltrosNormales = value; } }

        private string _lcReport = string.Empty;
        public string _Report { get { return this._lcReport; } set { this._lcReport = value; } }

        private string _lcPrinter = string.Empty;
        public string _Printer { get { return this._lcPrinter; } set { this._lcPrinter = value; } }

        [Browsable(false)]
        private bool _lWorksWithDivisa = false;
        public bool _WorksWithDivisa { get { return this._lWorksWithDivisa; } set { this._lWorksWithDivisa = value; } }

        private brinoria.formul.Clases.Configuracion _oConfiguracionSeleccionada = null;
        public brinoria.formul.Clases.Configuracion _Configuracion { get { return this._oConfiguracionSeleccionada is null ? this._oConfiguracionSeleccionada = new brinoria.formul.Clases.Configuracion() : this._oConfiguracionSeleccionada; } set { this._oConfiguracionSeleccionada = value; } }

        /// <summary>
        /// When true, the dialog opens even with no rows. The row check after the dialog still
        /// blocks printing an empty table.
        /// </summary>
        public bool _NoValidarDatosAlAbrir { get; set; }
        public bool _MostrarExportacionCSV { get; set; } = true;
        public bool _MostrarExportacionTexto { get; set; } = true;
        public bool _MostrarExportacionHTML { get; set; } = true;
        public bool _MostrarExportacionXML { get; set; } = true;

        /// <summary>
        /// Receives a copy of the data and the chosen action. Returning true makes the possibly
        /// changed copy the new _DataTable and report data.
        /// </summary>
        public delegate bool _PrintBeforeHandler(ref DataTable toDt, brinoria.reports.Report.ReportAction toAction);
        public event _PrintBeforeHandler _onPrintBefore;

        /// <summary>
        /// Order matters here. The before event can cancel, stored settings feed the dialog, the
        /// confirmed choices are saved, the data hook runs before the dynamic layout is built, and
        /// the action runs last. _Click_After is raised whether or not anything was printed.
        /// </summary>
        public void btImprimir_Click(object sender, System.EventArgs e)
        {
            string msg;
            bool ok = true;
            if (_Click_Before != null)
                this._Evento_Click_Before(ref ok);
            if (ok)
            {
                
                var form = (formul.FormBase)this.FindForm();
                var usuario = new brinoria.usuario.Usuario();
                string filepath = string.Empty;
                string printer = this._lcPrinter;
                short tipo = 99;
                string distributionListCode = string.Empty;

                // Without a report file nothing runs. The message depends only on whether there is
                // data to show.
                if (!string.IsNullOrEmpty(this._Report))
                {
                    if (this._NoValidarDatosAlAbrir || (this._DataTable != null && this._DataTable.Rows.Count > 0))
                    {

                        var rtpv = this.InitializeReport(_Pantalla);
                        rtpv._WorksWithDivisa = this._WorksWithDivisa;

                        var frm = new brinoria.formul.Forms.frmReportAction();
                        // Fills tipo, filepath and printer from the settings stored under this
                        // report name. tipo starts at 99 and printer at _Printer in case nothing
                        // is stored.
                        usuario.SageReportLoad(this._Report, ref tipo, ref filepath, ref printer);
                        frm._Tipo = tipo;

                        // With no stored path, the window title becomes the file name.
                        if (string.IsNullOrEmpty(filepath) || string.IsNullOrWhiteSpace(filepath))
                            filepath = this._Title;

                        filepath = filepath.Trim();

                        // Falls back to the desktop when the path is just the title, has no
                        // backslash, or points into a folder that does not exist. For example,
                        // "Ventas" becomes Desktop\Ventas, and "D:\Viejo\a.pdf" with D:\Viejo
                        // missing becomes Desktop\a.pdf, because a rooted path keeps only its file
                        // name.
                        if ((filepath == this._Title) || (!filepath.Contains(@"\")) || 
                            ((filepath.Contains(@"\") && !Directory.Exists(filepath.Substring(0, filepath.LastIndexOf("\\"))))))
                        {                            
                            filepath = RemoveInvalidPathCharacters(filepath);
                            try
                            {
                                // If Path.Combine throws, the error is logged and the cleaned path
                                // is used as it is.
                                filepath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), System.IO.Path.IsPathRooted(filepath) ? System.IO.Path.GetFileName(filepath) : filepath);
                            }
                            catch (Exception ex)
                            {
                                brinoria.db.DB.Registrar_Error(ex);
                            }
                        }

                        frm._FilePath = filepath;
                        frm._Printer = printer;
                        frm._ShowEditMode = !(this._TipoReport == Report.TipoReport.Dinamico);

                        if (this._TipoAccion != null)
                            frm._Tipo = (short)this._TipoAccion;

                        frm._MostrarExportacionCSV = this._MostrarExportacionCSV;
                        frm._MostrarExportacionTexto = this._MostrarExportacionTexto;
                        frm._MostrarExportacionHTML = this._MostrarExportacionHTML;
                        frm._MostrarExportacionXML = this._MostrarExportacionXML;

                        // Everything after this runs only when the user confirms. Cancel leaves
                        // the stored settings unchanged.
                        frm._ShowDialog();
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            // Saves the user's choices so the next click on the same report starts
                            // from them.
                            usuario.SageReportSave(this._Report, frm._Tipo, frm._FilePath, frm._Printer);

                            if (this._onPrintBefore != null)
                            {
                                // The handler edits a copy, so rejecting the change (returning
                                // false) leaves the original table untouched. With no table it
                                // gets an empty one.
                                DataTable loDt = this._DataTable != null ? this._DataTable.Copy() : new DataTable();
                                if (this._onPrintBefore(ref loDt, frm._Action))
                                    rtpv._ReportData = this._DataTable = loDt;
                            }

                            // Dynamic reports build their layout here, after the data hook, so the
                            // layout matches the final data.
                            if (this._TipoReport == Report.TipoReport.Dinamico)
                                rtpv._CreateDinamycReport(this._Title);

                            // Checked again because _NoValidarDatosAlAbrir or the data hook may
                            // leave the table empty.
                            if (this._DataTable != null && this._DataTable.Rows.Count > 0)
                            {
                                filepath = frm._FilePath;
                                // online applies only to file-producing actions whose target the
                                // file-dialog helper recognises as its kind of path. Print,
                                // preview, edit, Export and none never upload.
                                bool online = false, 
                                     saveAs = (frm._Action != Report.ReportAction.edit &&
                                                frm._Action != Report.ReportAction.prn && 
                                                frm._Action != Report.ReportAction.preview &&
                                                frm._Action != Report.ReportAction.Export &&
                                                frm._Action != Report.ReportAction.none) && _FileDialog365._IsPath(frm._FilePath);

                                if (saveAs)
                                {
                                    online = true;
                                    distributionListCode = filepath;
                                    // The report is written to a local temp file that keeps the
                                    // target's extension, and the original target is kept for the
                                    // upload. For example, "…\Informe.xlsx" gives
                                    // "<temp>.tmp.xlsx".
                                    filepath = Path.GetTempFileName() + filepath.Substring(filepath.LastIndexOf("."));
                                }

                                // Edit mode in the dialog replaces whatever action was picked.
                                if (frm._EditMode)
                                    frm._Action = Report.ReportAction.edit;

                                rtpv._FieldRandomBackColor = frm._FieldRandomBackColor;

                                bool lbOk = true;
                                // lbOk can only turn false on the OpenXml route. The
                                // _ExecuteAction route leaves it true, so the error message below
                                // comes only from the OpenXml export.
                                if (frm._Action == Report.ReportAction.Excel && !this._UtilizarSageReportsExportacionExcel)
                                    lbOk =rtpv._ExportExcelOpenXml(true, filepath);
                                else
                                    rtpv._ExecuteAction(ref filepath, frm._Action, frm._Printer, frm._PrinterCopies, frm._PrinterFromPage, frm._PrinterToPage, !string.IsNullOrWhiteSpace(frm._Printer));

                                // The upload result is reported to the user whether it succeeds or
                                // fails, and this runs before the success check.
                                if (online)
                                {
                                    if (_oFileDialog365._UploadFile(filepath, distributionListCode))
                                        msg = "El documento se ha exportado correctamente";
                                    else
                                        msg = "No se ha podido exportar el documento";

                                    brinoria.functions.FUNCTIONS._MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                                }

                                if(lbOk)
                                {
                                    // Same action list as saveAs. Only file-producing actions open
                                    // the result, which for uploads is the local temp file.
                                    if (frm._Action != Report.ReportAction.edit &&
                                        frm._Action != Report.ReportAction.prn &&
                                        frm._Action != Report.ReportAction.preview &&
                                        frm._Action != Report.ReportAction.Export &&
                                        frm._Action != Report.ReportAction.none)
                                    {
                                        this._OpenFile(filepath);
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(rtpv._Error_Message))
                                        brinoria.functions.FUNCTIONS._MessageBox(rtpv._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                                }
                            }
                            else
                                brinoria.functions.FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);

                        }
                    }
                    else
                        brinoria.functions.FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
                }
                else
                {

                    if (this._DataTable != null && this._DataTable.Rows.Count > 0)
                        brinoria.functions.FUNCTIONS._MessageBox("No se ha establecido el fichero del Report", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
                    else
                        brinoria.functions.FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);

                }

            }

            // Raised even when the before event cancelled or validation failed.
            if (_Click_After != null)
                this._Evento_Click_After();

        }
        /// <summary>
        /// Removes characters that are invalid in paths, plus a trailing run of dots with any
        /// invalid characters before it. For example, "Resumen.." becomes "Resumen".
        /// </summary>
        protected string RemoveInvalidPathCharacters(string tcTexto)
        {
            string re = Regex.Escape(new string(Path.GetInvalidPathChars()));
            string regexSearch = string.Format(@"([{0}]*\.+$)|([{0}]+)", re);
            string result = Regex.Replace(tcTexto, regexSearch, "");
            return result;
        }

        /// <summary>
        /// Builds a ReportTPV from the current title, report, data and both filter dictionaries,
        /// then copies the optional settings and fills the path object, which is cast to the
        /// subclass matching _TipoReport. For example, Etiqueta gets _TipoEtiqueta.
        /// </summary>
        private ReportTPV InitializeReport(string tcPantalla = "")
        {
            ReportTPV loReport = null;
            Dictionary<string, object> loFilters = null;
            // A blank screen name uses the constructor without it. The click handler passes
            // _Pantalla, and the public helpers pass an empty screen name or their own argument.
            if (string.IsNullOrWhiteSpace(tcPantalla))
                loReport = new ReportTPV(this._Title, this._Report, this._DataTable, this._loFiltrosNormales, loFilters = this._Filtros, this._TipoReport, false);
            else
                loReport = new ReportTPV(tcPantalla, this._Title, this._Report, this._DataTable, this._loFiltrosNormales, loFilters = this._Filtros, this._TipoReport, false);

            loReport._FieldNameOnAutosizeForze = this._FieldNameOnAutosizeForze;
            // Title and name are only overridden when set, so empty values keep what the ReportTPV
            // constructor chose.
            if (!string.IsNullOrEmpty(this._TitlePreview))
                loReport._ReportTitlePreview = this._TitlePreview;
            if (!string.IsNullOrEmpty(this._ReportName))
                loReport._Name = this._ReportName;

            if (this._TipoReport == Report.TipoReport.Etiqueta)
                ((reports.ReportEtiquetaPath)loReport._Path)._TipoEtiqueta = this._TipoEtiqueta;
            else if (this._TipoReport == Report.TipoReport.Modulo)
                ((reports.ReportModuloPath)loReport._Path)._Modulo = this._Modulo;
            else if (this._TipoReport == Report.TipoReport.InformePersonalizado)
            {
                ((reports.ReportPersonalizadoPath)loReport._Path)._GrupoEmpresa = brinoria.db.DB.DbComunes.Substring(4, 4);
                ((reports.ReportPersonalizadoPath)loReport._Path)._Modulo = this._Modulo;
                ((reports.ReportPersonalizadoPath)loReport._Path)._Configuracion = this._Configuracion._Codigo;
                ((reports.ReportPersonalizadoPath)loReport._Path)._ConfiguracionPublica = this._Configuracion._Publica;
            }

            return loReport;
        }

        /// <summary>
        /// Does nothing when the file is missing, for example when an export wrote nothing, so no
        /// process is started for a path that isn't there.
        /// </summary>
        private void _OpenFile(string tcFilePath)
        {
            if (File.Exists(tcFilePath))
                Process.Start(tcFilePath);
        }

        /// <summary>
        /// Opens the report for editing with no dialog and no file path.
        /// </summary>
        public void _Edit()
        {
            string lcFichero = "";
            var loReport = this.InitializeReport();
            loReport._ExecuteAction(ref lcFichero, Report.ReportAction.edit);
        }

        /// <summary>
        /// Prints directly to _Printer with page and copy arguments of 0, and does not check for
        /// data first.
        /// </summary>
        public void _Print(string tcPantalla = "")
        {
            string lcFichero = "";
            var loReport = this.InitializeReport(tcPantalla);
            loReport._ExecuteAction(ref lcFichero, Report.ReportAction.prn, this._Printer, 0, 0, 0, true);
        }

        public void _Preview()
        {
            string lcFichero = "";
            var loReport = this.InitializeReport();
            loReport._ExecuteAction(ref lcFichero, Report.ReportAction.preview);
        }
        /// <summary>
        /// The Excel-engine switch chooses between the report's xls action and _ExportExcel. The
        /// file is opened afterwards only if requested and it exists.
        /// </summary>
        public void _ExportXLS(string tcFicheroDestino, bool tlAbrirFichero = false)
        {
            ReportTPV report = this.InitializeReport();
            if (this._UtilizarSageReportsExportacionExcel)
                report._ExecuteAction(ref tcFicheroDestino, Report.ReportAction.xls, "");
            else
                report._ExportExcel(tcFicheroDestino, "xls");
            if (tlAbrirFichero)
                this._OpenFile(tcFicheroDestino);
        }
        public void _ExportHTML(string tcFicheroDestino, bool tlAbrirFichero = false)
        {
            ReportTPV report = this.InitializeReport();
            report._ExecuteAction(ref tcFicheroDestino, Report.ReportAction.html);
            if (tlAbrirFichero)
                this._OpenFile(tcFicheroDestino);
        }
        public void _ExportPDF(string tcFicheroDestino, bool tlAbrirFichero = false)
        {
            ReportTPV report = this.InitializeReport();
            report._ExecuteAction(ref tcFicheroDestino, Report.ReportAction.pdf);
            if (tlAbrirFichero)
                this._OpenFile(tcFicheroDestino);
        }
        public void _ExportASCII(string tcFicheroDestino, bool tlAbrirFichero = false)
        {
            ReportTPV report = this.InitializeReport();
            report._ExecuteAction(ref tcFicheroDestino, Report.ReportAction.txt);
            if (tlAbrirFichero)
                this._OpenFile(tcFicheroDestino);
        }
        public void _ExportXML(string tcFicheroDestino, bool tlAbrirFichero = false)
        {
            ReportTPV report = this.InitializeReport();
            report._ExecuteAction(ref tcFicheroDestino, Report.ReportAction.xml);
            if (tlAbrirFichero)
                this._OpenFile(tcFicheroDestino);
        }
        public void _ExportTablaDinamica(string tcFicheroDestino, bool tlAbrirFichero = false)
        {
            ReportTPV report = this.InitializeReport();
            report._ExecuteAction(ref tcFicheroDestino, Report.ReportAction.Excel);
            if (tlAbrirFichero)
                this._OpenFile(tcFicheroDestino);
        }
        public void _ExportGenerico(string tcFicheroDestino, brinoria.reports.Report.ReportAction toAction, bool tlAbrirFichero = false, string tcPantalla = "")
        {
            ReportTPV report = this.InitializeReport(tcPantalla);
            // Follows the same Excel-engine rule as the click handler. Any error message then
            // becomes an EWException, so the file is opened only on success.
            if(toAction== Report.ReportAction.Excel && !this._UtilizarSageReportsExportacionExcel)
                report._ExportExcelOpenXml(false, tcFicheroDestino);
            else
                report._ExecuteAction(ref tcFicheroDestino, toAction);

            if (string.IsNullOrWhiteSpace(report._Error_Message))
            {
                if (tlAbrirFichero)
                    this._OpenFile(tcFicheroDestino);
            }
            else
                throw new EWException(report._Error_Message);
        }
        /// <summary>
        /// Renders the file first, then passes the report and the path it produced to the shared
        /// email function.
        /// </summary>
        public void _SendEmail(string tcFicheroDestino, brinoria.reports.Report.ReportAction toAction, string tcEmail = "", string tcSubject = "", string tcBody = "", bool tlSendEmail = false)
        {
            ReportTPV loReport = this.InitializeReport();
            loReport._ExecuteAction(ref tcFicheroDestino, toAction);

            brinoria.functions.FUNCTIONS._SendEmail(loReport, tcFicheroDestino, tcEmail, tcSubject, tcBody, tlSendEmail);
        }
        private void InitializeFilters(ReportTPV toReport)
        {
            string lcPath;
            foreach (var item in this._Filtros)
            {
                if (item.Value is System.Windows.Forms.DataVisualization.Charting.Chart)
                {
                    var grafico = (System.Windows.Forms.DataVisualization.Charting.Chart)item.Value;
                    lcPath = Path.Combine(System.IO.Path.GetTempPath(), @"Image.png");
                    grafico.SaveImage(lcPath, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                    toReport._Filtros.Add(new brinoria.reports.FilterReport(item.Key, lcPath, brinoria.reports.FilterReportBase.TypeFilter.Query));
                }
                else
                    toReport._Filtros.Add(new brinoria.reports.FilterReport(item.Key, item.Value.ToString(), brinoria.reports.FilterReportBase.TypeFilter.Query));
            }

            if (!this._loFiltrosEspeciales.ContainsKey("Ejercicio"))
                toReport._Filtros.Add(new brinoria.reports.FilterReport("Ejercicio", brinoria.db.DB.Ejercicio_EW, brinoria.reports.FilterReportBase.TypeFilter.Query));

            if (!this._loFiltrosEspeciales.ContainsKey("Empresa"))
                toReport._Filtros.Add(new brinoria.reports.FilterReport("Empresa", String.Format("{0} - {1}", EW_GLOBAL._Empresa._Codigo.Trim(), EW_GLOBAL._Empresa._Nombre.Trim()), brinoria.reports.FilterReportBase.TypeFilter.Query));
        }
    }

}
