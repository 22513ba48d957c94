/*
 * Provides a collapsible options panel that sits beside a report listing and gathers its print,
 * export, save-expressions, filter, refresh and communications options. The host sets the report
 * description through properties: module, report file, title, result DataTable and filter
 * dictionary. Setting the module or report file re-resolves the report path at once through
 * _RefreshReportPath. OnCreateControl gives the buttons and export radios their images, tooltips
 * and styles, then _AplicarEstilos copies colours from a FormListado. OnLoad runs later: it fixes
 * the expanded and collapsed widths and pushes the visibility flags into the child controls, so
 * flags set after load do not reach those controls. Parameterless delegates and events let the
 * host react to clicks and to the panel opening or closing.
 */
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.@global.DependencyInjection;
using static brinoria.reports.Report;
using TipoReport = brinoria.reports.Report.TipoReport;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using brinoria.ewbase.Clases;
using brinoria.formul.Clases;
using brinoria.nortatro;

namespace brinoria.formul.UserControls
{
    public partial class ImprimirExportar : UserControl
    {
        #region Inicializar
        #region Propiedades

        #region Públicas

        /// <summary>
        /// Designer-visible title, stored exactly as given (no trimming or null check), unlike the
        /// export file name below.
        /// </summary>
        [Bindable(false), Category("Varios"), Browsable(true), DefaultValueAttribute(""), Localizable(false), Description("Título del report")]
        public string _ReportTitle
        {
            get
            {
                return _cReportTitle;
            }
            set
            {
                _cReportTitle = value;
            }
        }
        string _cReportTitle = string.Empty;

        /// <summary>
        /// Cache for the lazily built dialog below; stays null until _FileDialog365 is first read.
        /// </summary>
        private IFileDialog365 _oFileDialog365 = null;

        /// <summary>
        /// On first read, asks the IO365Factory from the DependencyInjector singleton for a new
        /// dialog and caches it. Every later read returns that same instance, so dialog state
        /// carries over between uses.
        /// </summary>
        private IFileDialog365 _FileDialog365
        {
            get
            {
                if (_oFileDialog365 == null)
                {
                    IO365Factory loFactory = DependencyInjector.Instance.Retrieve<IO365Factory>();
                    _oFileDialog365 = loFactory._NewFileDialog();
                }
                return _oFileDialog365;
            }
        }

        /// <summary>
        /// Write-only from outside because the getter is private. The value is trimmed before
        /// storing, so callers must pass a non-null string; for example "  ventas.xlsx " is kept as
        /// "ventas.xlsx".
        /// </summary>
        public string _NombreFicheroExportar
        {
            private get
            {
                return _cNombreFicheroExportar;
            }
            set
            {
                _cNombreFicheroExportar = value.Trim();
            }
        }
        string _cNombreFicheroExportar = string.Empty;

        [Browsable(false)]
        public ManagerColumns _ManagerColumns
        {
            get
            {
                return _oManagerColumns;
            }
            set
            {
                _oManagerColumns = value;
            }
        }
        private ManagerColumns _oManagerColumns;

        /// <summary>
        /// Has no backing field: it reads and writes the ewCkIncluirCab checkbox directly, so the
        /// value lives in the UI and the user can change it.
        /// </summary>
        [Browsable(false)]
        public bool _HeadersFilters
        {
            get
            {
                return ewCkIncluirCab.Checked;
            }
            set
            {
                ewCkIncluirCab.Checked = value;
            }
        }

        /// <summary>
        /// Atributo con la información del listado para poder tratarlo
        /// </summary>
        private InformacionListado _oInformacionListado;

        /// <summary>
        /// Written only by the _Tipo setter, which keeps it in step with _iTipo.
        /// </summary>
        [Browsable(false)]
        private ReportAction _oAction;

        [Browsable(false)]
        private bool _lWorksWithDivisa;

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

        /// <summary>
        /// Re-resolves the report path only when the module actually changes, so assigning the same
        /// module again does not reload anything.
        /// </summary>
        public string _Modulo
        {
            get
            {
                return _cModulo;
            }
            set
            {
                if (_cModulo != value)
                {
                    _cModulo = value;
                    _RefreshReportPath();
                }
            }
        }
        string _cModulo = string.Empty;

