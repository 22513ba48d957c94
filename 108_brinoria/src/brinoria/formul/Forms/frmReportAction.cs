/*
 * Shows a dialog where the user chooses to print, preview, export to a file or folder, or open the
 * report for editing, and hands that choice back through public properties. Name and base report
 * must be set before Load for the user's last choice for that base report to be restored through
 * Usuario.SageReportLoad. Load then picks the matching panel and radio button and fills the
 * printer selector. Checking a format radio button rewrites the extension in the path box. On
 * accept, btDocAceptar1_Click validates the active panel, turns the control state into _Tipo,
 * _FilePath, _Printer and _EditMode, saves them with SageReportSave, and keeps the dialog open on
 * any failure.
 */
#pragma warning disable CS1591

#region Using
using Microsoft.Win32;
using brinoria.db;
using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using brinoria.tpv.Clases;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Management;
using Sage.DriveManagement.Interfaces;
using brinoria.formul.UserControls;
using brinoria.ewbase;
using static brinoria.ewbase.DocPrint;
using Microsoft.VisualBasic.Devices;
using ReportAction = brinoria.reports.Report.ReportAction;

#endregion
namespace brinoria.formul.Forms
{
    /// <summary>
    /// Clase encargada de mostrar las opciones de exportación o impresión para los informes del erp
    /// </summary>
    public class frmReportAction : FormDialog
    {
        #region variables
        /// <summary>
        /// Numeric form of the chosen ReportAction, kept in step with _oAction by the _Tipo and
        /// _Action setters; it starts as preview.
        /// </summary>
        short _iTipo = (short)ReportAction.preview;
        /// <summary>
        /// Raw flag for the background-colour option; _MostrarOpcionColores only honours it in
        /// debug mode.
        /// </summary>
        bool _bMostrarOpcionColores = true;
        /// <summary>
        /// When false, the dialog neither loads nor saves the per-user choice for the base report.
        /// </summary>
        bool _bCargaValoresSageReports = true;
        /// <summary>
        /// Report name, used as the file name that _GetPath appends in Normal mode.
        /// </summary>
        string _cNombre;
        /// <summary>
        /// Key under which the user's last action, path and printer are loaded and saved.
        /// </summary>
        string _cReportBase;
        string _cFilePath;
        string _cPrinter;
        short _iPrinterCopies;
        short _iPrinterFromPage;
        short _iPrinterToPage;
        ReportAction _oAction;
        bool _bEditMode;
        /// <summary>
        /// Normal means a single file is exported, so the path box holds a file path; any other
        /// value makes it hold a folder, and the folder dialogs are used instead.
        /// </summary>
        ImpresionNormalMultiple _oTipoImpresion;
        IFileDialog365 _oFileDialog365;
        UserControl _oUserControlAdicional = null;
        /// <summary>
        /// Panel currently shown, set only by _ShowPrint; accept reads it to decide which checks
        /// apply and whether edit mode is on.
        /// </summary>
        Accion _oAccionSeleccionada = Accion.Impresion;
        bool _bShowEditMode = true;
        bool _bShowExport = true;
        /// <summary>
        /// Used only to read the system default printer name for the printer selector.
        /// </summary>
        PrintDocument printDoc = new PrintDocument();
        /// <summary>
        /// The user object is captured when the form is constructed and is used for loading and
        /// saving the report settings.
        /// </summary>
        Usuario _oUsuario = Usuario._This;

        #endregion
        #region propertys
        public ImpresionNormalMultiple _ImpresionNormalMultiple
        {
            get { return _oTipoImpresion; }
            set { _oTipoImpresion = value; }
        }
        public bool _CargaValoresSageReports
        {
            get { return _bCargaValoresSageReports; }
            set { _bCargaValoresSageReports = value; }
        }

        public UserControl _UserControlAdicional
        {
            get { return _oUserControlAdicional; }
            set
            {
                // A null value is ignored, so an extra control cannot be removed once set.
                if(value != null)
                {
                    _oUserControlAdicional = value;
                    // Before the form is created the control is only stored; Load places it by
                    // calling _ConfiguraUserControlAdicional.
                    if (Created)
                    {
                        _ConfiguraUserControlAdicional();
                    }
                }
            }
        }
        
        /// <summary>
        /// Write-only; read through _cNombre by _GetPath and _LoadUserParams.
        /// </summary>
        public string _Nombre
        {
            set
            {
                if (_cNombre != value)
                {
                    _cNombre = value;
                }
            }
        }
        /// <summary>
        /// Write-only; a null or empty value turns off both loading and saving of user settings.
        /// </summary>
        public string _ReportBase
        {
            set
            {
                if (_cReportBase != value)
                {
                    _cReportBase = value;
                }
            }
        }
       /// <summary>
       /// Restores the saved action, path and printer for the base report, then pushes the values
       /// into the controls through _SetValues. Loading needs both name and base report and the
       /// load flag on.
       /// </summary>
       public void _LoadUserParams()
        {
            // Start values passed by reference; whatever SageReportLoad leaves in iTipo is applied
            // through _Tipo, which parses the number into a ReportAction.
            short iTipo = 99;
            string cFilePath = "";
            string cPrinter = "";
            if (!String.IsNullOrEmpty(_cReportBase) && !String.IsNullOrEmpty(_cNombre) && _bCargaValoresSageReports)
            {
                _oUsuario.SageReportLoad(_cReportBase, ref iTipo, ref cFilePath, ref cPrinter);
                _Tipo = iTipo;
                // The saved path is normalised so it points at an existing folder, plus the report
                // name in Normal mode.
                _FilePath = _GetPath(cFilePath);
                // An empty saved printer keeps the current _Printer, so Load later falls back to
                // the terminal default.
                if (!String.IsNullOrEmpty(cPrinter))
                {
                    _Printer = cPrinter;
                }
            }
            _SetValues();
        }
        /// <summary>
        /// Turns a stored path into a usable one. The argument must not be null, since it is
        /// trimmed before any check. Example in Normal mode with name "Ventas": "C:\Out\old.pdf",
        /// where C:\Out exists but is not itself a folder name match, gives "C:\Out", then
        /// "C:\Out\Ventas".
        /// </summary>
        private string _GetPath(string tcFilePath)
        {
            string lcFilePath = tcFilePath.Trim();

            // Empty input falls back to the export folder when it exists, otherwise the user's
            // desktop.
            if (String.IsNullOrEmpty(lcFilePath))
            {
                tcFilePath = Directory.Exists(EW_GLOBAL._Ruta_Exportacion_Docs()) ? EW_GLOBAL._Ruta_Exportacion_Docs() : Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            else if (Directory.Exists(lcFilePath))
            {
                tcFilePath = lcFilePath;
            }
            else if (Directory.Exists(Path.GetDirectoryName(lcFilePath)))
            {
                tcFilePath = Path.GetDirectoryName(lcFilePath);
            }
            else
            {
                tcFilePath = Directory.Exists(EW_GLOBAL._Ruta_Exportacion_Docs()) ? EW_GLOBAL._Ruta_Exportacion_Docs() : Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }

            // Only single-file exports get the report name appended; in multiple mode the result
            // stays a folder.
            if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Normal && !String.IsNullOrEmpty(_cNombre))
            {
                tcFilePath = Path.Combine(tcFilePath, _cNombre);
            }

            return tcFilePath;
        }
        public bool _MostrarOpcionColores
        {
            get
            {
                // The colour option is offered only in debug mode, whatever the caller sets.
                return EW_GLOBAL._lDebugMode && _bMostrarOpcionColores;
            }
            set { _bMostrarOpcionColores = value; }
        }
        IFileDialog365 _FileDialog365
        {
            get
            {
                // Resolved on first use from EW_GLOBAL and cached in the field afterwards.
                if (_oFileDialog365 == null)
                {
                    _oFileDialog365 = EW_GLOBAL._FileDialog365;
                }
                return _oFileDialog365;
            }
        }

