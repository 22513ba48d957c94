/*
 * Holds a report's template reference, data table, filters and output options, and serializes the
 * whole object to XML in the temp folder so the external report designer and the reporting engine
 * can read it. Setting _ReportData copies the incoming table and rewrites its column names into
 * identifier-like forms. For Dinamico reports it also measures each column's widest rendered
 * value, stores it as a MAX_LENGTH sample and switches to horizontal layout when the total width
 * is large. _Path is built lazily from _TipoReport on first access, so _oTipo has to be set before
 * _ReportFile or anything else that reads _Path, as the constructors with parameters do. Editing
 * may copy the template to a personalised location, launches the designer and waits for it, then
 * deletes that copy if its hash did not change.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using IO = System.IO;
using CFG = System.Configuration;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Security.AccessControl;


namespace brinoria.reports
{
    [XmlInclude(typeof(FilterReportBase))]
    [XmlInclude(typeof(FilterReport))]
    [XmlInclude(typeof(AdditionalNameFilterReport))]

    [XmlInclude(typeof(BaseReportPath))]
    [XmlInclude(typeof(ReportModuloPath))]
    [XmlInclude(typeof(ReportEtiquetaPath))]
    [XmlInclude(typeof(ReportDinamicoPath))]
    [XmlInclude(typeof(ReportImpresoraPath))]
    [XmlInclude(typeof(ReportPath))]
    [XmlInclude(typeof(ReportPersonalizadoPath))]
    [XmlInclude(typeof(ReportPagarePath))]
    [XmlInclude(typeof(ReportModuloEtiquetaPath))]

    [XmlInclude(typeof(BaseGeneratorElement))]
    [XmlInclude(typeof(VariableGeneratorElement))]
    [XmlInclude(typeof(QRGeneratorElement))]
    [XmlInclude(typeof(ImageGeneratorElement))]
    [XmlInclude(typeof(TextGeneratorElement))]
    [XmlInclude(typeof(BarcodeGenerator))]
    [XmlInclude(typeof(BasePointGenerator))]
    [XmlInclude(typeof(HorizontalPointGenerator))]
    [XmlInclude(typeof(CenterCustomLocation))]
    [XmlInclude(typeof(VerticalPointGenerator))]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
    public partial class Report
    {
        #region Private vars
        /// <summary>
        /// Window that hosts the preview; _BasePreview reuses it and creates a new one when it is
        /// null or disposed.
        /// </summary>
        private FormHandler _oForm;
        private string _cReportTitle;
        private string _cReportTitlePreview;
        /// <summary>
        /// Created on first read of _Filtros, so that getter never returns null.
        /// </summary>
        private List<FilterReportBase> _oFiltros;
        /// <summary>
        /// Starts as an empty table, so _ReportData has a table to return before any data is
        /// assigned.
        /// </summary>
        private System.Data.DataTable _oReportData = new System.Data.DataTable();
        /// <summary>
        /// Backing value for _TableName; it is written only while the report is not empty.
        /// </summary>
        private string _lcTableName;
        private const string ReportDesignerExe = @"SageReportDesigner.exe";
        /// <summary>
        /// Relative path that _GetReportDesignerExePath appends to the Common Program Files folder.
        /// </summary>
        private const string ReportDesignerExePath = @"Sage Report Designer 2007\" + ReportDesignerExe;
        /// <summary>
        /// Cached path object; the _Path getter picks its subclass from _TipoReport the first time
        /// it is read.
        /// </summary>
        private BaseReportPath _oBaseReportPath;
        private string _lcForzeField = string.Empty;
        private string _lcName = string.Empty;
        /// <summary>
        /// Defaults to printing; _ExecuteAction and _ExecuteOption overwrite it before each run.
        /// </summary>
        private ReportAction _oReportAction = ReportAction.prn;

        /// <summary>
        /// Set by _SetEmptyReport. While true, the _TableName setter ignores writes and both
        /// _TableName and _ReportData report the placeholder name.
        /// </summary>
        public bool _bIsEmpty;
        /// <summary>
        /// The editor, export and preview paths set this just before serializing, so it is written
        /// into the XML they hand to the engine.
        /// </summary>
        private DesignMode _oMode;
        private bool _bIsPreview;
        /// <summary>
        /// Overwritten from Utils._ConvertNumericToString on every _ResultSerialize call, so a
        /// value set by a caller does not survive serialization.
        /// </summary>
        public bool _ConvertNumericToString { get; set; }

        /// <summary>
        /// Used as the table name and as the single column name of the placeholder table built by
        /// _SetEmptyReport.
        /// </summary>
        public const string _EMPTY_REPORT = "report_sin_datos";
        #endregion

        /// <summary>
        /// Dialog supplied by the host; _ShowMessageBox returns DialogResult.None when no handler
        /// is attached.
        /// </summary>
        public event _MessageBoxEvent _MessageBox;
        public delegate DialogResult _MessageBoxEvent(string tcMessage, string tcCaption, MessageBoxButtons tButtons, MessageBoxIcon tIcon, MessageBoxDefaultButton tDefault);

        /// <summary>
        /// Raised after a print started from the preview's own print button; any exception from the
        /// handler is swallowed.
        /// </summary>
        public event _ImpresionVistaPreliminarEvent _ImpresionVistaPreliminar;
        public delegate void _ImpresionVistaPreliminarEvent();

        public enum DesignMode : int
        {
            no = 0,
            yes,
            build,
            personalized
        }

        /// <summary>
        /// The leading members are cast by numeric value to and from the engine's ExportType in
        /// _ExecuteAction and _ExecuteOption, so inserting or reordering members changes which
        /// export format runs.
        /// </summary>
        public enum ReportAction : int
        {
            /// <summary>
            /// Anchors the numbering at zero; members up to edit take 0 through 16 in declaration
            /// order.
            /// </summary>
            xml = 0,
            pdf,
            html,
            rtf,
            xls,
            txt,
            txtOem,
            csv,
            delimited,
            bmp,
            data,
            /// <summary>
            /// prn, preview and edit are intercepted by _ExecuteAction and are not passed to the
            /// engine as an export type.
            /// </summary>
            prn,
            Email,
            htmlPrn,
            xlsx,
            preview,
            edit,
            // members below written from the callers (108's printing code)
            Export, Excel, ExcelFile, PRINT_DIALOG, web, close, url,
            EmailPdf, EmailExcelEw, EmailExcelOpenXml,
            Destination, DestinationPdf, DestinationExcelEw, DestinationExcelOpenXml, DestinationApplication,
            PreViewReportServerPdf, PreViewExcel, FaxReport, FilePreview,
            ReportExportPDFDB, ReportSendMail, ReportSendMailDB, ReportExportHTMLPreviewDB,
            // written from the callers (the manufacturing documents and other printing screens)
            Acrobat, CSV, CSVPrint, CSVWithTitle, CSVcomma, CancelarImpresion, Document, Editar,
            Excel8, ExcelXLSX, ExportCSV, ExportCSV_NoAbrir, ExportExcelXLSX, ExportExcelXML,
            ExportHtml, ExportToExcel, ExportTxt, ExportXml, HTML, Html, Imprimir,
            ImprimirExportarExcel, InvoicedSync, Mail, Odt, Pdf, Preview, PreviewReport,
            PrintDocument, PrintPdf, Printer, Rtf, SageReportARCHIVO, Screen, TXT, TextFile,
            ViewHtml, VistaPreliminar, Word, XLSX, XML, Xml,
            /// <summary>
            /// The implicitly numbered members end at 81 (Xml), so this fixed value does not
            /// collide with any of them.
            /// </summary>
            none = 99
        }

        /// <summary>
        /// Picks the path subclass in the _Path getter. Informe and every member not listed there
        /// use ReportPath; members after Pagare are numbered 7 onward.
        /// </summary>
        public enum TipoReport : int
        {
            Informe = 0,
            Etiqueta = 1,
            Dinamico = 2,
            Impresora = 3,
            Modulo = 4,
            InformePersonalizado = 5,
            Pagare = 6,
            // written from the callers
            Tabular, ewReportsFiles, Lista,
            CrystalReport, EtiquetaEnvio, FastReport, Ficha, HojaReparto, Normal, RDLC,
            Report_Ent_Pagares, Reports, SageReports, StandardReport, diferido, txt
        }

        /// <summary>
        /// Orientation passed to _Path._CreateNewReport when a template is generated; the
        /// _ReportData setter can switch it to Horizontal.
        /// </summary>
        public enum TipoVerticalHorizontal : int
        {
            Vertical = 0,
            Horizontal = 1
        }

        #region [ Properties ]

        public TipoDocumento _TipoDocumento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private bool _bImpresoVistaPreliminar = false;
        public bool _ImpresoVistaPreliminar
        {
            get { return _bImpresoVistaPreliminar; }
            set { _bImpresoVistaPreliminar = value; }
        }

        private DataTrasp _oDataTrasp = null;
        public DataTrasp _DataTrasp
        {
            get { return _oDataTrasp; }
            set { _oDataTrasp = value; }
        }

        /// <summary>
        /// Filled by _ResultSerialize, _ExecuteOption and _PrintCopies on failure; _BaseOpenEditor
        /// shows it when serialization returns an empty path.
        /// </summary>
        public string _Error_Message { get; set; }

        public ReportAction _ReportAction
        {
            get { return _oReportAction; }
            set { _oReportAction = value; }
        }

        /// <summary>
        /// Indica si la exportación va a se de tipo delimited o csv
        /// </summary>
        public bool _IsExportCSV
        {
            get
            {
                // delimited counts as CSV here, matching _ValidaExtension, which also gives it the
                // .csv extension.
                return _ReportAction == ReportAction.csv || _ReportAction == ReportAction.delimited;
            }
        }

        private TipoVerticalHorizontal _oTipoVerticalHorizontal = TipoVerticalHorizontal.Vertical;
        public TipoVerticalHorizontal _TipoVerticalHorizontal
        {
            get { return _oTipoVerticalHorizontal; }
            set { _oTipoVerticalHorizontal = value; }
        }

        private TipoReport _oTipo = TipoReport.Informe;
        public TipoReport _TipoReport
        {
            get { return _oTipo; }
            set { _oTipo = value; }
        }

        public bool _IsPersonalized
        {
            // Substring test on the folder path; reading it forces creation of _Path if none
            // exists yet.
            get { return _Path._PathFolder.Contains(_Path._IniPamReportStoredPath); }
        }

        public bool _FirmaDigital
        {
            get
            {
                FilterReportBase oFiltro = _GetFiltro("wc_Firma");
                // True only when a wc_Firma filter exists, its value is not blank, and a file
                // exists at that (untrimmed) value.
                return oFiltro != null && !string.IsNullOrEmpty(oFiltro._Value.Trim()) && IO.File.Exists(oFiltro._Value);
            }
        }

        public BaseReportPath _Path
        {
            get
            {
                // Built once; a later change to _TipoReport does not replace an already-created
                // path object.
                if (_oBaseReportPath == null)
                {
                    switch (_TipoReport)
                    {
                        case TipoReport.Etiqueta:
                            _oBaseReportPath = new ReportEtiquetaPath();
                            break;
                        case TipoReport.Dinamico:
                            _oBaseReportPath = new ReportDinamicoPath();
                            break;
                        case TipoReport.Impresora:
                            _oBaseReportPath = new ReportImpresoraPath();
                            break;
                        case TipoReport.Modulo:
                        // Tabular shares the module path type with Modulo.
                        case TipoReport.Tabular:
                            _oBaseReportPath = new ReportModuloPath();
                            break;
                        case TipoReport.InformePersonalizado:
                            _oBaseReportPath = new ReportPersonalizadoPath();
                            break;
                        case TipoReport.Pagare:
                            _oBaseReportPath = new ReportPagarePath();
                            break;
                        // Informe and every other type not listed above fall here.
                        default:
                            _oBaseReportPath = new ReportPath();
                            break;
                    }
                }

                return _oBaseReportPath;
            }
            set
            {
                // Reading _ReportFile goes through the current path object, creating a default one
                // if needed, so the template name carries over to the new object.
                value._ReportFile = _ReportFile;
                _oBaseReportPath = value;
            }
        }

        private bool _llBackColor = false;
        public bool _FieldRandomBackColor
        {
            get { return _llBackColor; }
            set { _llBackColor = value; }
        }

        private bool _lWorksWithDivisa = false;
        public bool _WorksWithDivisa
        {
            get
            {
                return _lWorksWithDivisa;
            }
            set
            {
                _lWorksWithDivisa = value;
            }
        }

        public string _FieldNameOnAutosizeForze
        {
            get { return _lcForzeField; }
            set { _lcForzeField = value; }
        }

        public string _Name
        {
            get { return _lcName; }
            set { _lcName = value; }
        }

        public string _PathServer
        {
            // Forwards to the path object; the printer-settings lookups in _TrabajaConDobleCara
            // and _SavePrinterSettings use this value.
            get { return _Path._PathServer; }
            set { _Path._PathServer = value; }
        }

        public DesignMode _Mode
        {
            get
            {
                return _oMode;
            }
            set
            {
                _oMode = value;
            }
        }

        public bool _IsPreview
        {
            get { return _bIsPreview; }
            set { _bIsPreview = value; }
        }

        public string _ReportTitlePreview
        {
            get { return _cReportTitlePreview; }
            // Stored trimmed; assigning null throws a NullReferenceException from Trim.
            set { _cReportTitlePreview = value.Trim(); }
        }

        public string _ReportTitle
        {
            get { return _cReportTitle; }
            // Stored with every "(SQL_LOG)" marker removed and whitespace trimmed, via
            // _ValidateNames.
            set { _cReportTitle = _ValidateNames(value).Trim(); }
        }

        /// <summary>
        /// Report template
        /// </summary>
        public string _ReportFile
        {
            get { return _Path._ReportFile; }
            set { _Path._ReportFile = value; }
        }
        
        public bool VerImportes0 { get; set; }

        public string _TableName
        {
            // Once the report is empty this returns the placeholder name, whatever was stored
            // earlier.
            get { return !_bIsEmpty ? _lcTableName : _EMPTY_REPORT; }
            set
            {
                // Ignored for empty reports; otherwise it cleans the name and renames the current
                // data table to match.
                if (!_bIsEmpty)
                {
                    _lcTableName = _ValidateNames(value);
                    _ReportData.TableName = _lcTableName;
                }
            }
        }

        public bool _UnDocumentoCopia { get; set; }
        public bool _UsaEsCopia { get; set; }
        TipoDocumento _oDocumento;

        /// <summary>
        /// Column suffixes that mark per-cell colour columns. The _ReportData setter keeps them
        /// through name cleaning, and _CleanColorColumns drops such columns before XML export.
        /// </summary>
        public const string _FIELD_BACK_COLOR = "_backcolor";
        public const string _FIELD_FORE_COLOR = "_forecolor";

        public System.Data.DataTable _ReportData
        {
            get
            {
                // Renames the table on every read while empty, so callers always see the
                // placeholder name.
                if (_IsEmpty)
                    _oReportData.TableName = _EMPTY_REPORT;

                return _oReportData;
            }
            set
            {
                System.Data.DataTable loResultado = null;

                // A null value is ignored and the previous table is kept.
                if (value != null)
                {
                    // Works on a copy (DataTable.Copy copies structure and rows), so the caller's
                    // table and its column names are left untouched.
                    loResultado = value.Copy();

                    foreach (System.Data.DataColumn loColumn in loResultado.Columns)
                    {
                        string lcColumnName = loColumn.ColumnName;
                        string lcExtendido = string.Empty;

                        // Splits off the colour suffix so cleaning cannot damage it, then
                        // reattaches it. For example, "Importe €_backcolor" becomes "Importe €",
                        // is cleaned to "Importe", and ends as "Importe_backcolor". Replace
                        // removes every occurrence of the suffix, not only the trailing one.
                        if (lcColumnName.EndsWith(_FIELD_BACK_COLOR) || lcColumnName.EndsWith(_FIELD_FORE_COLOR))
                        {
                            if (lcColumnName.EndsWith(_FIELD_BACK_COLOR))
                            {
                                lcColumnName = lcColumnName.Replace(_FIELD_BACK_COLOR, "");
                                lcExtendido = _FIELD_BACK_COLOR;
                            }

                            if (lcColumnName.EndsWith(_FIELD_FORE_COLOR))
                            {
                                lcColumnName = lcColumnName.Replace(_FIELD_FORE_COLOR, "");
                                lcExtendido = _FIELD_FORE_COLOR;
                            }
                        }

                        // A leading dot gets a prefix built from the column ordinal, and every dot
                        // is removed: ".total" at ordinal 3 becomes "C3_total".
                        if (Regex.IsMatch(lcColumnName, @"^\."))
                        {
                            lcColumnName = string.Format("C{0}_{1}", loColumn.Ordinal, lcColumnName.Replace(".", ""));
                        }

                        // A leading digit gets the same prefix: "3 meses" at ordinal 0 becomes
                        // "C0_3 meses", and later "C0_3_meses".
                        if (Regex.IsMatch(lcColumnName, @"^\d"))
                        {
                            lcColumnName = string.Format("C{0}_{1}", loColumn.Ordinal, lcColumnName);
                        }

                        // Removes every character other than word characters, whitespace,
                        // underscore, '#', backslash and '.'; for example "Dto. %" becomes "Dto.".
                        if (Regex.IsMatch(lcColumnName, @"[^\w\d\s_#\\.]"))
                        {
                            lcColumnName = Regex.Replace(lcColumnName, @"[^\w\d\s_#\\.]", "");
                            lcColumnName = lcColumnName.Trim();
                        }

                        if (Regex.IsMatch(lcColumnName, @"[^\w\d\s_#\\.]"))
                        {
                            lcColumnName = Regex.Replace(lcColumnName, @"[^\w\d\s_#\\.]", "");
                            lcColumnName = lcColumnName.Trim();
                        }


                        // Only plain spaces become underscores; other whitespace is left as it is.
                        lcColumnName = lcColumnName.Contains(" ") ? lcColumnName.Replace(" ", "_") : lcColumnName;
                        lcColumnName = string.IsNullOrEmpty(lcExtendido) ? lcColumnName : lcColumnName + lcExtendido;
                        // If cleaning removed everything, the ordinal is used instead: "%%" at
                        // ordinal 5 becomes "C5".
                        loColumn.ColumnName = string.IsNullOrEmpty(lcColumnName) ? string.Format("C{0}", loColumn.Ordinal) : lcColumnName;
                    }

                    // Dynamic reports have no fixed template widths, so each column's widest value
                    // is measured to size the layout.
                    if (_TipoReport == TipoReport.Dinamico)
                    {
                        // Accumulators
                        int totalcaracteresimprimir = 0;

                        foreach (DataColumn loColumn in loResultado.Columns)
                        {
                            string mascara;
                            int longitudmaximacelda = 0;

                            // Measurement Variables
                            string str, strmax;
                            Size strmaxtam;

                            strmaxtam = new Size();

                            // Indicates fonts size and type to use
                            Font fuente = new Font("Verdana", 8);

                            // Initializing
                            str = strmax = "";

                            // The caption seeds the maximum, so a column is never considered
                            // narrower than its header.
                            strmax = loColumn.Caption;
                            longitudmaximacelda = loColumn.Caption.Length;
                            strmaxtam = TextRenderer.MeasureText(strmax, fuente);

                            // Checks extended properties
                            mascara = loColumn.ExtendedProperties.ContainsKey("Mascara") ? "{0:" + loColumn.ExtendedProperties["Mascara"] + "} " : string.Empty;

                            foreach (DataRow dr in loResultado.Rows)
                            {
                                // Convert.ToString turns DBNull into an empty string, so null
                                // cells measure as zero width.
                                str = Convert.ToString(dr[loColumn.ColumnName]).TrimEnd();

                                // Checks extended properties
                                if (!string.IsNullOrEmpty(mascara))
                                {
                                    str = string.Format(mascara, dr[loColumn.ColumnName]).TrimEnd();
                                }

                                Size strtam = TextRenderer.MeasureText(str, fuente);

                                // Compares rendered width, so the kept sample is the widest-drawn
                                // text, not necessarily the one with the most characters ("WWW"
                                // can beat "iiii").
                                if (strtam.Width > strmaxtam.Width)
                                {
                                    strmax = str;
                                    strmaxtam = strtam;
                                    longitudmaximacelda = strmax.Length;
                                }
                            }

                            // MAX_LENGTH holds the sample text itself, cut to 50 characters, not a
                            // number; an existing value is replaced.
                            if (loColumn.ExtendedProperties.Contains("MAX_LENGTH"))
                            {
                                System.Diagnostics.Debug.WriteLine("strmax: " + strmax + ", Longitud: " + longitudmaximacelda);

                                loColumn.ExtendedProperties["MAX_LENGTH"] = longitudmaximacelda > 50 ? strmax.Substring(0, 50) : strmax;
                            }
                            else
                            {
                                loColumn.ExtendedProperties.Add("MAX_LENGTH", longitudmaximacelda > 50 ? strmax.Substring(0, 50) : strmax);
                            }

                            // Accumula caracteres a imprimir, en el máximo número de caracteres por fila
                            totalcaracteresimprimir += longitudmaximacelda > 50 ? 50 : longitudmaximacelda;
                        }

                        // At 65 characters or more the layout becomes horizontal; nothing here
                        // switches it back to vertical.
                        if (totalcaracteresimprimir >= 65)
                            _TipoVerticalHorizontal = TipoVerticalHorizontal.Horizontal;
                    }

                    // The table name comes from _TableName. Constructors that set _TableName after
                    // _ReportData rename the table again through that setter.
                    _oReportData = loResultado;
                    _oReportData.TableName = _TableName;
                }
            }
        }

        public List<FilterReportBase> _Filtros
        {
            get
            {
                if (_oFiltros == null)
                    _oFiltros = new List<FilterReportBase>();

                return _oFiltros;
            }
            set { _oFiltros = value; }
        }

        /// <summary>
        /// Returns the first filter whose key matches exactly (ordinal, case-sensitive), or null
        /// when there is none.
        /// </summary>
        public FilterReportBase _GetFiltro(string tcKey)
        {
            return _Filtros.Find(delegate(FilterReportBase loFiltro) { return loFiltro._Key == tcKey; });
        }

        #endregion

        #region Methods
        private DialogResult _ShowMessageBox(string tcMessage, string tcCaption, MessageBoxButtons tButtons, MessageBoxIcon tIcon, MessageBoxDefaultButton tDefault)
        {
            // Without a handler this stays None, so callers that test for Yes act as if the answer
            // were No.
            DialogResult loResult = DialogResult.None;
            if (_MessageBox != null)
                loResult = _MessageBox(tcMessage, tcCaption, tButtons, tIcon, tDefault);

            return loResult;
        }

        /// <summary>
        /// Builds the designer path under Common Program Files. On 64-bit systems it retries under
        /// the x86 folder: "C:\Program Files\Common Files\..." becomes "C:\Program Files
        /// (x86)\Common Files\...". The result is returned even if neither file exists.
        /// </summary>
        private static string _GetReportDesignerExePath()
        {
            string lcExe = IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), ReportDesignerExePath);

            if (!IO.File.Exists(lcExe) && !lcExe.Contains("x86"))
                lcExe = lcExe.Replace(@"\Common", @" (x86)\Common"); ;   // For x64 os

            return lcExe;
        }

        private void _BasePreview(string tcPrinter = "", short tnCopies = 0)
        {
            // A disposed form cannot be shown again, so a closed preview window is replaced with a
            // new one.
            if (_oForm == null || (_oForm != null && _oForm.IsDisposed))
                _oForm = new FormHandler();

            // Argument {1} comes first, giving for example "Vista preliminar - (Personalizado)
            // Ventas"; when the report is not personalised the marker is empty.
            _oForm.Text = string.Format("Vista preliminar - {1} {0}", string.IsNullOrEmpty(_ReportTitlePreview) ? _ReportTitle : _ReportTitlePreview, _IsPersonalized ? "(Personalizado)" : string.Empty);
            _oForm.WindowState = FormWindowState.Maximized;
            _oForm.ShowIcon = false;

            // Reading Handle forces the window handle to exist so the preview can attach to it;
            // the form becomes visible only when OpenPreview succeeds.
            _oForm.Visible = OpenPreview(_oForm.Handle.ToInt64(), tcPrinter, tnCopies);
        }

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer.
        /// </summary>
        public Report()
        { }

        public Report(string tcReportFile,
            System.Data.DataTable tdReportData,
            Dictionary<string, string> tdFiltros = null,
            TipoReport toTipo = TipoReport.Informe,
            bool tlVerImportes0 = false)
        {
            // Type is set before _ReportFile, because that assignment reads _Path, which picks its
            // subclass from the type.
            _oTipo = toTipo;
            _ReportFile = tcReportFile;
            _ReportData = tdReportData;
            VerImportes0 = tlVerImportes0;

            //Título por defecto, se puede cambiar con unicamente con llamada y forzar el mismo
            _Filtros.Add(new FilterReport("Titulo",
                (tdFiltros != null && tdFiltros.ContainsKey("Titulo")) ? Convert.ToString(tdFiltros["Titulo"]).ToUpper() : tcReportFile.ToUpper(),
                FilterReportBase.TypeFilter.Especial));

            // Every entry is added as an ordinary filter, including a "Titulo" entry, so two
            // Titulo filters can exist; _GetFiltro returns the Especial one added first.
            if (tdFiltros != null)
                foreach (KeyValuePair<string, string> par in tdFiltros)
                    _Filtros.Add(new FilterReport(par.Key, par.Value));
        }

        /// <summary>
        /// Same as the previous constructor, but the default title filter comes from tcReportTitle,
        /// and the data table is named after the title.
        /// </summary>
        public Report(string tcReportTitle, string tcReportFile, DataTable tdReportData, Dictionary<string, string> tdFiltros, TipoReport toTipo = TipoReport.Informe, bool tlVerImportes0 = false)
        {
            _oTipo = toTipo;
            _ReportTitle = tcReportTitle;
            _ReportFile = tcReportFile;
            _ReportData = tdReportData;
            VerImportes0 = tlVerImportes0;

            //Título por defecto, se puede cambiar con unicamente con llamada y forzar el mismo
            _Filtros.Add(new FilterReport("Titulo",
                (tdFiltros != null && tdFiltros.ContainsKey("Titulo")) ? Convert.ToString(tdFiltros["Titulo"]).ToUpper() : _ReportTitle.ToUpper(),
                FilterReportBase.TypeFilter.Especial));

            if (tdFiltros != null)
                foreach (KeyValuePair<string, string> par in tdFiltros)
                    _Filtros.Add(new FilterReport(par.Key, par.Value));

            // Set after the data so the copied table takes the cleaned title as its name.
            _TableName = tcReportTitle;
        }

        /// <summary>
        /// Uses tcReportLink as the table name, or "INFORME" when it is empty; no filters are
        /// created.
        /// </summary>
        public Report(string tcReportLink, string tcReportTitle, string tcReportFile, DataTable tdReportData, TipoReport toTipo = TipoReport.Informe, bool tlVerImportes0 = false)
        {
            _oTipo = toTipo;
            _ReportTitle = tcReportTitle;
            _ReportFile = tcReportFile;
            _ReportData = tdReportData;
            VerImportes0 = tlVerImportes0;

            _TableName = String.IsNullOrEmpty(tcReportLink) ? "INFORME" : tcReportLink;
        }

        /// <summary>
        /// The table name is stored before the data. The _ReportData setter then applies it to the
        /// copied table through the _TableName getter.
        /// </summary>
        public Report(string tcReportTitle, string tcReportFile, DataTable tdReportData, TipoReport toTipo = TipoReport.Informe, bool tlVerImportes0 = false)
        {
            _oTipo = toTipo;
            _ReportTitle = tcReportTitle;
            _ReportFile = tcReportFile;
            VerImportes0 = tlVerImportes0;

            _TableName = tcReportTitle;
            _ReportData = tdReportData;
        }

        /// <summary>
        /// Removes every "(SQL_LOG)" marker and trims; a null argument throws.
        /// </summary>
        private string _ValidateNames(string tcCadena) { return tcCadena.Replace("(SQL_LOG)", "").Trim(); }

        /// <summary>
        /// Without data the report becomes the placeholder empty report.
        /// </summary>
        public Report(string tcReportTitle, string tcReportFile, TipoReport toTipo = TipoReport.Informe, bool tlVerImportes0 = false)
        {
            _oTipo = toTipo;
            _ReportTitle = tcReportTitle;
            _ReportFile = tcReportFile;
            VerImportes0 = tlVerImportes0;

            _SetEmptyReport();   
        }

        public bool _IsEmpty { get { return _bIsEmpty; } }

        /// <summary>
        /// The data is assigned before _bIsEmpty is set, so the setter still names the copy with
        /// the old table name. After that the _ReportData getter renames it to the placeholder on
        /// every read, and the final _TableName assignment is ignored by its setter.
        /// </summary>
        private void _SetEmptyReport()
        {
            DataTable loEmpty = new DataTable();
            loEmpty.TableName = _EMPTY_REPORT;
            loEmpty.Columns.Add(_EMPTY_REPORT);
            loEmpty.Rows.Add(loEmpty.NewRow());
            _ReportData = loEmpty;
            _bIsEmpty = true;
            _TableName = _EMPTY_REPORT;
        }

        public static bool IsSageReportInstaled()
        {
            // True only when the designer executable exists at the path _GetReportDesignerExePath
            // resolves.
            return IO.File.Exists(_GetReportDesignerExePath());
        }

        protected virtual void _BaseOpenEditor(string tcPath = "")
        {
            String lcParams;
            String lcPathFile = "";
            String lcHashOriginal = string.Empty;

            // Dynamic reports always open in build mode; otherwise a mode of no becomes yes and
            // any other mode is kept.
            _Mode = _TipoReport == TipoReport.Dinamico ? DesignMode.build :
                _Mode == DesignMode.no ? DesignMode.yes :
                _Mode;

            // A personalised report opened without an explicit path uses the personalized mode.
            if (_TipoReport == TipoReport.InformePersonalizado && string.IsNullOrEmpty(tcPath)) _Mode = DesignMode.personalized;

            // Serializes first, because the designer reads the report through the temp file. An
            // empty result means serialization failed, and _Error_Message holds the reason.
            if (string.IsNullOrEmpty(_ResultSerialize()))
            {
                _ShowMessageBox(_Error_Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            try
            {
                // Fichero que se utilizara como fichero base
                lcPathFile = _Path._PathFile;

                if (IsSageReportInstaled())
                {
                    // The /L argument names the registered data provider and /F names the template
                    // file to open.
                    lcParams = string.Format("/L\"{0}\"", "Sage Zallavia Provider");
                    // An explicit path wins; otherwise the path object may redirect editing to a
                    // personalised copy.
                    if (!string.IsNullOrEmpty(tcPath)) lcParams += string.Format(" /F\"{0}\"", tcPath);
                    else
                        if (_Path._PersonalizarFichero())
                        {
                            lcPathFile = _Path._GetPathFicheroPersonalizado();

                            // The copy is made only the first time. Its read-only flag is cleared,
                            // and it takes the original's ACL with inheritance blocked and
                            // inherited rules kept as explicit rules.
                            if (!IO.File.Exists(lcPathFile))
                            {
                                IO.Directory.CreateDirectory(IO.Path.GetDirectoryName(lcPathFile));
                                IO.File.Copy(_Path._PathFile, lcPathFile);
                                IO.FileInfo file = new IO.FileInfo(_Path._PathFile);
                                IO.FileInfo newfilePersonalizado = new IO.FileInfo(lcPathFile);
                                newfilePersonalizado.IsReadOnly = false;

                                if (!IsFileLocked(newfilePersonalizado))
                                {
                                    FileSecurity security = file.GetAccessControl();
                                    security.SetAccessRuleProtection(true, true);
                                    newfilePersonalizado.SetAccessControl(security);

                                    // A hash is recorded only for a freshly created, unlocked
                                    // copy, so only such copies can be deleted after editing.
                                    lcHashOriginal = _GetSHAHash(lcPathFile);
                                }
                            }
                        }

                    // Determina si el fichero 'report' que se usará para edición solicitado existe en la
                    // ruta dada
                    if (!IO.File.Exists(lcPathFile) && string.IsNullOrEmpty(tcPath))
                    {
                        _ShowMessageBox("No se puede editar el fichero puesto que este no existe o la ruta de acceso es incorrecta.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (!string.IsNullOrEmpty(_ReportFile) && IO.File.Exists(lcPathFile)) lcParams += string.Format(" /F\"{0}\"", lcPathFile);

                    Process p = new Process();
                    p.EnableRaisingEvents = false;
                    // UseShellExecute must be false for standard error redirection to be allowed.
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardError = true;
                    p.StartInfo.FileName = _GetReportDesignerExePath();
                    p.StartInfo.Arguments = lcParams;
                    p.StartInfo.CreateNoWindow = true;

                    p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                    p.Start();
                    // Blocks the calling thread until the designer closes, so the hash comparison
                    // below sees the final file.
                    p.WaitForExit();

                    // If the fresh copy's hash is unchanged after the designer closes, the copy is
                    // deleted, so a personalised copy the user never modified is not left behind.
                    if (!string.IsNullOrEmpty(lcHashOriginal))
                    {
                        string lcHash = _GetSHAHash(lcPathFile);

                        if (lcHashOriginal == lcHash)
                            IO.File.Delete(lcPathFile);
                    }
                }
                else
                {
                    _ShowMessageBox("No se pueden editar las plantillas." + Environment.NewLine + "Falta la instalación del Sage Report (" + _GetReportDesignerExePath() + ").", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                Funciones oFunciones = new Funciones();
                // The exception text is shown only when wl_prueva is true or wl_EsEjecutable is
                // false; otherwise it goes to debug output only.
                if (Convert.ToBoolean(oFunciones.GetVariable("wl_prueva")) || !Convert.ToBoolean(oFunciones.GetVariable("wl_EsEjecutable")))
                {
                    _ShowMessageBox(ex.Message, "Sage Reports", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                System.Diagnostics.Debug.WriteLine("ERROR -- " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the SHA-1 of the file contents as uppercase hex, 40 characters for the 20-byte
        /// digest; FileMode.Open throws if the file does not exist.
        /// </summary>
        protected string _GetSHAHash(string tcPathAndName)
        {

            System.Text.StringBuilder loSb = null;

            using (IO.FileStream fs = new IO.FileStream(tcPathAndName, IO.FileMode.Open))
            using (IO.BufferedStream bs = new IO.BufferedStream(fs))
            using (SHA1Managed sha1 = new SHA1Managed())
            {
                byte[] hash = sha1.ComputeHash(bs);
                loSb = new System.Text.StringBuilder(2 * hash.Length);
                foreach (byte b in hash)
                    loSb.AppendFormat("{0:X2}", b);

                return loSb.ToString();
            }
        }

        /// <summary>
        /// Tries an exclusive read/write open. Only an IOException counts as locked; other
        /// exceptions, such as access denied, propagate to the caller.
        /// </summary>
        protected virtual bool IsFileLocked(IO.FileInfo file)
        {
            IO.FileStream stream = null;
            try
            {
                stream = file.Open(IO.FileMode.Open, IO.FileAccess.ReadWrite, IO.FileShare.None);
            }
            catch (IO.IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }

        public virtual string _ResultSerialize()
        {
            // Serializes this instance.
            return _ResultSerialize(this);
        }

        /// <summary>
        /// Serializa el informe
        /// </summary>
        /// <returns>Nombre del fichero serializado</returns>
        protected string _ResultSerialize(Report toReport)
        {
            #region Serializar
            // Returns the temp XML path, or an empty string on failure.
            String lcFile = "";
            IO.StreamWriter wrFile = null;
            List<FilterReportBase> oFilters = null;
            List<FilterReportBase> customfilters = null;
            try
            {
                List<FilterReportBase> purefilters;
                oFilters = toReport._Filtros.FindAll(loFiltro => loFiltro is FilterReport);
                customfilters = toReport._Filtros.FindAll(loFiltro => loFiltro is CustomFilterReport);
                // Custom filters are expanded into plain FilterReport entries for the XML, and the
                // original list is restored afterwards.
                if (customfilters.Count > 0)
                {
                    purefilters = toReport._Filtros.FindAll(loFiltro => loFiltro is FilterReport);
                    foreach (CustomFilterReport custom in customfilters)
                    {
                        purefilters.AddRange(custom._ToFiltersReport());
                    }
                    toReport._Filtros = purefilters;
                }

                // A table with no columns is replaced by the placeholder, which also marks the
                // report as empty for good.
                if (toReport._ReportData.Columns.Count == 0)
                {
                    toReport._SetEmptyReport();
                }

                // Fixed file name in the user's temp folder, overwritten on every call and shared
                // by all reports run under that user.
                lcFile = IO.Path.Combine(IO.Path.GetTempPath(), "report.file");

                // An unnamed table falls back to the title, then to "INFORME".
                if (string.IsNullOrEmpty(_ReportData.TableName))
                {
                    _ReportData.TableName = !string.IsNullOrEmpty(_ReportTitle) ? _ReportTitle : "INFORME";
                }
                toReport._ConvertNumericToString = Utils._ConvertNumericToString;
                // Polymorphic filters, paths and generators can be serialized only because of the
                // XmlInclude list on the class.
                XmlSerializer Serializador = new XmlSerializer(typeof(Report));
                wrFile = new IO.StreamWriter(lcFile);
                Serializador.Serialize(wrFile, toReport);
                // Closed before the copy below so that the content is flushed to disk.
                wrFile.Close();

                if (IO.File.Exists(lcFile))
                {
                    // A second copy of the same XML is kept under a different name and overwritten
                    // each time.
                    IO.File.Copy(lcFile, IO.Path.Combine(IO.Path.GetTempPath(), "reportfunc.file"), true);
                }

                // Reached only when serialisation succeeded; on an exception the catch below
                // restores the custom filters.
                if (customfilters.Count > 0)
                {
                    oFilters.AddRange(customfilters);
                    toReport._Filtros = oFilters;
                }
            }
            catch (Exception loEx)
            {
                // Failures are recorded in _Error_Message and an empty path is returned.
                _Error_Message = string.Format("Se ha producido un error al intentar obtener los datos {0}", loEx.Message);
                lcFile = "";
                if (customfilters != null && customfilters.Count > 0)
                {
                    oFilters.AddRange(customfilters);
                    toReport._Filtros = oFilters;
                }
            }
            finally
            {
                if (wrFile != null)
                    wrFile.Close();
            }
            #endregion
            return lcFile;
        }
        #endregion Methods
    }
}