        public string _ReportLink
        {
            get
            {
                return _cReportLink;
            }
            set
            {
                _cReportLink = value;
            }
        }
        string _cReportLink = string.Empty;

        [Bindable(false), Category("Varios"), Browsable(true), DefaultValueAttribute(""), Localizable(false), Description("Fichero del report")]
        public string _ReportFile
        {
            get
            {
                return _cReportFile;
            }
            // Unlike _Modulo, this setter always calls _RefreshReportPath, even when the same file
            // name is assigned again.
            set
            {
                _cReportFile = value;
                _RefreshReportPath();
            }
        }
        string _cReportFile = string.Empty;

        [Browsable(true)]
        public string _ReportFileUserConfig
        {
            get
            {
                return _cReportFileUserConfig;
            }
            set
            {
                _cReportFileUserConfig = value;
            }
        }
        string _cReportFileUserConfig = string.Empty;

        [Bindable(false), Category("Varios"), Browsable(true), DefaultValueAttribute(typeof(DataTable)), Localizable(false), Description("DataTable con los datos del report")]
        public DataTable _ReportResults
        {
            get
            {
                return _oReportResults;
            }
            set
            {
                _oReportResults = value;
            }
        }

        /// <summary>
        /// Starts as an empty table rather than null. The setter accepts any value, including null.
        /// </summary>
        DataTable _oReportResults = new DataTable();

        [Bindable(false), Category("Varios"), Browsable(true), DefaultValueAttribute(typeof(Dictionary<string, object>)), Localizable(false), Description("Diccionario con los filtros del report")]
        public virtual Dictionary<string, object> _ReportFilters
        {
            get
            {
                return _oFiltrosReport;
            }
            set
            {
                _oFiltrosReport = value;
            }
        }
        /// <summary>
        /// Starts as an empty dictionary. The property is virtual, so a subclass may supply its own
        /// filters.
        /// </summary>
        Dictionary<string, object> _oFiltrosReport = new Dictionary<string, object>();


        /// <summary>
        /// The initial 15 is stored without going through the _Tipo setter. Until _Tipo is
        /// assigned, _oAction keeps the enum's zero value instead of matching 15.
        /// </summary>
        [Bindable(false), DefaultValueAttribute(15), Browsable(false)]
        private short _iTipo = 15;

        [Browsable(false)]
        public short _Tipo
        {
            get
            {
                return _iTipo;
            }
            set
            {
                // The short is turned into its decimal text and parsed as a ReportAction. A
                // numeric string yields that numeric enum value, whether or not a member with that
                // name exists. Parsing runs before _iTipo is stored, so if it throws, both fields
                // keep their old values.
                _oAction = (ReportAction)Enum.Parse(typeof(ReportAction), Convert.ToString(value));
                _iTipo = value;
            }
        }

        /// <summary>
        /// A value of 0 or less is replaced in OnLoad: the expanded width becomes the control's
        /// Width, and the collapsed width becomes ewFlowLayoutLateral's width plus 10. For example,
        /// a 40 px lateral strip gives a 50 px collapsed width.
        /// </summary>
        [Browsable(false)]
        public int _PanelDesplegadoWidth = 390;
        [Browsable(false)]
        public int _PanelPlegadoWidth = 0;

        /// <summary>
        /// Created and disposed of by the _FilterDatosVisible setter, and null whenever the
        /// save-expressions option is off.
        /// </summary>
        public PanelGuardarExpresiones _PanelGuardarExpresiones = null;
        public PanelComunicados _PanelComunicados = null;

        #region ImprimirEvents
        [Category("Varios"), Browsable(true), Localizable(false), Description("Evento before click en el icono Imprimir")]
        public event _Click_Imprimir_Option_Before _Click_Imprimir_Before;
        #endregion

        #region ExportarEvents
        /// <summary>
        /// Evento before click en el icono Exportar
        /// </summary>
        [Category("Varios"), Browsable(true), Localizable(false), Description("Evento before click en el icono Exportar")]
        public event _Click_Exportar_Option_Before _Click_Exportar_Before;

        #endregion