        public eFormato_exportacion _FormatoExportacion
        {
            get
            {
                // Any action not listed below, including pdf, preview and prn, reports Pdf.
                eFormato_exportacion cTipoExportacion = eFormato_exportacion.Pdf;
                switch (_Action)
                {
                    case ReportAction.xls:
                        cTipoExportacion = eFormato_exportacion.Excel;
                        break;
                    case ReportAction.xlsx:
                        cTipoExportacion = eFormato_exportacion.Excel_xlsx;
                        break;
                    case ReportAction.html:
                        cTipoExportacion = eFormato_exportacion.Html;
                        break;
                    case ReportAction.xml:
                        cTipoExportacion = eFormato_exportacion.Xml;
                        break;
                    case ReportAction.txt:
                        cTipoExportacion = eFormato_exportacion.txt;
                        break;
                    // Both delimited and csv map to the CSV format.
                    case ReportAction.delimited:
                    case ReportAction.csv:
                        cTipoExportacion = eFormato_exportacion.CSV;
                        break;
                }

                return cTipoExportacion;
            }
        }

        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>

        public bool _ShowEditMode
        {
            get { return _bShowEditMode; }
            set
            {
                // Button visibility follows the flag at once; Load applies it again through
                // _ShowHideOptions.
                _bShowEditMode = value;
                _ShowHideOptions();
            }
        }

        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>
        public bool _ShowExport
        {
            get { return _bShowExport; }
            set
            {
                _bShowExport = value;
                _ShowHideOptions();
            }
        }

        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>
        public bool _ShowVistaPreliminar
        {
            // The visibility of the preview checkbox is the stored value itself; _SetValues uses
            // it to decide whether preview ends up checked.
            set { ewPreivew.Visible = value; }
            get { return ewPreivew.Visible; }
        }

        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>
        [DefaultValue(ReportAction.preview)]
        public ReportAction _Action
        {
            get { return _oAction; }
            set
            {
                _oAction = value;
                // The numeric field is updated with the enum so that _Tipo reads the same action.
                _iTipo = Convert.ToInt16(value);
            }
        }

        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>
        [DefaultValue(15)]
        public Int16 _Tipo
        {
            get { return _iTipo; }
            set
            {
                // The value goes through its decimal string into Enum.Parse, which accepts numeric
                // strings; a number with no named member still yields that numeric ReportAction.
                _oAction = (ReportAction)Enum.Parse(typeof(ReportAction), Convert.ToString(value));
                _iTipo = value;
            }
        }

        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>
        public String _FilePath
        {
            get { return _cFilePath; }
            set { _cFilePath = value; }
        }

        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>
        public string _Printer
        {
            // Read back trimmed; a null printer stays null.
            get { return _cPrinter?.Trim(); }
            set { _cPrinter = value; }
        }

        public short _PrinterCopies
        {
            get { return _iPrinterCopies; }
            set { _iPrinterCopies = value; }
        }
        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>
        public bool _EditMode
        {
            get { return _bEditMode; }
            set { _bEditMode = value; }
        }

        /// <summary>
        /// Compatibilidad con modificación por la variable
        /// </summary>
        public bool _FieldRandomBackColor
        {
            // Read directly from the checkbox, so it reflects the state at the moment of reading.
            get { return ckColores.Checked; }
        }

        public short _PrinterFromPage
        {
            get { return _iPrinterFromPage; }
            set { _iPrinterFromPage = value; }
        }

        public short _PrinterToPage
        {
            get { return _iPrinterToPage; }
            set { _iPrinterToPage = value; }
        }

        /// <summary>
        /// Indica si se debe mostrar la vista preliminar de los informes
        /// </summary>
        public bool _VistaPreliminar 
        {
            // True only for preview; prn means printing without preview.
            get { return _Action == ReportAction.preview; }
        }

        /// <summary>
        /// Indica si se debe lanzar el report
        /// </summary>
        public bool _Exportar
        {
            get
            {
                // True for file exports only: edit mode, none, prn and preview all return false.
                return !_EditMode && _Action != ReportAction.none && _Action != ReportAction.prn && _Action != ReportAction.preview;
            }
        }


        #endregion
        #region methods
        /// <summary>
        /// Re-centres the form once it is shown, according to StartPosition; other start positions
        /// add no handler.
        /// </summary>
        public override void _ShowDialog()
        {
            switch (StartPosition)
            {
                case FormStartPosition.CenterScreen:
                    {
                        // Each call of _ShowDialog adds another Shown handler.
                        Shown += delegate (object s, EventArgs e) { CenterToScreen(); };
                        break;
                    }
                case FormStartPosition.CenterParent:
                    {
                        Shown += delegate (object s, EventArgs e) { CenterToParent(); };
                        break;
                    }
            }
            base._ShowDialog();
        }

        #endregion

        #region common
        /// <summary>
        /// Constructor
        /// </summary>
        public frmReportAction()
        {
            // Designer controls must exist before the buttons below are styled.
            InitializeComponent();
            // Turns off the inherited options-menu button for this dialog.
            _MenuOpcionesBoton = false;
            if (!DesignMode)
            {
                btPrintOptions.FlatAppearance.BorderSize = 0;
                btExportOptions.FlatAppearance.BorderSize = 0;
                btEditOption.FlatAppearance.BorderSize = 0;
            }
        }