        #region ExportarEvents
        /// <summary>
        /// Evento para ejecutar despues de abrir o cerra el panel
        /// </summary>
        [Category("Varios"), Browsable(true), Localizable(false), Description("Delegado Evento para ejecutar despues de abrir o cerra el panel")]
        public event _OnShowHidePanel _OnShowHide;
        #endregion

        #region FilterEvents

        /// <summary>
        /// Evento click en el icono refrescar
        /// </summary>
        [Category("Varios"), Browsable(true), Localizable(false), Description("Evento click en el icono refrescar")]
        public event _Click_Filter_Option _Click_Filter;

        #endregion

        #region RefrescarEvents
        /// <summary>
        /// Evento click en el icono refrescar
        /// </summary>
        [Category("Varios"), Browsable(true), Localizable(false), Description("Evento click en el icono refrescar")]
        public event Click_Refresh _Click_Refresh;
        #endregion

        #region ImprimirVarios

        /// <summary>
        /// Read only in OnLoad to show or hide the page-range panel; changing it after load has no
        /// visible effect.
        /// </summary>
        private bool _oVerImprimirPaginaAPagina = true;

        public bool VerImportes0
        {
            get; set;
        }

        [Bindable(false), Category("Varios"), Browsable(true), DefaultValue(true), Localizable(false), Description("En el panel de \"Imprimir\", mostrar u ocultar la opción \"Páginas a imprimir\"")]
        public bool _VerImprimirPaginaAPagina
        {
            get
            {
                return _oVerImprimirPaginaAPagina;
            }
            set
            {
                _oVerImprimirPaginaAPagina = value;
            }
        }

        /// <summary>
        /// Read only in OnLoad, where it shows or hides the print-date panel; the next property
        /// does the same for the first-page-number panel.
        /// </summary>
        public bool _Imprimir_CambiarFecha { get; set; }

        public bool _Imprimir_CambiarNumPagina { get; set; }
        #endregion

        #region Filtrar
        /// <summary>
        /// Read in OnLoad, where it drives three controls at once: the filter button, the footer
        /// panel and the edit button.
        /// </summary>
        private bool _oFilterVisible = true;

        [Bindable(false), Category("Varios"), Browsable(true), DefaultValueAttribute(true), Localizable(false), Description("Boton de filtros visible")]
        public bool _FilterOptionVisible
        {
            get
            {
                return _oFilterVisible;
            }
            set
            {
                _oFilterVisible = value;
            }
        }

        /// <summary>
        /// Forwards straight to btRefrescar.Visible. As with any WinForms control, reading it
        /// returns the effective visibility, so it reads false while this control or a parent is
        /// hidden, even after true was set.
        /// </summary>
        [Bindable(false), Category("Varios"), Browsable(true), DefaultValueAttribute(false), Localizable(false), Description("Boton de refresco visible")]
        public bool _RefreshButtonVisible
        {
            get
            {
                return btRefrescar.Visible;
            }
            set
            {
                btRefrescar.Visible = value;
            }
        }

        /// <summary>
        /// Write-only. Refresh forces an immediate repaint so the new image shows without waiting
        /// for the next paint cycle.
        /// </summary>
        [Browsable(false)]
        public Image _RefreshImage
        {
            set
            {
                btRefrescar.Image = value;
                btRefrescar.Refresh();
            }
        }
        #endregion

        #region Datos

        private bool _oDatosVisible;

        [Bindable(false), Category("Varios"), Browsable(true), DefaultValueAttribute(false), Localizable(false), Description("Boton de datos visible")]
        public bool _FilterDatosVisible
        {
            get
            {
                return _oDatosVisible;
            }
            set
            {
                // Acts only on a real change, so setting true twice creates a single
                // save-expressions panel, not two.
                if (_oDatosVisible != value)
                {
                    _oDatosVisible = value;
                    btDatosOptions.Visible = value;
                    if (_oDatosVisible)
                    {
                        // A new panel is built each time the option turns on. It fills
                        // ewpanelDatos, and its _Parent points back here so it can reach this
                        // control.
                        _PanelGuardarExpresiones = new PanelGuardarExpresiones();
                        _PanelGuardarExpresiones.Dock = DockStyle.Fill;
                        _PanelGuardarExpresiones.AutoScaleMode = AutoScaleMode.None;
                        _PanelGuardarExpresiones._Parent = this;
                        ewpanelDatos.Controls.Add(_PanelGuardarExpresiones);
                    }
                    else
                    {
                        // Removal happens only when a panel exists and ewpanelDatos holds at least
                        // one control; otherwise the field is left untouched.
                        if (_PanelGuardarExpresiones != null && ewpanelDatos.Controls.Count > 0)
                        {
                            ewpanelDatos.Controls.Remove(_PanelGuardarExpresiones);
                            _PanelGuardarExpresiones = null;
                        }
                    }
                    // Runs for both directions of the change, so the panel layout is recalculated
                    // after the save button or panel is added or removed.
                    hideImportarPanel(false);
                }
            }
        }
        #endregion

        #region Información

        public TipoReport _TipoReport
        {
            get
            {
                return _loTipo;
            }
            set
            {
                _loTipo = value;
            }
        }
        private TipoReport _loTipo;
        private object _ParentForm;

        [Browsable(false)]
        public IListados _Listado
        {
            get
            {
                return _oListado;
            }
            // Assigning null only stores it. A non-null listado also refreshes the communications
            // view and recalculates the panel layout.
            set
            {
                _oListado = value;
                if (_oListado != null)
                {
                    _RefreshComunicados();
                    hideImportarPanel(false);
                }
            }
        }
        private IListados _oListado;
        private bool _bIsOpen;
        private bool _bIsSuspend;

        #endregion

        #endregion

        #endregion

        #region Controles
        private IContainer components;
        private ewbutton btFiltrarOptions;
        private ewbutton btPrintOptions;
        private ewbutton btExportOptions;
        private SaveFileDialog saveFileDialog1;
        private ewpanel ewpanelTop;
        private ewbutton btClose;
        private ewlabel ewImprimirTitle;
        private ewbutton ewbtEditar;
        private ewbutton ewbtImprimir;
        private ewbutton ewbtPrevisualizar;
        private ewpanel ewpanel8;
        private ewcheckbox ewcbImprimirMismasCondiciones;
        private ewpanel ewpanelTLPINCopias;
        private ewnumericupdown ewnudImprimirCopies;
        private ewlabel ewlabelNCopias;
        private ewpanel ewpanelTLPIPaginasAImprimir;
        private ewlabel ewlabelGuion;
        private ewnumericupdown ewnudImprimirMax;
        private ewnumericupdown ewnudImprimirMin;
        private ewlabel ewlabelPaginasAImprimir;
        private ewpanel ewpanelTLPIPrinters;
        private ewpanel ewpanelExportar;
        private ewtablelayoutpanel ewtablelayoutpanelExportar;
        private ewpanel ewpanel18;
        private ewbutton ewbtExportar;
        private ewcheckbox ewcbExportarFormatoVisual;
        private ewpanel ewpanel17;
        private ewpanel ewpanel15;
        private ewpanel ewpanel14;
        private ewpanel ewpanel12;
        private ewbutton buttonFolder;
        private ewtextbox ewtbFileToSave;
        private ewpanel ewpanel13;
        private ewpanel ewcbBuscar;
        private ewradiobutton ewrbExportarExcel;
        private ewcheckbox ewcbExportarAbrir;
        private ewradiobutton ewrbExportarXml;
        private ewradiobutton ewrbExportarHtml;
        private ewradiobutton ewrbExportarTexto;
        private ewradiobutton ewrbExportarPdf;
        private ewradiobutton ewrbExportarXls;
        private ewradiobutton ewrbExportarWord;
        private ewcheckbox ewcbExportarEnviarEmail;
        private ewFlowLayoutPanel ewFlowBotones;
        private ewpanel ewPanelPie;
        private ewbutton ewbtOpenPath;
        private ewtextbox ewtbReportFile;
        private ewlabel ewlabel1;
        private ewpanel ewpanelSeparador;
        private ewbutton btDatosOptions;
        private ewpanel ewpanelDatos;
        private ewpanel ewpanelFechaImpresion;
        private ewdate ewdateFechaImpresion;
        private ewlabel ewlabelFechaImpresion;
        private ToolTip toolTip1;
        private ewpanel ewpanelPrimerNum;
        private ewnumericupdown ewnudPrimerNum;
        private ewlabel ewlabel2;
        private ewradiobutton ewrbExportarCSV;
        private ewlabel ewLabelInfo;
        private ewtablelayoutpanel ewtablelayoutpanel2;
        private ewFlowLayoutPanel ewFlowLayoutLateral;
        private ewtablelayoutpanel ewTableLayoutTodo;
        private ewtabcontrolNoBorder ewtabcontrol1;
        private TabPage tbImprimir;
        private ewFlowLayoutPanel ewFlowLayoutPanel2;
        private TabPage tbExportar;
        private TabPage tbGuardar;
        private ewpanel ewpanel1;
        private ewpanel ewpanel2;
        private ewbutton btCabecera;
        private ewpanel ewPanelInfo;
        private ewpanel PanelPrincipal;
        private ewpanel ewpanel3;
        private ewbutton btRefrescar;
        private PrinterSelector printerSelector1;
        private ewcheckbox ewCkIncluirCab;
        private ewbutton btComunicados;
        private TabPage tbComunicados;
        #endregion