        /// <summary>
        /// Lanza el examinador del sistema operativo para seleccionar el fichero o el directorio.
        /// </summary>
        private void buttonFolder_Click(object sender, EventArgs e)
        {
            // The wl_sage50 global variable selects the IFileDialog365 browser; otherwise the
            // standard WinForms dialogs are used.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Normal)
                {
                    // Normal mode picks a file, starting from the current path box text.
                    DialogResult dr = _FileDialog365._GetPathFile("Seleccione el fichero ", "Todos los archivos (*.*)|*.*", ewtbFileToSave.Text);
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        ewtbFileToSave.Text = _FileDialog365._Path;
                    }
                }
                else
                {
                    // Multiple mode picks a folder, since each report gets its own file in it.
                    DialogResult dr = _FileDialog365._GetPathFolder("Seleccione el directorio ");
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        ewtbFileToSave.Text = _FileDialog365._Path;
                    }
                }
            }
            else
            {
                if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Normal)
                {
                    // The standard dialogs start from the values _SetValues put into FileName and
                    // SelectedPath.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        ewtbFileToSave.Text = saveFileDialog1.FileName;
                    }
                }
                else
                {
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        ewtbFileToSave.Text = folderBrowserDialog1.SelectedPath;
                    } 
                }
            }
        }


        /// <summary>
        /// Order matters: images and visibility first, then saved settings, then the panel that
        /// fits the saved action, the printer list, colours and the extra control.
        /// </summary>
        private void frmReportAction_Load(object sender, EventArgs e)
        {
            buttonFolder.Image = brinoria.images.Properties.Resources.open_folder_review_16;
            btExportOptions.Image = brinoria.images.Properties.Resources.export;
            btPrintOptions.Image = brinoria.images.Properties.Resources.doc_print;
            btEditOption.Image = brinoria.images.Properties.Resources.mant_edit;

            // Each radio button gets its icon and a leading space in its text; this runs once per
            // Load.
            _SetConfigImage(ewrbExportarXls, brinoria.images.Properties.Resources.exportr_xls_36);
            _SetConfigImage(ewrbExportarHtml, brinoria.images.Properties.Resources.exportr_html_36);
            _SetConfigImage(ewrbExportarPdf, brinoria.images.Properties.Resources.exportr_pdf_36);
            _SetConfigImage(ewrbExportarTexto, brinoria.images.Properties.Resources.exportr_txt_36);
            _SetConfigImage(ewrbExportarXml, brinoria.images.Properties.Resources.exportr_xml_36);
            _SetConfigImage(ewrbExportarExcel, brinoria.images.Properties.Resources.exportr_excel_36);
            _SetConfigImage(ewrbExportarCSV, brinoria.images.Properties.Resources.exportr_csv_36);

            // The pivot-table radio button is hidden here regardless of caller settings, so the
            // Excel checks in _SetValues only reach ewrbExportarXls.
            ewrbExportarExcel.Visible = false;
            ewrbExportarCSV.Visible = _MostrarExportacionCSV;
            ewrbExportarHtml.Visible = _MostrarExportacionHTML;
            ewrbExportarTexto.Visible = _MostrarExportacionTexto;
            ewrbExportarXml.Visible = _MostrarExportacionXML;

            // Called directly so the colour checkbox starts with the right visibility before any
            // user click.
            ewPreivew_CheckedChanged(null, null);
            _LoadUserParams();

            // The saved action chooses the first panel. Example: a saved csv with the CSV option
            // hidden opens the print panel; pdf, xls and xlsx always open the export panel.
            Accion Accion = Accion.Impresion;
            switch ((ReportAction)_Tipo)
            {
                case ReportAction.csv:
                    if (_MostrarExportacionCSV)
                        Accion = Accion.Exportacion;
                    break;
                case ReportAction.html:
                    if (_MostrarExportacionHTML)
                        Accion = Accion.Exportacion;
                    break;
                case ReportAction.txt:
                    if (_MostrarExportacionTexto)
                        Accion = Accion.Exportacion;
                    break;
                case ReportAction.xml:
                    if (_MostrarExportacionXML)
                        Accion = Accion.Exportacion;
                    break;
                case ReportAction.pdf:
                case ReportAction.xls:
                case ReportAction.xlsx:
                    Accion = Accion.Exportacion;
                    break;
            }
            // Shows the chosen panel; in export mode with no radio checked it checks EXCEL.
            _ShowPrint(Accion);
            // The selector receives the saved printer, or the terminal default when none was
            // saved, followed by the system default printer name.
            ewPrinterSelector.SetDefautPrinter(new List<string>() { String.IsNullOrWhiteSpace(_Printer) ? _DefaultPrinter() : _Printer, printDoc.PrinterSettings.PrinterName });

            // Custom colours apply only when styles are on and the background differs from the
            // system window colour.
            if (_AplicarEstilos && _BackColor != SystemColors.Window)
            {
                ewsplitcontainer1.Panel2.BackColor = _BackColor;
                ewsplitcontainer1.BackColor = btEditOption.BackColor;
            }

            _ShowHideOptions();
            _ConfiguraUserControlAdicional();
        }

        /// <summary>
        /// Prefixes a space to the text, places the image before it and aligns it left; calling it
        /// twice on one button would add a second space.
        /// </summary>
        private void _SetConfigImage(ewradiobutton toRadioButton, Bitmap toImage)
        {
            toRadioButton.Text = string.Format(" {0}", toRadioButton.Text);
            toRadioButton.Image = toImage;
            toRadioButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            toRadioButton.ImageAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Copies _FilePath and _Tipo into the controls. Nothing happens until the form is created,
        /// so earlier calls only keep the property values.
        /// </summary>
        public void _SetValues()
        {
            if (Created)
            {
                if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Normal)
                {
                    // Normal mode uses the path as is, also seeding the save dialog.
                    ewtbFileToSave.Text = saveFileDialog1.FileName = _FilePath;
                }
                else
                {
                    // Multiple mode passes the path through _GetPath, which yields an existing
                    // folder, also seeding the folder dialog.
                    ewtbFileToSave.Text = folderBrowserDialog1.SelectedPath = _GetPath(_FilePath);
                }

                // Checks the radio button for the saved type when that option is shown. Checking
                // it fires its CheckedChanged handler, which already adjusts the extension.
                switch ((ReportAction)_Tipo)
                {
                    case ReportAction.html:
                        if (_MostrarExportacionHTML)
                            ewrbExportarHtml.Checked = true;
                        break;
                    case ReportAction.pdf:
                        ewrbExportarPdf.Checked = true;
                        break;
                    case ReportAction.txt:
                        if (_MostrarExportacionTexto)
                            ewrbExportarTexto.Checked = true;
                        break;
                    case ReportAction.xml:
                        if (_MostrarExportacionXML)
                            ewrbExportarXml.Checked = true;
                        break;
                    case ReportAction.xls:
                    case ReportAction.xlsx:
                        // Both radio buttons share the flow panel, so checking one clears the
                        // other; EXCEL is preferred whenever both are visible.
                        if (ewrbExportarXls.Visible)
                            ewrbExportarXls.Checked = true;
                        if (ewrbExportarExcel.Visible)
                            ewrbExportarExcel.Checked = true;
                        break;
                    case ReportAction.csv:
                        if (_MostrarExportacionCSV)
                            ewrbExportarCSV.Checked = true;
                        break;
                    case brinoria.reports.Report.ReportAction.preview:
                        // Preview is checked only when the preview checkbox is visible.
                        ewPreivew.Checked = _ShowVistaPreliminar;
                        break;
                }

                // Re-applies the extension of whatever radio button ends up checked, including one
                // left checked from before.
                if (ewrbExportarXls.Checked)
                {
                    _SetExtensionValue(ReportAction.xlsx);
                }
                else if (ewrbExportarHtml.Checked)
                {
                    _SetExtensionValue(ReportAction.html);
                }
                else if (ewrbExportarPdf.Checked)
                {
                    _SetExtensionValue(ReportAction.pdf);
                }
                else if (ewrbExportarTexto.Checked)
                {
                    _SetExtensionValue(ReportAction.txt);
                }
                else if (ewrbExportarXml.Checked)
                {
                    _SetExtensionValue(ReportAction.xml);
                }
                else if (ewrbExportarExcel.Checked)
                {
                    _SetExtensionValue(ReportAction.xlsx);
                }
                else if (ewrbExportarCSV.Checked)
                {
                    // CSV passes delimited here but csv in the CSV handler. Both are
                    // expected to map to the CSV extension.
                    _SetExtensionValue(ReportAction.delimited);
                }

                // The selector shows the trimmed saved printer.
                ewPrinterSelector.Printer = _Printer;
            }
        }
        /// <summary>
        /// Callers can hide the text, HTML, CSV and XML options; Load applies these, and the saved
        /// type is only restored into a shown option.
        /// </summary>
        public bool _MostrarExportacionTexto { get; set; } = true;
        public bool _MostrarExportacionHTML { get; set; } = true;
        public bool _MostrarExportacionCSV { get; set; } = true;
        public bool _MostrarExportacionXML { get; set; } = true;
        /// <summary>
        /// Places the extra control in the side panel. For OpcionesAdicionalesImpresion it
        /// initialises the control, takes its title if any and sizes the panel to it. Otherwise the
        /// side panel is hidden and the width set to 510.
        /// </summary>
        private void _ConfiguraUserControlAdicional()
        {
            if (_oUserControlAdicional != null)
            {
                // Clearing first means a newly assigned control replaces the previous one instead
                // of stacking with it.
                ewPanelUserControlAdicional.Controls.Clear();
                ewPanelUserControlAdicional.Controls.Add(_oUserControlAdicional);
                ewLabelTituloAdicional.Text = "Opciones";
                if (_oUserControlAdicional is OpcionesAdicionalesImpresion)
                {
                    OpcionesAdicionalesImpresion oUserControl = (OpcionesAdicionalesImpresion)_oUserControlAdicional;
                    oUserControl._Initialize();
                    // An empty title keeps the default "Opciones".
                    if (!string.IsNullOrEmpty(oUserControl._Titulo))
                    {
                        ewLabelTituloAdicional.Text = oUserControl._Titulo;
                    }
                    
                    ewPanelUserControlAdicional.Height = _oUserControlAdicional.Height;
                    ewPanelUserControlAdicional.AutoSize = true;
                    ewPanelUserControlAdicional.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    ewPanelBorder.Visible = true;
                    ewPanelBorder.BackColor = SystemColors.Control;
                    ewpanel3.BackColor = Color.White;
                }
                else
                {
                    ewPanelBorder.Visible = false;
                    Width = 510;
                }
            }
            else
            {
                ewPanelBorder.Visible = false;
                Width = 510;
            }
            // The height is at least 400. Example: extra panel 71 and file panel 212 give max(212
            // + 150, 400) = 400; an extra panel of 300 gives 450.
            Height = Math.Max(Math.Max(ewPanelUserControlAdicional.Height, ewPanelFichero.Height) + 150, 400);
        }

        /// <summary>
        /// Finds the terminal's default printer name and passes it through
        /// FUNCTIONS._GetPrinterDriver. Without a terminal record the empty name is passed.
        /// </summary>
        private string _DefaultPrinter()
        {
            Terminal oTerminal = new Terminal();
            DataTable dt = new DataTable();
            string x = "";
            if (oTerminal._Existe_Registro())
            {
                // When HERCONFTPV is set, the printer comes from the IMPRESORA2 code of the till
                // stored in wc_cajatpv, looked up in the IMPRESOR table.
                if (Convert.ToBoolean(oTerminal._Campo("HERCONFTPV")))
                {
                    dt = new DataTable();
                    // Quotes in the till code are doubled before it is placed in the SQL text.
                    DB.SQLExec(String.Format("SELECT i.NOMBRE FROM {0} i INNER JOIN {1} c ON i.CODIGO = c.IMPRESORA2 WHERE c.CODIGO = '{2}' ", DB.SQLDatabase("TPV", "IMPRESOR"), DB.SQLDatabase("TPV", "CAJAS"), Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Replace("'", "''")), ref dt, 0, false);
                    // No matching row gives an empty name, which triggers the fallback below.
                    x = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]).TrimEnd() : "";
                }
                else if (!String.IsNullOrEmpty(oTerminal._Campo("IMPNORM").ToString().Trim()))
                {
                    dt = new DataTable();
                    DB.SQLExec(String.Format("SELECT i.NOMBRE FROM {0} i WHERE i.CODIGO = '{1}' ", DB.SQLDatabase("TPV", "IMPRESOR"), Convert.ToString(oTerminal._Campo("IMPNORM")).Replace("'", "''")), ref dt, 0, false);
                    x = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]).TrimEnd() : "";
                }
                // Falls back to the terminal's IMPRESORA field when neither lookup produced a
                // name.
                if (String.IsNullOrEmpty(x))
                {
                    x = Convert.ToString(oTerminal._Campo("IMPRESORA")).TrimEnd();
                }
            }
            return FUNCTIONS._GetPrinterDriver(x);
        }

        /// <summary>
        /// Applies the edit and export flags to their left-column buttons.
        /// </summary>
        private void _ShowHideOptions()
        {
            btEditOption.Visible = _bShowEditMode;
            btExportOptions.Visible = _bShowExport;
        }

        /// <summary>
        /// Validates the dialog and publishes the result into the properties. Any exception shows
        /// its message and sets DialogResult to None, which keeps the dialog open.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {

            Boolean lValidWindowForm = true;

            try
            {
                // An OpcionesAdicionalesImpresion control can veto acceptance through _Valida.
                if (_oUserControlAdicional is OpcionesAdicionalesImpresion)
                {
                    OpcionesAdicionalesImpresion oUserControl = (OpcionesAdicionalesImpresion)_oUserControlAdicional;
                    lValidWindowForm = oUserControl._Valida();
                }

                if (lValidWindowForm)
                {
                    
                    if (_oAccionSeleccionada == Accion.Exportacion)
                    {
                        // Export needs one format checked, hidden options included.
                        if (!ewrbExportarCSV.Checked && !ewrbExportarXls.Checked && !ewrbExportarHtml.Checked && !ewrbExportarPdf.Checked && !ewrbExportarTexto.Checked && !ewrbExportarXml.Checked && !ewrbExportarExcel.Checked)
                            throw new Exception("Debe seleccionar un tipo de exportación");
                    }

                    // In print mode the preview checkbox chooses between preview and prn. In edit
                    // or additional mode _Tipo follows the checked radio button, or stays
                    // unchanged if none is checked.
                    if (_oAccionSeleccionada == Accion.Impresion && ewPreivew.Checked)
                    {
                        _Tipo = Convert.ToInt16(ReportAction.preview);
                    }
                    else if (_oAccionSeleccionada == Accion.Impresion && !ewPreivew.Checked)
                    {
                        _Tipo = Convert.ToInt16(ReportAction.prn);
                    }
                    else if (ewrbExportarXls.Checked)
                    {
                        // Both EXCEL and the pivot-table option produce xlsx.
                        _Tipo = Convert.ToInt16(ReportAction.xlsx);
                    }
                    else if (ewrbExportarHtml.Checked)
                    {
                        _Tipo = Convert.ToInt16(ReportAction.html);
                    }
                    else if (ewrbExportarPdf.Checked)
                    {
                        _Tipo = Convert.ToInt16(ReportAction.pdf);
                    }
                    else if (ewrbExportarTexto.Checked)
                    {
                        _Tipo = Convert.ToInt16(ReportAction.txt);
                    }
                    else if (ewrbExportarXml.Checked)
                    {
                        _Tipo = Convert.ToInt16(ReportAction.xml);
                    }
                    else if (ewrbExportarExcel.Checked)
                    {
                        _Tipo = Convert.ToInt16(ReportAction.xlsx);
                    }
                    else if (ewrbExportarCSV.Checked)
                    {
                        // CSV is stored as csv, even though _SetValues uses delimited when it
                        // re-applies the extension.
                        _Tipo = Convert.ToInt16(ReportAction.csv);
                    }

                    if (_oAccionSeleccionada == Accion.Exportacion)
                    {
                        if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Normal)
                        {
                            if (String.IsNullOrEmpty(ewtbFileToSave.Text.Trim()))
                            {
                                throw new Exception("Introduzca el path del fichero a exportar");
                            }

                            FileInfo oFie = new FileInfo(ewtbFileToSave.Text);

                            // A name made only of an extension, for example "C:\Out\.pdf", leaves
                            // nothing once the extension is removed and is rejected.
                            if (String.IsNullOrEmpty(oFie.Name.Replace(oFie.Extension, "").Trim()))
                            {
                                throw new Exception("Introduzca el nombre del fichero");
                            }

                            else if (ewtbFileToSave.Text != Report._ValidaExtension((ReportAction)_Tipo, ewtbFileToSave.Text))
                            {
                                throw new Exception("Introduzca una extensión correcta");
                            }
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(ewtbFileToSave.Text.Trim()))
                            {
                                throw new Exception("Introduzca el path de exportación");
                            }

                            else if (!Directory.Exists(ewtbFileToSave.Text) && !_FileDialog365._DirectoryExists(ewtbFileToSave.Text))
                            {
                                throw new Exception("Introduzca un path de exportación correcto");
                            }
                        }
                    }

                    // Values are published only after every check has passed.
                    _Printer = ewPrinterSelector.Printer;

                    _FilePath = ewtbFileToSave.Text;
                    // Edit mode is true exactly when the edit panel is the one shown.
                    _EditMode = _oAccionSeleccionada == Accion.Edicion;
                    // Settings are saved even without a report name, as long as the base report is
                    // set and the load flag is on.
                    if (!String.IsNullOrEmpty(_cReportBase) && _bCargaValoresSageReports)
                    {
                        _oUsuario.SageReportSave(_cReportBase, _Tipo, _FilePath, _Printer);
                    }
                }
                else
                {
                    // The empty message makes the handler below skip the message box while still
                    // keeping the dialog open.
                    throw new Exception("");
                }
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    _MessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Setting None cancels the close that the accept button would otherwise cause.
                DialogResult = DialogResult.None;
            }
        }


        /// <summary>
        /// Devuelve en función del tipo de informe, el panel que debe visualizar
        /// </summary>
        /// <param name="toTipo">1->Impresion 2->Exportacion 3->Edicion</param>
        private void _ShowPrint(Accion toTipo)
        {
            // Shows one of the three panels and sets the title. Adicional has no case of its own
            // and shows the print panel.
            switch (toTipo)
            {
                case Accion.Exportacion:
                    ewLabelTitulo.Text = "Exportar";
                    ewPanelImpr.Visible = false;
                    ewPanelFichero.Visible = true;
                    ewPanelEditar.Visible = false;
                    // Entering export mode with nothing checked checks EXCEL, whose handler then
                    // sets the xlsx extension.
                    if (!ewrbExportarCSV.Checked && !ewrbExportarXls.Checked && !ewrbExportarHtml.Checked
                        && !ewrbExportarExcel.Checked && !ewrbExportarXml.Checked && !ewrbExportarTexto.Checked && !ewrbExportarPdf.Checked && !ewrbExportarHtml.Checked)
                        ewrbExportarXls.Checked = true;

                    break;
                case Accion.Edicion:
                    ewLabelTitulo.Text = "Editar";
                    ewPanelImpr.Visible = false;
                    ewPanelFichero.Visible = false;
                    ewPanelEditar.Visible = true;
                    break;
                default:
                    ewLabelTitulo.Text = "Imprimir";
                    ewPanelImpr.Visible = true;
                    ewPanelFichero.Visible = false;
                    ewPanelEditar.Visible = false;
                    break;
            }
            // Recorded after the panels change; accept reads it to decide which checks apply.
            _oAccionSeleccionada = toTipo;
        }

        /// <summary>
        /// Each format handler acts only on becoming checked, since unchecking the previous radio
        /// button also fires CheckedChanged.
        /// </summary>
        private void ewrbExportarExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (ewrbExportarExcel.Checked)
            {
                // The pivot-table option also writes an xlsx extension.
                _SetExtensionValue(ReportAction.xlsx);
            }
        }

        private void ewrbExportarXml_CheckedChanged(object sender, EventArgs e)
        {
            if (ewrbExportarXml.Checked)
            {
                _SetExtensionValue(ReportAction.xml);
            }
        }

        private void ewrbExportarTexto_CheckedChanged(object sender, EventArgs e)
        {
            if (ewrbExportarTexto.Checked)
            {
                _SetExtensionValue(ReportAction.txt);
            }
        }

        private void ewrbExportarPdf_CheckedChanged(object sender, EventArgs e)
        {
            if (ewrbExportarPdf.Checked)
            {
                _SetExtensionValue(ReportAction.pdf);
            }
        }

        private void ewrbExportarHtml_CheckedChanged(object sender, EventArgs e)
        {
            if (ewrbExportarHtml.Checked)
            {
                _SetExtensionValue(ReportAction.html);
            }
        }

        private void ewrbExportarXls_CheckedChanged(object sender, EventArgs e)
        {
            if (ewrbExportarXls.Checked)
            {
                // EXCEL writes xlsx, the same as the pivot-table option.
                _SetExtensionValue(ReportAction.xlsx);
            }
        }


        /// <summary>
        /// Rewrites the path box extension through Report._ValidaExtension. In multiple mode the
        /// box holds a folder, so it is left untouched.
        /// </summary>
        private void _SetExtensionValue(ReportAction reportAction)
        {
            if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Normal)
            {
                ewtbFileToSave.Text = Report._ValidaExtension(reportAction, ewtbFileToSave.Text.Trim());
            }
        }

        private void ewPreivew_CheckedChanged(object sender, EventArgs e)
        {
            // The colour checkbox is visible only while preview is checked and the colour option
            // is allowed.
            ckColores.Visible = _MostrarOpcionColores && ewPreivew.Checked;
        }



        private void ewrbExportarCSV_CheckedChanged(object sender, EventArgs e)
        {
            if (ewrbExportarCSV.Checked)
            {
                // The CSV handler passes csv, while _SetValues passes delimited for the same radio
                // button.
                _SetExtensionValue(ReportAction.csv);
            }
        }

        /// <summary>
        /// The left-column buttons only switch panels; nothing is stored until accept.
        /// </summary>
        private void btPrintOptions_Click(object sender, EventArgs e)
        {
            _ShowPrint(Accion.Impresion);
        }

        private void btExportOptions_Click(object sender, EventArgs e)
        {
            _ShowPrint(Accion.Exportacion);
        }

        private void btEditOption_Click(object sender, EventArgs e)
        {
            _ShowPrint(Accion.Edicion);
        }

        /// <summary>
        /// Shows the print panel but records Adicional, so accept treats it as neither print nor
        /// export.
        /// </summary>
        private void btAdicional_Click(object sender, EventArgs e)
        {
            _ShowPrint(Accion.Adicional);
        }

        #endregion

        #region designer
        /// <summary>
        /// Designer-owned components, disposed together in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtextbox ewtbFileToSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonFolder;
        private brinoria.objetos.ewpanel ewPanelImpr;
        private brinoria.objetos.ewpanel ewPanelFichero;
        private System.Windows.Forms.Button btExportOptions;
        private System.Windows.Forms.Button btPrintOptions;
        private brinoria.objetos.ewsplitcontainer ewsplitcontainer1;
        /// <summary>
        /// Preview checkbox in the print panel; toggling it also controls the visibility of the
        /// colour option.
        /// </summary>
        private brinoria.objetos.ewcheckbox ewPreivew;
        /// <summary>
        /// Labelled as a pivot table and hidden on Load; it still maps to xlsx if shown.
        /// </summary>
        private brinoria.objetos.ewradiobutton ewrbExportarExcel;
        private brinoria.objetos.ewradiobutton ewrbExportarXml;
        private brinoria.objetos.ewradiobutton ewrbExportarTexto;
        private brinoria.objetos.ewradiobutton ewrbExportarPdf;
        private brinoria.objetos.ewradiobutton ewrbExportarHtml;
        private brinoria.objetos.ewradiobutton ewrbExportarXls;
        private System.Windows.Forms.Button btEditOption;
        private brinoria.objetos.ewpanel ewPanelEditar;
        private brinoria.objetos.ewlabel ewlabel3;
        /// <summary>
        /// Colour option, only visible in debug mode while preview is checked.
        /// </summary>
        private brinoria.objetos.ewcheckbox ckColores;
        private brinoria.objetos.ewradiobutton ewrbExportarCSV;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel;
        private brinoria.objetos.ewtablelayoutpanel ewTableContent;
        private brinoria.objetos.ewpanel ewPanelUserControlAdicional;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewLabelTitulo;
        /// <summary>
        /// Folder picker used in multiple mode when the IFileDialog365 browser is not in use.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private brinoria.objetos.ewtablelayoutpanel ewTableLayoutContainer;
        private brinoria.objetos.ewpanel ewPanelBorder;
        private brinoria.objetos.ewtablelayoutpanel ewTableLayoutAdicional;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewlabel ewLabelTituloAdicional;
        private brinoria.objetos.ewpanel ewpanel3;
        /// <summary>
        /// Printer picker whose value becomes _Printer on accept.
        /// </summary>
        private brinoria.nortatro.PrinterSelector ewPrinterSelector;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a left column of three 75-pixel buttons for print, export and edit,
        /// and a right table with a title row, the file panel, the edit panel and the print panel.
        /// A side border panel holds the extra-options title and host panel. It also restyles the
        /// inherited accept, cancel and exit buttons and wires the accept click to
        /// btDocAceptar1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportAction));
            this.ewtbFileToSave = new brinoria.objetos.ewtextbox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.ewPanelImpr = new brinoria.objetos.ewpanel();
            this.ewPrinterSelector = new brinoria.nortatro.PrinterSelector();
            this.ckColores = new brinoria.objetos.ewcheckbox();
            this.ewPreivew = new brinoria.objetos.ewcheckbox();
            this.ewPanelFichero = new brinoria.objetos.ewpanel();
            this.ewrbExportarCSV = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarExcel = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarXml = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarTexto = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarPdf = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarHtml = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarXls = new brinoria.objetos.ewradiobutton();
            this.btExportOptions = new System.Windows.Forms.Button();
            this.btPrintOptions = new System.Windows.Forms.Button();
            this.ewsplitcontainer1 = new brinoria.objetos.ewsplitcontainer();
            this.ewFlowLayoutPanel = new brinoria.objetos.ewFlowLayoutPanel();
            this.btEditOption = new System.Windows.Forms.Button();
            this.ewTableLayoutContainer = new brinoria.objetos.ewtablelayoutpanel();
            this.ewTableContent = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelEditar = new brinoria.objetos.ewpanel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewPanelBorder = new brinoria.objetos.ewpanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewTableLayoutAdicional = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewLabelTituloAdicional = new brinoria.objetos.ewlabel();
            this.ewPanelUserControlAdicional = new brinoria.objetos.ewpanel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelImpr.SuspendLayout();
            this.ewPanelFichero.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).BeginInit();
            this.ewsplitcontainer1.Panel1.SuspendLayout();
            this.ewsplitcontainer1.Panel2.SuspendLayout();
            this.ewsplitcontainer1.SuspendLayout();
            this.ewFlowLayoutPanel.SuspendLayout();
            this.ewTableLayoutContainer.SuspendLayout();
            this.ewTableContent.SuspendLayout();
            this.ewPanelEditar.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewPanelBorder.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewTableLayoutAdicional.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(360, 418);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(447, 384);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(235, 418);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtbFileToSave
            // 
            this.ewtbFileToSave._CanChangeStyle = false;
            this.ewtbFileToSave._DescripcionError = "";
            this.ewtbFileToSave._DescripcionOpcional = null;
            this.ewtbFileToSave._EditMode = false;
            this.ewtbFileToSave._ErrorValidation = false;
            this.ewtbFileToSave._EsOpcionalConfigUser = false;
            this.ewtbFileToSave._NoMostrarTecladoTactil = false;
            this.ewtbFileToSave._PasswordChar = '\0';
            this.ewtbFileToSave._PermitirConfigUser = true;
            this.ewtbFileToSave._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtbFileToSave._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtbFileToSave._SoloNumeros = false;
            this.ewtbFileToSave._Tactil_Teclat_Numeric = false;
            this.ewtbFileToSave._Tooltip = "";
            this.ewtbFileToSave._UsuarioPermiteConfigUser = false;
            this.ewtbFileToSave.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbFileToSave.Location = new System.Drawing.Point(12, 6);
            this.ewtbFileToSave.Name = "ewtbFileToSave";
            this.ewtbFileToSave.Size = new System.Drawing.Size(359, 22);
            this.ewtbFileToSave.TabIndex = 4;
            // 
            // buttonFolder
            // 
            this.buttonFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFolder.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonFolder.Location = new System.Drawing.Point(377, 6);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new System.Drawing.Size(22, 22);
            this.buttonFolder.TabIndex = 13;
            this.buttonFolder.UseVisualStyleBackColor = false;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // ewPanelImpr
            // 
            this.ewPanelImpr.Controls.Add(this.ewPrinterSelector);
            this.ewPanelImpr.Controls.Add(this.ckColores);
            this.ewPanelImpr.Controls.Add(this.ewPreivew);
            this.ewPanelImpr.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelImpr.Location = new System.Drawing.Point(3, 302);
            this.ewPanelImpr.Name = "ewPanelImpr";
            this.ewPanelImpr.Size = new System.Drawing.Size(404, 96);
            this.ewPanelImpr.TabIndex = 22;
            // 
            // ewPrinterSelector
            // 
            this.ewPrinterSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPrinterSelector.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPrinterSelector.Location = new System.Drawing.Point(8, 9);
            this.ewPrinterSelector.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPrinterSelector.Name = "ewPrinterSelector";
            this.ewPrinterSelector.Printer = "";
            this.ewPrinterSelector.ShowButtonConfigurations = false;
            this.ewPrinterSelector.Size = new System.Drawing.Size(389, 26);
            this.ewPrinterSelector.TabIndex = 29;
            // 
            // ckColores
            // 
            this.ckColores._DescripcionError = "";
            this.ckColores._DescripcionOpcional = null;
            this.ckColores._EditMode = false;
            this.ckColores._EsOpcionalConfigUser = false;
            this.ckColores._GuardarEnSettings = false;
            this.ckColores._OpcionConfiguracion = "";
            this.ckColores._PermitirConfigUser = true;
            this.ckColores._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckColores._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckColores._UsuarioPermiteConfigUser = false;
            this.ckColores.AutoSize = true;
            this.ckColores.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckColores.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckColores.Location = new System.Drawing.Point(12, 73);
            this.ckColores.Name = "ckColores";
            this.ckColores.Size = new System.Drawing.Size(242, 20);
            this.ckColores.TabIndex = 28;
            this.ckColores.Text = "Poner colores de fondo a los campos";
            this.ckColores.UseVisualStyleBackColor = true;
            // 
            // ewPreivew
            // 
            this.ewPreivew._DescripcionError = "";
            this.ewPreivew._DescripcionOpcional = null;
            this.ewPreivew._EditMode = false;
            this.ewPreivew._EsOpcionalConfigUser = false;
            this.ewPreivew._GuardarEnSettings = false;
            this.ewPreivew._OpcionConfiguracion = "";
            this.ewPreivew._PermitirConfigUser = true;
            this.ewPreivew._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewPreivew._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewPreivew._UsuarioPermiteConfigUser = false;
            this.ewPreivew.AutoSize = true;
            this.ewPreivew.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPreivew.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewPreivew.Location = new System.Drawing.Point(12, 47);
            this.ewPreivew.Name = "ewPreivew";
            this.ewPreivew.Size = new System.Drawing.Size(206, 20);
            this.ewPreivew.TabIndex = 26;
            this.ewPreivew.Text = "Vista preliminar del documento";
            this.ewPreivew.UseVisualStyleBackColor = true;
            this.ewPreivew.CheckedChanged += new System.EventHandler(this.ewPreivew_CheckedChanged);
            // 
            // ewPanelFichero
            // 
            this.ewPanelFichero.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewPanelFichero.Controls.Add(this.ewtbFileToSave);
            this.ewPanelFichero.Controls.Add(this.buttonFolder);
            this.ewPanelFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFichero.Location = new System.Drawing.Point(3, 53);
            this.ewPanelFichero.Name = "ewPanelFichero";
            this.ewPanelFichero.Size = new System.Drawing.Size(404, 212);
            this.ewPanelFichero.TabIndex = 23;
            // 
            // ewrbExportarCSV
            // 
            this.ewrbExportarCSV._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbExportarCSV._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbExportarCSV.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarCSV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarCSV.Location = new System.Drawing.Point(0, 140);
            this.ewrbExportarCSV.Margin = new System.Windows.Forms.Padding(0);
            this.ewrbExportarCSV.Name = "ewrbExportarCSV";
            this.ewrbExportarCSV.Size = new System.Drawing.Size(200, 28);
            this.ewrbExportarCSV.TabIndex = 30;
            this.ewrbExportarCSV.TabStop = true;
            this.ewrbExportarCSV.Text = "CSV";
            this.ewrbExportarCSV.UseVisualStyleBackColor = true;
            this.ewrbExportarCSV.CheckedChanged += new System.EventHandler(this.ewrbExportarCSV_CheckedChanged);
            // 
            // ewrbExportarExcel
            // 
            this.ewrbExportarExcel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbExportarExcel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbExportarExcel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarExcel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarExcel.Location = new System.Drawing.Point(200, 0);
            this.ewrbExportarExcel.Margin = new System.Windows.Forms.Padding(0);
            this.ewrbExportarExcel.Name = "ewrbExportarExcel";
            this.ewrbExportarExcel.Size = new System.Drawing.Size(200, 28);
            this.ewrbExportarExcel.TabIndex = 31;
            this.ewrbExportarExcel.TabStop = true;
            this.ewrbExportarExcel.Text = "Tabla Dinámica";
            this.ewrbExportarExcel.UseVisualStyleBackColor = true;
            this.ewrbExportarExcel.CheckedChanged += new System.EventHandler(this.ewrbExportarExcel_CheckedChanged);
            // 
            // ewrbExportarXml
            // 
            this.ewrbExportarXml._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbExportarXml._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbExportarXml.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarXml.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarXml.Location = new System.Drawing.Point(0, 112);
            this.ewrbExportarXml.Margin = new System.Windows.Forms.Padding(0);
            this.ewrbExportarXml.Name = "ewrbExportarXml";
            this.ewrbExportarXml.Size = new System.Drawing.Size(200, 28);
            this.ewrbExportarXml.TabIndex = 29;
            this.ewrbExportarXml.TabStop = true;
            this.ewrbExportarXml.Text = "XML";
            this.ewrbExportarXml.UseVisualStyleBackColor = true;
            this.ewrbExportarXml.CheckedChanged += new System.EventHandler(this.ewrbExportarXml_CheckedChanged);
            // 
            // ewrbExportarTexto
            // 
            this.ewrbExportarTexto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbExportarTexto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbExportarTexto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarTexto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarTexto.Location = new System.Drawing.Point(0, 84);
            this.ewrbExportarTexto.Margin = new System.Windows.Forms.Padding(0);
            this.ewrbExportarTexto.Name = "ewrbExportarTexto";
            this.ewrbExportarTexto.Size = new System.Drawing.Size(200, 28);
            this.ewrbExportarTexto.TabIndex = 28;
            this.ewrbExportarTexto.TabStop = true;
            this.ewrbExportarTexto.Text = "TEXTO";
            this.ewrbExportarTexto.UseVisualStyleBackColor = true;
            this.ewrbExportarTexto.CheckedChanged += new System.EventHandler(this.ewrbExportarTexto_CheckedChanged);
            // 
            // ewrbExportarPdf
            // 
            this.ewrbExportarPdf._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbExportarPdf._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbExportarPdf.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarPdf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarPdf.Location = new System.Drawing.Point(0, 28);
            this.ewrbExportarPdf.Margin = new System.Windows.Forms.Padding(0);
            this.ewrbExportarPdf.Name = "ewrbExportarPdf";
            this.ewrbExportarPdf.Size = new System.Drawing.Size(200, 28);
            this.ewrbExportarPdf.TabIndex = 27;
            this.ewrbExportarPdf.TabStop = true;
            this.ewrbExportarPdf.Text = "PDF";
            this.ewrbExportarPdf.UseVisualStyleBackColor = true;
            this.ewrbExportarPdf.CheckedChanged += new System.EventHandler(this.ewrbExportarPdf_CheckedChanged);
            // 
            // ewrbExportarHtml
            // 
            this.ewrbExportarHtml._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbExportarHtml._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbExportarHtml.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarHtml.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarHtml.Location = new System.Drawing.Point(0, 56);
            this.ewrbExportarHtml.Margin = new System.Windows.Forms.Padding(0);
            this.ewrbExportarHtml.Name = "ewrbExportarHtml";
            this.ewrbExportarHtml.Size = new System.Drawing.Size(200, 28);
            this.ewrbExportarHtml.TabIndex = 26;
            this.ewrbExportarHtml.TabStop = true;
            this.ewrbExportarHtml.Text = "HTML";
            this.ewrbExportarHtml.UseVisualStyleBackColor = true;
            this.ewrbExportarHtml.CheckedChanged += new System.EventHandler(this.ewrbExportarHtml_CheckedChanged);
            // 
            // ewrbExportarXls
            // 
            this.ewrbExportarXls._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbExportarXls._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbExportarXls.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarXls.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarXls.Location = new System.Drawing.Point(0, 0);
            this.ewrbExportarXls.Margin = new System.Windows.Forms.Padding(0);
            this.ewrbExportarXls.Name = "ewrbExportarXls";
            this.ewrbExportarXls.Size = new System.Drawing.Size(200, 28);
            this.ewrbExportarXls.TabIndex = 25;
            this.ewrbExportarXls.TabStop = true;
            this.ewrbExportarXls.Text = "EXCEL";
            this.ewrbExportarXls.UseVisualStyleBackColor = true;
            this.ewrbExportarXls.CheckedChanged += new System.EventHandler(this.ewrbExportarXls_CheckedChanged);
            // 
            // btExportOptions
            // 
            this.btExportOptions.BackColor = System.Drawing.SystemColors.Control;
            this.btExportOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExportOptions.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btExportOptions.Location = new System.Drawing.Point(0, 75);
            this.btExportOptions.Margin = new System.Windows.Forms.Padding(0);
            this.btExportOptions.Name = "btExportOptions";
            this.btExportOptions.Size = new System.Drawing.Size(75, 75);
            this.btExportOptions.TabIndex = 24;
            this.btExportOptions.Text = "Exportar";
            this.btExportOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btExportOptions.UseVisualStyleBackColor = false;
            this.btExportOptions.Click += new System.EventHandler(this.btExportOptions_Click);
            // 
            // btPrintOptions
            // 
            this.btPrintOptions.BackColor = System.Drawing.SystemColors.Control;
            this.btPrintOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrintOptions.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPrintOptions.Location = new System.Drawing.Point(0, 0);
            this.btPrintOptions.Margin = new System.Windows.Forms.Padding(0);
            this.btPrintOptions.Name = "btPrintOptions";
            this.btPrintOptions.Size = new System.Drawing.Size(75, 75);
            this.btPrintOptions.TabIndex = 25;
            this.btPrintOptions.Text = "Imprimir";
            this.btPrintOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btPrintOptions.UseVisualStyleBackColor = false;
            this.btPrintOptions.Click += new System.EventHandler(this.btPrintOptions_Click);
            // 
            // ewsplitcontainer1
            // 
            this.ewsplitcontainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcontainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.ewsplitcontainer1.Location = new System.Drawing.Point(0, 0);
            this.ewsplitcontainer1.Margin = new System.Windows.Forms.Padding(0);
            this.ewsplitcontainer1.Name = "ewsplitcontainer1";
            // 
            // ewsplitcontainer1.Panel1
            // 
            this.ewsplitcontainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.ewsplitcontainer1.Panel1.Controls.Add(this.ewFlowLayoutPanel);
            this.ewsplitcontainer1.Panel1MinSize = 75;
            // 
            // ewsplitcontainer1.Panel2
            // 
            this.ewsplitcontainer1.Panel2.Controls.Add(this.ewTableLayoutContainer);
            this.ewsplitcontainer1.Size = new System.Drawing.Size(756, 469);
            this.ewsplitcontainer1.SplitterDistance = 75;
            this.ewsplitcontainer1.SplitterWidth = 1;
            this.ewsplitcontainer1.TabIndex = 26;
            // 
            // ewFlowLayoutPanel
            // 
            this.ewFlowLayoutPanel.Controls.Add(this.btPrintOptions);
            this.ewFlowLayoutPanel.Controls.Add(this.btExportOptions);
            this.ewFlowLayoutPanel.Controls.Add(this.btEditOption);
            this.ewFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel.Name = "ewFlowLayoutPanel";
            this.ewFlowLayoutPanel.Size = new System.Drawing.Size(75, 469);
            this.ewFlowLayoutPanel.TabIndex = 0;
            // 
            // btEditOption
            // 
            this.btEditOption.BackColor = System.Drawing.SystemColors.Control;
            this.btEditOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEditOption.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btEditOption.Location = new System.Drawing.Point(0, 150);
            this.btEditOption.Margin = new System.Windows.Forms.Padding(0);
            this.btEditOption.Name = "btEditOption";
            this.btEditOption.Size = new System.Drawing.Size(75, 75);
            this.btEditOption.TabIndex = 26;
            this.btEditOption.Text = "Editar";
            this.btEditOption.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btEditOption.UseVisualStyleBackColor = false;
            this.btEditOption.Click += new System.EventHandler(this.btEditOption_Click);
            // 
            // ewTableLayoutContainer
            // 
            this.ewTableLayoutContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTableLayoutContainer.ColumnCount = 2;
            this.ewTableLayoutContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewTableLayoutContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewTableLayoutContainer.Controls.Add(this.ewTableContent, 0, 0);
            this.ewTableLayoutContainer.Controls.Add(this.ewPanelBorder, 1, 0);
            this.ewTableLayoutContainer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutContainer.Location = new System.Drawing.Point(0, 0);
            this.ewTableLayoutContainer.Name = "ewTableLayoutContainer";
            this.ewTableLayoutContainer.RowCount = 1;
            this.ewTableLayoutContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutContainer.Size = new System.Drawing.Size(689, 472);
            this.ewTableLayoutContainer.TabIndex = 26;
            // 
            // ewTableContent
            // 
            this.ewTableContent.ColumnCount = 1;
            this.ewTableContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewTableContent.Controls.Add(this.ewPanelFichero, 0, 1);
            this.ewTableContent.Controls.Add(this.ewPanelImpr, 0, 3);
            this.ewTableContent.Controls.Add(this.ewPanelEditar, 0, 2);
            this.ewTableContent.Controls.Add(this.ewpanel1, 0, 0);
            this.ewTableContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTableContent.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableContent.Location = new System.Drawing.Point(0, 0);
            this.ewTableContent.Margin = new System.Windows.Forms.Padding(0);
            this.ewTableContent.Name = "ewTableContent";
            this.ewTableContent.RowCount = 4;
            this.ewTableContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewTableContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableContent.Size = new System.Drawing.Size(410, 472);
            this.ewTableContent.TabIndex = 25;
            // 
            // ewPanelEditar
            // 
            this.ewPanelEditar.Controls.Add(this.ewlabel3);
            this.ewPanelEditar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelEditar.Location = new System.Drawing.Point(3, 271);
            this.ewPanelEditar.Name = "ewPanelEditar";
            this.ewPanelEditar.Size = new System.Drawing.Size(404, 25);
            this.ewPanelEditar.TabIndex = 24;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel3.Location = new System.Drawing.Point(9, 9);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(289, 16);
            this.ewlabel3.TabIndex = 28;
            this.ewlabel3.Text = "Abrir Sage Reports Designer para editar el report";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewLabelTitulo);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(404, 44);
            this.ewpanel1.TabIndex = 26;
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.AutoSize = true;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.ewLabelTitulo.Location = new System.Drawing.Point(9, 9);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(59, 21);
            this.ewLabelTitulo.TabIndex = 25;
            this.ewLabelTitulo.Text = "Título";
            // 
            // ewPanelBorder
            // 
            this.ewPanelBorder.Controls.Add(this.ewpanel3);
            this.ewPanelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorder.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorder.Location = new System.Drawing.Point(410, 0);
            this.ewPanelBorder.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorder.Name = "ewPanelBorder";
            this.ewPanelBorder.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.ewPanelBorder.Size = new System.Drawing.Size(424, 472);
            this.ewPanelBorder.TabIndex = 26;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewTableLayoutAdicional);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(2, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(422, 472);
            this.ewpanel3.TabIndex = 27;
            // 
            // ewTableLayoutAdicional
            // 
            this.ewTableLayoutAdicional.ColumnCount = 1;
            this.ewTableLayoutAdicional.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutAdicional.Controls.Add(this.ewpanel4, 0, 0);
            this.ewTableLayoutAdicional.Controls.Add(this.ewPanelUserControlAdicional, 0, 1);
            this.ewTableLayoutAdicional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTableLayoutAdicional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutAdicional.Location = new System.Drawing.Point(0, 0);
            this.ewTableLayoutAdicional.Name = "ewTableLayoutAdicional";
            this.ewTableLayoutAdicional.RowCount = 2;
            this.ewTableLayoutAdicional.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewTableLayoutAdicional.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutAdicional.Size = new System.Drawing.Size(422, 472);
            this.ewTableLayoutAdicional.TabIndex = 28;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewLabelTituloAdicional);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(3, 3);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(416, 44);
            this.ewpanel4.TabIndex = 28;
            // 
            // ewLabelTituloAdicional
            // 
            this.ewLabelTituloAdicional._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTituloAdicional.AutoSize = true;
            this.ewLabelTituloAdicional.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.ewLabelTituloAdicional.Location = new System.Drawing.Point(9, 9);
            this.ewLabelTituloAdicional.Name = "ewLabelTituloAdicional";
            this.ewLabelTituloAdicional.Size = new System.Drawing.Size(59, 21);
            this.ewLabelTituloAdicional.TabIndex = 25;
            this.ewLabelTituloAdicional.Text = "Título";
            // 
            // ewPanelUserControlAdicional
            // 
            this.ewPanelUserControlAdicional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelUserControlAdicional.Location = new System.Drawing.Point(3, 53);
            this.ewPanelUserControlAdicional.Name = "ewPanelUserControlAdicional";
            this.ewPanelUserControlAdicional.Size = new System.Drawing.Size(94, 71);
            this.ewPanelUserControlAdicional.TabIndex = 25;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewrbExportarXls);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewrbExportarPdf);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewrbExportarHtml);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewrbExportarTexto);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewrbExportarXml);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewrbExportarCSV);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewrbExportarExcel);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(12, 38);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(205, 178);
            this.ewFlowLayoutPanel1.TabIndex = 32;
            // 
            // frmReportAction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 469);
            this.Controls.Add(this.ewsplitcontainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmReportAction";
            this.Text = "Imprimir / Exportar";
            this.Load += new System.EventHandler(this.frmReportAction_Load);
            this.Controls.SetChildIndex(this.ewsplitcontainer1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelImpr.ResumeLayout(false);
            this.ewPanelImpr.PerformLayout();
            this.ewPanelFichero.ResumeLayout(false);
            this.ewPanelFichero.PerformLayout();
            this.ewsplitcontainer1.Panel1.ResumeLayout(false);
            this.ewsplitcontainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).EndInit();
            this.ewsplitcontainer1.ResumeLayout(false);
            this.ewFlowLayoutPanel.ResumeLayout(false);
            this.ewTableLayoutContainer.ResumeLayout(false);
            this.ewTableContent.ResumeLayout(false);
            this.ewPanelEditar.ResumeLayout(false);
            this.ewPanelEditar.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelBorder.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewTableLayoutAdicional.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region enumerations
        /// <summary>
        /// Enumeración de acción disponible
        /// </summary>
        private enum Accion
        {
            ///1 Impresión / Vista preliminar
            Impresion = 1,
            ///2 Exportación
            Exportacion = 2,
            ///3 Edición del informe
            Edicion = 3,
            ///4 Adicional
            Adicional = 4
        }
        #endregion
    }
}