        /// <summary>
        /// Builds the designer controls declared above; the setters that forward to child controls
        /// (such as _HeadersFilters and _RefreshButtonVisible) depend on them existing.
        /// </summary>
        public ImprimirExportar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Método para ajustar datos del RollOver
        /// </summary>
        protected override void OnCreateControl()
        {
            // Base creation runs first, then buttons, export radios and styles are configured in
            // that order. _AplicarEstilos runs last so its font colours override anything set
            // earlier.
            base.OnCreateControl();
            _ConfigButton(btPrintOptions, Resources.doc_print, false, Accion.Imprimir);
            _ConfigButton(btDatosOptions, Resources.save, false, Accion.Guardar);
            _ConfigButton(btExportOptions, Resources.export, false, Accion.Exportar);
            // Alpha 0 makes the border colour fully transparent for the filter and refresh
            // buttons; the main action buttons further down use opaque grey (255,128,128,128).
            _ConfigButton(btFiltrarOptions, Resources.filter, Color.FromArgb(0, 255, 255, 255), false, Accion.Filtrar);
            _ConfigButton(btRefrescar, Resources.refresh, Color.FromArgb(0, 255, 255, 255), false, Accion.Refrescar);
            _ConfigButton(btComunicados, Resources.doc_lectura_automatica, false, Accion.Comunicados);
            _ConfigButton(btClose, Resources.close, false, Accion.Ninguna);

            _ConfigButton(buttonFolder, Resources.open_folder_review_16, false, Accion.Ninguna);
            _ConfigButton(ewbtOpenPath, Resources.open_folder_review_16, false, Accion.Ninguna);

            _SetExportRadio(ewrbExportarExcel, Resources.exportr_xls_36);
            _SetExportRadio(ewrbExportarHtml, Resources.exportr_html_36);
            _SetExportRadio(ewrbExportarPdf, Resources.exportr_pdf_36);
            _SetExportRadio(ewrbExportarWord, Resources.exportr_doc_36);
            _SetExportRadio(ewrbExportarTexto, Resources.exportr_txt_36);
            _SetExportRadio(ewrbExportarXml, Resources.exportr_xml_36);
            _SetExportRadio(ewrbExportarXls, Resources.exportr_excel_36);
            _SetExportRadio(ewrbExportarCSV, Resources.exportr_csv_36);
            // The XLS radio is still styled, here and in _AplicarEstilos, but is hidden right
            // after its image is set.
            ewrbExportarXls.Visible = false;

            //Boton principal
            _ConfigButton(ewbtPrevisualizar, Resources.zoom, Color.FromArgb(255, 128, 128, 128), true, Accion.Ninguna);
            _ConfigButton(ewbtImprimir, Resources.doc_print_16, Color.FromArgb(255, 128, 128, 128), true, Accion.Ninguna);
            _ConfigButton(ewbtExportar, Resources.export_16, Color.FromArgb(255, 128, 128, 128), true, Accion.Ninguna);
            _ConfigButton(ewbtEditar, Resources.mant_edit_16, Color.FromArgb(255, 128, 128, 128), true, Accion.Ninguna);

            _AplicarEstilos();
        }
        /// <summary>
        /// Método para ajustar datos del RollOver
        /// </summary>
        private void _ConfigButton(ewbutton toBt, Image toImage, bool tbAplicarEstilos, Accion toOpcion = Accion.Ninguna)
        {
            // The flat style with zero border size leaves only the image visible. _AplicarEstilos
            // on the button decides whether the shared style engine may restyle it.
            toBt.Image = toImage;
            toBt.FlatAppearance.BorderSize = 0;
            toBt.FlatStyle = FlatStyle.Flat;
            toBt._PropiedadesDeEstilos._AplicarEstilos = tbAplicarEstilos;

            // Only option buttons get a Tag and tooltip. Accion.Ninguna leaves both as they were,
            // so the close and folder buttons carry no Accion tag.
            if (toOpcion != Accion.Ninguna)
            {
                toBt.Tag = toOpcion;
                toolTip1.SetToolTip(toBt, toOpcion.__GetDescription());
            }
        }

        private void _ConfigButton(ewbutton toBt, Image toImage, Color toColor, bool tbAplicarEstilos, Accion toOpcion = Accion.Ninguna)
        {
            _ConfigButton(toBt, toImage, tbAplicarEstilos, toOpcion);
            // The plain overload does all the shared setup first; only the border colour is added
            // here.
            toBt.FlatAppearance.BorderColor = toColor;
        }

        /// <summary>
        /// Método para ajustar datos del RollOver
        /// </summary>
        private void _SetExportRadio(ewradiobutton toObject, Image toImage)
        {
            // A leading space separates the text from the image, so "PDF" becomes " PDF". This
            // relies on running once per radio, which OnCreateControl ensures.
            toObject.Text = string.Format(" {0}", toObject.Text);
            toObject.Image = toImage;
            toObject.ImageAlign = ContentAlignment.MiddleLeft;
            toObject.TextImageRelation = TextImageRelation.ImageBeforeText;
            // AutoSize is turned off and a fixed 150×32 size is set, so all export options line up
            // in the same grid whatever their text length.
            toObject.AutoSize = false;
            toObject.Size = new Size(150, 32);
            toObject.TextAlign = ContentAlignment.MiddleLeft;
        }

        private void _AplicarEstilos()
        {
            // A FormListado is created only to read its styling settings and colours.
            FormListado loFrmLis = new FormListado();
            // The list is dynamic because labels, checkboxes and radios are different types that
            // share the _PropiedadesDeEstilos and ForeColor members. Those members are bound at
            // run time, so a control added here without them throws a RuntimeBinderException.
            List<dynamic> loControlesAEstilar = new List<dynamic>
            {
                ewImprimirTitle,
                ewlabelPaginasAImprimir,
                ewlabelNCopias,
                ewcbImprimirMismasCondiciones,

                ewrbExportarExcel,
                ewrbExportarWord,
                ewrbExportarHtml,
                ewrbExportarPdf,
                ewrbExportarTexto,
                ewrbExportarXml,
                ewrbExportarXls,
                ewrbExportarCSV,
                ewcbExportarAbrir,
                ewcbExportarEnviarEmail,
                ewcbExportarFormatoVisual
            };

            if (loFrmLis._AplicarEstilosListado)
            {
                // Both branches assign _ColorFondoListadosOpciones, so the field always holds a
                // real colour once OnCreateControl has run.
                _ColorFondoListadosOpciones = loFrmLis._ColorFondoListadosOpciones;

                #region Estilar todos los campos


                loControlesAEstilar.ForEach(f =>
                {
                    f._PropiedadesDeEstilos._AplicarEstilos = true;
                    f.ForeColor = loFrmLis._ColorFuenteOpcionesListados;
                    f._PropiedadesDeEstilos._ColorFuente = loFrmLis._ColorFuenteOpcionesListados;
                });
                #endregion


                btPrintOptions.ForeColor = loFrmLis._ColorFuenteOpcionesListados;
                btExportOptions.ForeColor = loFrmLis._ColorFuenteOpcionesListados;
                btFiltrarOptions.ForeColor = loFrmLis._ColorFuenteOpcionesListados;
                btCabecera.ForeColor = loFrmLis._ColorFuenteOpcionesListados;
                btDatosOptions.ForeColor = loFrmLis._ColorFuenteOpcionesListados;

                // Built-in tab styling is switched off and every tab page copies PanelPrincipal's
                // background, so the tabs blend into the main panel instead of showing their own
                // colour.
                ewtabcontrol1._AplicarEstilos = false;

                tbImprimir.BackColor = PanelPrincipal.BackColor;
                tbExportar.BackColor = PanelPrincipal.BackColor;
                tbGuardar.BackColor = PanelPrincipal.BackColor;
                tbComunicados.BackColor = PanelPrincipal.BackColor;
            }
            else
            {
                _ColorFondoListadosOpciones = PanelPrincipal.BackColor;
            }
        }

        /// <summary>
        /// Public field that is set only by _AplicarEstilos. Before OnCreateControl it holds
        /// default(Color), which is Color.Empty.
        /// </summary>
        public Color _ColorFondoListadosOpciones;

        /// <summary>
        /// Método para ajustar datos del botón
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Requires Parent to be set when the control loads. FindForm walks up to the
            // containing form, and the result is stored as a plain object.
            _ParentForm = this.Parent.FindForm();//Obtiene el formulario de la pantalla donde se abre el panel

            if (_PanelDesplegadoWidth <= 0)
            {
                _PanelDesplegadoWidth = Width;
            }
            if (_PanelPlegadoWidth <= 0)
            {
                _PanelPlegadoWidth = ewFlowLayoutLateral.Width + 10;
            }
            // Pushes the flags gathered before load into the child controls. This is the only
            // place where the filter, page-range, print-date and first-page flags reach the UI.
            btDatosOptions.Visible = _FilterDatosVisible;
            btFiltrarOptions.Visible = _FilterOptionVisible;
            ewPanelPie.Visible = _FilterOptionVisible;
            ewbtEditar.Visible = _FilterOptionVisible;
            ewpanelTLPIPaginasAImprimir.Visible = _VerImprimirPaginaAPagina;
            ewpanelFechaImpresion.Visible = _Imprimir_CambiarFecha;
            ewpanelPrimerNum.Visible = _Imprimir_CambiarNumPagina;

            //Con esto conseguimos que el panel inferior ocupe el ancho mínimo
            hideImportarPanel(true);

            // Makes each folder button square with a side one pixel taller than its text box, and
            // aligns their tops. For example, a 23 px text box gives a 24×24 button.
            buttonFolder.Height = buttonFolder.Width = ewtbFileToSave.Height + 1;
            buttonFolder.Top = ewtbFileToSave.Top;
            ewbtOpenPath.Height = ewbtOpenPath.Width = ewtbReportFile.Height + 1;
            ewbtOpenPath.Top = ewtbReportFile.Top;



            // The communications button is hidden only when no listado has been assigned by load
            // time.
            if (_Listado == null)
                btComunicados.Visible = false;

        }

        public void _RefreshReportPath()
        {

            // A fresh ReportTPV is passed by ref to _LoadReport, which fills it or may replace it.
            // The path is shown only when loading returns true; on failure the text box keeps its
            // previous value.
            ReportTPV loReport = new ReportTPV();
            if (_LoadReport(ref loReport))
            {
                ewtbReportFile.Text = loReport._Path._PathFile;

                // User configuration is loaded only when the resolved report file differs from the
                // stored name. For example, with _ReportFile "A.rpt" resolving to "B.rpt", the
                // configuration for "B.rpt" is loaded; if it resolves to "A.rpt" again, nothing is
                // loaded.
                if (_cReportFile != loReport._Path._ReportFile)
                {
                    _LoadUserConfiguration(loReport._Path._ReportFile);
                }
            }
        }

        #endregion
        #region Eventos

        #region Imprimir

        #endregion

        #region Exportar


        #endregion

        #region onShowHide
        /// <summary>
        /// Parameterless delegate: handlers get no sender or state and must read this control's
        /// properties themselves. The filter and refresh delegates below work the same way.
        /// </summary>
        public delegate void _OnShowHidePanel();

        #endregion


        #region Filter

        public delegate void _Click_Filter_Option();

        #endregion

        #region Refresh

        public delegate void Click_Refresh();

        #endregion

        #endregion
    }
}
