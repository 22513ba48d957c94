/*
 * A record browser dialog that shows a table's rows in a grid, with a side filter panel, per-table
 * saved queries and optional extension panels below the grid. Public properties such as _Tabla,
 * _Campos, _Condicion and _ConsultaPersonalizada configure what is listed. Setting _Tabla at once
 * runs _ExtensionesBrowser, which loads the per-user BROWSEREXTPOS row (extension visibility and
 * form size) and instantiates extension controls. Browser_Load then sets images and paths and
 * applies the table's default saved query. Two timers debounce work: one re-runs Filtrar 350 ms
 * after it is started, the other saves the tab window size 500 ms after the last resize. Focusing
 * a grid inside an extension swaps that grid's DataTable into the main browser, and focusing the
 * main grid swaps the saved originals back.
 */
using log4net;
using Microsoft.OData.Edm;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul.Classes;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using CallaBex.ERP.SignXAdES;
using CallaBex.S50.Update;
using CallaBex.S50.WebView2;
using CallaBex.S50.Addons;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace brinoria.formul.Forms
{
    [ExcludeFromCodeCoverage]
    public partial class Browser : FormDialog, IBrowserAddons
    {
        bool _bCarregant = false;
        private Dictionary<string, string> _loListColumnasFiltroName = null;

        private UserControls.FrameFilter _oFramefiltrecapSelected;

        /// <summary>
        /// Backing field for _Tabla; the raw value may carry an alias after a space, which the
        /// readers of it cut off.
        /// </summary>
        string _cTabla;
        public string _Tabla
        {
            get { return _cTabla; }
            // Assigning the table immediately loads sizes and extensions, so _TipoDocumento,
            // _Pantalla, NombreMantenimiento, _GuardarBrowserExtPos_Alternativo, _Documento and
            // _Clave must already be set, because _ExtensionesBrowser reads them now and not
            // later.
            set { _cTabla = value; _ExtensionesBrowser(); }
        }

        string _cGroupBy = "";
        public string _GroupBy
        {
            get { return _cGroupBy; }
            set { _cGroupBy = value; }
        }

        string _cOrderBy;
        public string _OrderBy
        {
            get { return _cOrderBy; }
            set { _cOrderBy = value; }
        }

        string _cCampo_Predet;
        public string _Campo_Predet
        {
            get { return _cCampo_Predet; }
            set { _cCampo_Predet = value; }
        }

        string _cCampos;
        public string _Campos
        {
            get { return _cCampos; }
            set { _cCampos = value; }
        }

        string _cCampos_No_Visibles = "";
        [DefaultValue("")]
        public string _Campos_No_Visibles
        {
            get { return _cCampos_No_Visibles; }
            // A null assignment is stored as an empty string, so readers never see null here.
            set { if (value == null) { _cCampos_No_Visibles = ""; return; }; _cCampos_No_Visibles = value; }
        }

        string _cTitulos_Campos;
        public string _Titulos_Campos
        {
            get { return _cTitulos_Campos; }
            set { _cTitulos_Campos = value;

                // Only the first non-blank titles are remembered in original_Titulos_Campos; later
                // assignments, including the blank and rebuilt titles written while an extension
                // grid is shown, leave it untouched so EwdataGridViewDades_GotFocus can restore
                // it.
                if (string.IsNullOrWhiteSpace(original_Titulos_Campos))
                {
                    original_Titulos_Campos = _cTitulos_Campos;
                }
            }
        }

        string _cCondicion;
        public string _Condicion
        {
            get { return _cCondicion; }
            set { _cCondicion = value; }
        }

        string _cCondicionSeleccionar;
        public string _CondicionSeleccionar
        {
            get { return _cCondicionSeleccionar; }
            set { _cCondicionSeleccionar = value; }
        }

        string _cCondicionSeleccionarMensaje; 
        public string _CondicionSeleccionarMensaje
        {
            get { return _cCondicionSeleccionarMensaje; }
            set { _cCondicionSeleccionarMensaje = value; }
        }

        string _cCondicionDesmarcar;
        public string _CondicionDesmarcar
        {
            get { return _cCondicionDesmarcar; }
            set { _cCondicionDesmarcar = value; }
        }

        string _cCondicionDesmarcarMensaje;
        public string _CondicionDesmarcarMensaje
        {
            get { return _cCondicionDesmarcarMensaje; }
            set { _cCondicionDesmarcarMensaje = value; }
        }

        string _cClave;
        public string _Clave
        {
            get { return _cClave; }
            set { _cClave = value; }
        }

        string _cDataBase;
        public string _DataBase
        {
            get { return _cDataBase; }
            set { _cDataBase = value; }
        }

        public Dictionary<string, object> _Codigo;

        string _cCampo_Imagen = "";
        public string _Campo_Imagen
        {
            get { return _cCampo_Imagen; }
            set { _cCampo_Imagen = value; }
        }

        /// <summary>
        /// Starts as an empty array rather than null, so code looping over the combo filters needs
        /// no null check.
        /// </summary>
        public FiltroComboBox[] _FiltrosComboBox = new FiltroComboBox[0];

        bool _cSeleccion_Multiple = false;
        public bool _Seleccion_Multiple
        {
            get { return _cSeleccion_Multiple; }
            set { _cSeleccion_Multiple = value; }
        }

        public bool _GuardarBrowserExtPos_Alternativo { get; set; }

        Dictionary<string, object> _cCodigo_List = new Dictionary<string, object>();
        public Dictionary<string, object> _Codigo_List
        {
            get { return _cCodigo_List; }
            set { _cCodigo_List = value; }
        }

        Dictionary<string, object> _cCodigo_List_Desmarcado = new Dictionary<string, object>();
        public Dictionary<string, object> _Codigo_List_Desmarcado
        {
            get { return _cCodigo_List_Desmarcado; }
            set { _cCodigo_List_Desmarcado = value; }
        }

        /// <summary>
        /// Extension controls keyed by their tab caption; Dictionary.Add throws on an existing key,
        /// so the BROWSEREXT plugin can be added under its fixed caption only once per instance.
        /// </summary>
        public Dictionary<string, IBrowserPropiedadesExtendidas> _Extensiones { get; } = new Dictionary<string, IBrowserPropiedadesExtendidas>();

        bool _bFiltroAutomatico = false;
        public bool _FiltroAutomatico
        {
            get { return _bFiltroAutomatico; }
            // Every assignment, even of the same value, runs AplicarFiltreAutomatic straight away.
            set
            {
                _bFiltroAutomatico = value;

                AplicarFiltreAutomatic();
            }
        }

        bool _lTodoSeleccionado = false;
        [DefaultValue(false), Description("Indica si se han seleccionado todos los registros")]
        public bool _Todo_Seleccionado
        {
            get { return _lTodoSeleccionado; }
        }

        string _cMaximo = string.Empty;
        [DefaultValue(""), Description("Si se han seleccionado todos los registros, indica el valor máximo")]
        public string _Maximo
        {
            get { return _cMaximo; }
        }

        string _cMinimo = string.Empty;
        [DefaultValue(""), Description("Si se han seleccionado todos los registros, indica el valor mínimo")]
        public string _Minimo
        {
            get { return _cMinimo; }
        }

        DataTable _dtDatatablePersonalizado = null;
        [DefaultValue(null), Description("Muestra en modo 'Browser' el Datatable")]
        public DataTable _DatatablePersonalizado
        {
            get
            {
                return _dtDatatablePersonalizado;
            }
            // A non-null table hides the refresh button and null shows it again; the swaps in the
            // extension focus handlers rely on this to toggle the button.
            set
            {
                _dtDatatablePersonalizado = value;

                if (value != null)
                {
                    ewbuttonRefrescar.Visible = false;
                }
                else
                {
                    ewbuttonRefrescar.Visible = true;
                }
            }
        }

        protected internal ewgrid ewdataGridViewDades;
        DataTable _dtGrid;
        protected internal ewtextbox ewtextboxStatus;
        protected internal ewbutton btFiltros;

        string _cConsultaPersonalizada = "";
        public string _ConsultaPersonalizada
        {
            get { return _cConsultaPersonalizada; }
            set { _cConsultaPersonalizada = value; }
        }

        protected internal brinoria.botones.Clases.btImprimir btImprimir1;
        protected internal SplitContainer splitContainer1;
        private System.ComponentModel.IContainer components;
        SplitContainer splitContainer2;
        protected internal int FiltreActiu = 0;
        bool _MostrarConsultasPersonalizadas = true;
        public bool MostrarConsultasPersonalizadas
        {
            get { return _MostrarConsultasPersonalizadas; }
            set { _MostrarConsultasPersonalizadas = value; }
        }

        // PANEL 2
        int lnSplit2Panel1Width;
        /// <summary>
        /// Lower bound in pixels for the width of the split panel's first pane.
        /// </summary>
        protected internal int lnSplit2Panel1WidthMin = 79;
        ewbutton ewbuttonFiltro;
        Control _oActiveControl = null;
        int _nCol = 0;
        bool noCanviarColumnIndex;
        string nombreMantenimiento = "";
        public string NombreMantenimiento
        {
            get { return nombreMantenimiento; }
            set { nombreMantenimiento = value; }
        }

        string _cCondicionAutomatica = "";
        public string _CondicionAutomatica
        {
            get { return _cCondicionAutomatica; }
            set { _cCondicionAutomatica = value; }
        }

        // PANEL 3
        SplitContainer splitContainer3;

        //PANEL LUPA
        ewbutton ewbuttonReset;

        ewlabel ewlabelOpciones;
        ewcheckbox ewcheckboxMayus;
        ewpicturebox ewpictureboxOpciones;
        ewbutton buttonPlegar;
        ewcheckbox ewcheckboxFiltroAutomatico;

        #region Menu Opciones

        ewlabel ewLabelTitulo;     
        Microsoft.VisualBasic.PowerPacks.DataRepeater dataRepeater1;

        #endregion

        /// <summary>
        /// Per-user, per-table row from COMUNES.BROWSEREXTPOS, holding the extension visibility
        /// flag and the saved form width and height; filled by _ExtensionesBrowser.
        /// </summary>
        brinoria.db._Vista browserextpos;
        private long registrosleidos = 0;
        private bool _Ocultar_TotalRows
        {
            // Always returns false, so the total row count is never hidden.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The getter returns only the form caption, while the setter writes both the caption and
        /// the title label of the panel.
        /// </summary>
        public string _Titulo
        {
            get
            {
                return this.Text;
            }
            set 
            {
                Text = value;
                ewlabelTitolPan.Text = value;
            }
        }

        private System.Collections.Generic.Dictionary<string, string> _cAliasCamps = new Dictionary<string, string>();

        private string _cSelect = "";

        private string _cFiltro = "";

        private brinoria.objetos.UserControls.ewPanelColapsable loewpancol = new brinoria.objetos.UserControls.ewPanelColapsable();
        private string expresionFiltro = "";

        ewlabel ewlabelTitolPan;
        ewcheckbox ewcheckboxBusqInter;
        ewcheckbox ewcheckboxMarcar;
        ewpicturebox ewpictureboxLupa;
        ewLine ewLine1;
        ewpanel ewpanelConsultas;
        ewbutton btManteConsultas;
        ewcombobox ewcomboboxConsultas;
        
        private ConsultasBrowsers _oConsultasBrowsers;

        ewlabel ewlabelConsultas;
        ewLine ewLine2;
        ewbutton ewbuttonKeysInfo;
        protected internal ewbutton ewbNuevo;
        ewpanel ewpanelCabecera;
        ewlabel ewlabelMostrando;
        ewlabel ewlabel2;
        protected internal ewbutton ewbuttonResetCabecera;
        protected internal ewbutton ewbuttonVer;
        protected internal ewbutton ewbuttonEditar;
        ewbutton ewbuttonRefrescar;
        ewbutton ewbuttonImagen;
        string sortedcolumn = "";
        string _cFileNoImagen = "";

        string _cFileNoLogo = "";

        string _cPathDestinoImagen = "";
        ewcheckbox ewcheckboxSelTodosCap;

        ewlabel ewlabelTitolSeleccionar;

        ewsplitcontainer ewsplitBrowserPropsExt;
        ewtabcontrol ewTabControlExtensiones;

        public Dictionary<string, System.Drawing.Image> _ListImagesFields = new Dictionary<string, System.Drawing.Image>();
        public Dictionary<string, string> _ColumnsImageField = new Dictionary<string, string>();

        ewbutton ewbuttonRestablecerColumnas;

        List<BrowserColumnsProperties> browserColumnsPropertiesList = new List<BrowserColumnsProperties>();

        bool ExtensionFilters = false;
        /// <summary>
        /// These three originals hold the browser's own titles, query and table while an extension
        /// grid's data is shown, and are written back when the main grid regains focus.
        /// </summary>
        string original_Titulos_Campos = "";
        string original_ConsultaPersonalizada = "";
        System.Data.DataTable original_DatatablePersonalizado;

        int formwidth = 0;
        int formheight = 0;
        int extensionHeight = 0;
        bool noresizecolumns = false;
        bool browserinciat = false;
        ewLine ewLineSplit;
        ewLine ewLineBottom;

        bool datatableAsincronAsignado = true;
        DataTable datatableAsincron;
        System.Windows.Forms.Timer timerMostrarDataTableAsincron = new System.Windows.Forms.Timer();

        int firstdisplayedscrollingrowindex = 0;

        private string codibrowser = "";
        ewcheckbox ewcheckboxMostrarExtensiones;
        private bool extensiones_Visible = true;
        public bool _Extensiones_Visible
        {
            get
            {
                return extensiones_Visible;
            }
            // Keeps the checkbox in step only when it differs, then always runs
            // Extensiones_Visible_Change with the new value.
            set
            {
                extensiones_Visible = value;
                if (ewcheckboxMostrarExtensiones.Checked != value)
                {
                    ewcheckboxMostrarExtensiones.Checked = value;
                }

                Extensiones_Visible_Change(value);
            }
        }

        /// <summary>
        /// Debounce timer for filtering; its tick passes the timer's own _Selcol and _Force values
        /// into Filtrar.
        /// </summary>
        TimerExecutaConsulta timerexecutaconsulta = new TimerExecutaConsulta();

        private string ultimaConsulta = "";
        private object documento = null;
        [Browsable(false)]
        public object _Documento
        {
            get { return documento; }
            set { documento = value; }
        }
        public bool _NoCapturarUpDown = false;

        /// <summary>
        /// One-shot timer that saves the tab window size once resizing has paused.
        /// </summary>
        TimerExecutaConsulta timerexecutaaccions = new TimerExecutaConsulta();

        private brinoria.docsven.eTipoDocumento tipodocumento = docsven.eTipoDocumento.Indeterminado;
        public docsven.eTipoDocumento _TipoDocumento
        {
            get { return tipodocumento; }
            set { tipodocumento = value; }
        }

        #region Tot coses relacionades amb la NO utilització de Datarows
        BatchDataReader batchdatareader = new BatchDataReader();
        #endregion

        /// <summary>
        /// The accept, cancel and print buttons copy their border and button styles from
        /// ewbuttonReset, and the data repeater takes the grid's background, font and selection
        /// colours, so both views look alike.
        /// </summary>
        public Browser()
        {
            InitializeComponent();

            _TipoFormulario = _TiposFormulario.Normal;

            btDocAceptar1._PropiedadesDeEstilos._EstiloDeBorde = ewbuttonReset._PropiedadesDeEstilos._EstiloDeBorde;
            btDocAceptar1._PropiedadesDeEstilos._EstiloDeBoton = ewbuttonReset._PropiedadesDeEstilos._EstiloDeBoton;
            btDocCancelar1._PropiedadesDeEstilos._EstiloDeBorde = ewbuttonReset._PropiedadesDeEstilos._EstiloDeBorde;
            btDocCancelar1._PropiedadesDeEstilos._EstiloDeBoton = ewbuttonReset._PropiedadesDeEstilos._EstiloDeBoton;
            btImprimir1._PropiedadesDeEstilos._EstiloDeBorde = ewbuttonReset._PropiedadesDeEstilos._EstiloDeBorde;
            btImprimir1._PropiedadesDeEstilos._EstiloDeBoton = ewbuttonReset._PropiedadesDeEstilos._EstiloDeBoton;

            dataRepeater1.BackColor = ewdataGridViewDades.BackgroundColor;
            dataRepeater1.ForeColor = ewdataGridViewDades._ColorFuenteCelda;
            dataRepeater1.SelectionColor = ewdataGridViewDades._ColorFondoSelCelda;

            btManteConsultas.Image = global::brinoria.images.Properties.Resources.maintenance_16;
            _MenuOpcionesBoton = false;

            Resize += new EventHandler(Browser_Resize);

            ewdataGridViewDades.GotFocus += new EventHandler(EwdataGridViewDades_GotFocus);
            ewdataGridViewDades.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            ewdataGridViewDades.Scroll += new ScrollEventHandler(ewdataGridViewDades_Scroll);
            ewdataGridViewDades.CellFormatting += new DataGridViewCellFormattingEventHandler(EwdataGridViewDades_CellFormatting);
            ewdataGridViewDades.DataSourceChanged += new EventHandler(EwdataGridViewDades_DataSourceChanged);

            ewbuttonRefrescar.Image = global::brinoria.images.Properties.Resources.refresh;
            ewbuttonImagen.Image = global::brinoria.images.Properties.Resources.picture;
            ewbuttonRestablecerColumnas.Image = global::brinoria.images.Properties.Resources.table_grey_16;

            // Both timers are created disabled; only Browser_Resize starts the actions timer in
            // the shown code.
            timerexecutaconsulta.Enabled = false;
            timerexecutaconsulta.Interval = 350;
            timerexecutaconsulta.Tick += new EventHandler(Timerexecutaconsulta_Tick);

            timerexecutaaccions.Enabled = false;
            timerexecutaaccions.Interval = 500;
            timerexecutaaccions.Tick += new EventHandler(Timerexecutaaccions_Tick);
        }

        /// <summary>
        /// Stops itself first so it fires once per burst of resizes. It saves the size of the
        /// FormTabs main window, not of this form, and only when this is a BrowserTab and that
        /// window is neither minimised nor maximised.
        /// </summary>
        private void Timerexecutaaccions_Tick(object sender, EventArgs e)
        {
            timerexecutaaccions.Stop();

            if (FormTabs._This.WindowState == FormWindowState.Normal && this is BrowserTab)
            {
                FUNCTIONS._GuardarConfigIni("[BROWSERWIDTH]", FormTabs._This.Width.ToString().ToUpper());
                FUNCTIONS._GuardarConfigIni("[BROWSERHEIGHT]", FormTabs._This.Height.ToString().ToUpper());
            }
        }

        private void EwdataGridViewDades_DataSourceChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaves extension mode when the main grid gets focus: it restores the saved table, titles
        /// and query, clears the flag and shows the queries panel again, then rebuilds the browser
        /// and the filter panel with the original data.
        /// </summary>
        private void EwdataGridViewDades_GotFocus(object sender, EventArgs e)
        {
            if (buttonPlegar.Visible && ExtensionFilters)
            {
                // Assigning null when nothing was saved makes the browser read its own table again
                // and shows the refresh button.
                if (original_DatatablePersonalizado != null)
                {
                    _DatatablePersonalizado = original_DatatablePersonalizado;
                }
                else
                {
                    _DatatablePersonalizado = null;
                }

                if (!string.IsNullOrWhiteSpace(original_Titulos_Campos))
                {
                    _Titulos_Campos = original_Titulos_Campos;
                }

                if (!string.IsNullOrWhiteSpace(original_ConsultaPersonalizada))
                {
                    _ConsultaPersonalizada = original_ConsultaPersonalizada;
                }
                else
                {
                    _ConsultaPersonalizada = "";
                }

                // The flag is cleared before _IniciarBrowser runs, so a focus event raised during
                // the rebuild does not restore a second time.
                ExtensionFilters = false;
                ewpanelConsultas.Visible = true;
                _IniciarBrowser(true);
                AmagaPanelFiltres(false);
            }
        }

        private void Timerexecutaconsulta_Tick(object sender, EventArgs e)
        {
            Filtrar(timerexecutaconsulta._Selcol, timerexecutaconsulta._Force, true,sortedcolumn);
        }

        /// <summary>
        /// The automatic condition is cleared on close so it is not carried into the next use of
        /// this instance.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _CondicionAutomatica = string.Empty;
        }

        /// <summary>
        /// Stacks every FrameFilter in the filter panel top to bottom with 6 px gaps; for example
        /// heights 40 and 60 give tops 6 and 52. Controls of any other type are neither moved nor
        /// counted.
        /// </summary>
        private void _RefreshPositionFilters()
        {
            int h = 6;
            foreach (Control control in splitContainer2.Panel1.Controls)
            {
                if (control is UserControls.FrameFilter)
                {
                    control.Top = h;
                    h = h + control.Height + 6;
                }
            }
        }

        /// <summary>
        /// Loads the saved queries for the table and applies the default one. For _Tabla "ARTICULOS
        /// A" the split gives two parts, so the queries are looked up for "ARTICULOS".
        /// </summary>
        private void _ConsultaPredeterminada()
        {
            string _cTablaConsulta = _Tabla;
            if (!String.IsNullOrWhiteSpace(_cTablaConsulta))
            {
                string[] arrtabla;
                string[] ssplit = { " " };
                arrtabla = _cTablaConsulta.Split(ssplit, StringSplitOptions.RemoveEmptyEntries);
                if (arrtabla.GetLength(0) > 1)
                    _cTablaConsulta = arrtabla[0];
            }
            _oConsultasBrowsers._TablaConsulta = _cTablaConsulta;
            ewcomboboxConsultas.DataSource = _oConsultasBrowsers._GetConsultasByTabla();

            string _cCodiConsulta = _oConsultasBrowsers._GetConsultaPredeterminadaCodigo();
            // The default query replaces _ConsultaPersonalizada only when its text is not blank,
            // and its key list replaces _Clave only when that is not blank either; otherwise the
            // configured values stay.
            if (!String.IsNullOrWhiteSpace(_cCodiConsulta))
            {
                string conslpersonalitzada = _oConsultasBrowsers._GetConsultaByCodigo(_cCodiConsulta, true);
                if (!string.IsNullOrWhiteSpace(conslpersonalitzada))
                {
                    _ConsultaPersonalizada = conslpersonalitzada;
                    if (!string.IsNullOrWhiteSpace(_oConsultasBrowsers._Claves))
                    {
                        _Clave = _oConsultasBrowsers._Claves;
                    }
                }
            }
            // The combo shows the default code, or nothing when there is no default.
            ewcomboboxConsultas.Text = _cCodiConsulta;
        }
       
        /// <summary>
        /// Columns are resized only for the normal form type with columns present, while splitters
        /// are always refitted.
        /// </summary>
        private void Browser_Resize(object sender, EventArgs e)
        {
            if (_TipoFormulario == (int)_TiposFormulario.Normal && ewdataGridViewDades.Columns.Count > 0)
            {
                _ResizeColumns();
            }

            _ResizeSplitters();

            // Restarting the timer on each resize event means the size is saved 500 ms after the
            // last one, not once per event.
            timerexecutaaccions.Stop();
            timerexecutaaccions.Start();
        }

        /// <summary>
        /// In touch mode the filter splitter leaves 180 px below it, or 220 px with multiple
        /// selection, but never goes under Panel1MinSize; a height of 600 gives 420 or 380. The
        /// second splitter always leaves 54 px at the bottom. SplitterDistance throws when the
        /// value is out of range, so errors are logged and not raised.
        /// </summary>
        private void _ResizeSplitters()
        {
            try
            {
                if (splitContainer2.Height > 0 && splitContainer2.Height > splitContainer2.Panel1MinSize && _TipoFormulario == _TiposFormulario.Tactil)
                {
                    if (!_Seleccion_Multiple)
                    {
                        splitContainer2.SplitterDistance = Math.Max(splitContainer2.Height - (180), splitContainer2.Panel1MinSize);
                    }
                    else
                    {
                        splitContainer2.SplitterDistance = Math.Max(splitContainer2.Height - (220), splitContainer2.Panel1MinSize);
                    }
                }

                if (splitContainer3.Height > 0 && splitContainer3.Height > splitContainer3.Panel1MinSize)
                {
                    splitContainer3.SplitterDistance = Math.Max(splitContainer3.Height - (54), splitContainer3.Panel1MinSize);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }
        private void Browser_Load(object sender, EventArgs e)
        {
            // In the designer none of the database or file work below runs.
            if (this.DesignMode) 
                return;
            
            // The three icons are scaled down to 22 x 22 pixels to fit their buttons.
            Bitmap lupapeq = new Bitmap((Image)global::brinoria.images.Properties.Resources.lupa_48x48, new System.Drawing.Size(22, 22));
            ewpictureboxLupa.Image = lupapeq;
            lupapeq = new Bitmap((Image)global::brinoria.images.Properties.Resources.diseny_perfil1, new System.Drawing.Size(22, 22));
            ewpictureboxOpciones.Image = lupapeq;
            lupapeq = new Bitmap((Image)global::brinoria.images.Properties.Resources.undo_filter, new System.Drawing.Size(22, 22));
            ewbuttonResetCabecera.Image = lupapeq;

            string _cPathImages = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));

            // The file names are appended directly to wc_iniservidor, so that path must end with a
            // separator. A missing file leaves an empty string, which later code can test for.
            _cFileNoImagen = _cPathImages + @"grafics\noimagen.bmp";
            if (!File.Exists(_cFileNoImagen))
                _cFileNoImagen = "";

            _cFileNoLogo = _cPathImages + @"grafics\nologo.bmp";
            if (!File.Exists(_cFileNoLogo))
                _cFileNoLogo = "";

            // The photo folder under COMUNES is created when absent, so images can be copied into
            // it later.
            _cPathDestinoImagen = Path.Combine(_cPathImages, @"COMUNES\FOTOS\");
            if (!Directory.Exists(_cPathDestinoImagen))
                Directory.CreateDirectory(this._cPathDestinoImagen);

            string cUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
            // Reads the code of this user's browser record for the current table from
            // COMUNES.usrbrowser.
            codibrowser = DB.SQLValor("usrbrowser", new[] { "usuario", "Tabla" }, new[] { cUsuario, _Tabla }, "Codigo", "COMUNES").ToString();

            // The filter, new, edit and view buttons are stacked from (1,1) down, each 3 px below
            // the previous one.
            btFiltros.Location = new System.Drawing.Point(1, 1);
            ewbNuevo.Location = new System.Drawing.Point(btFiltros.Left, btFiltros.Top + btFiltros.Height + 3);
            ewbuttonEditar.Location = new System.Drawing.Point(ewbNuevo.Left, ewbNuevo.Top + ewbNuevo.Height + 3);
            ewbuttonVer.Location = new System.Drawing.Point(ewbuttonEditar.Left, ewbuttonEditar.Top + ewbuttonEditar.Height + 3);

            ewbNuevo.Image = global::brinoria.images.Properties.Resources.doc_new;
            ewbuttonEditar.Image = global::brinoria.images.Properties.Resources.mant_edit;
            ewbuttonVer.Image = global::brinoria.images.Properties.Resources.zoom;

            // The image button is only offered in the normal form type when an image field has
            // been configured.
            ewbuttonImagen.Visible = (_TipoFormulario == (int)_TiposFormulario.Normal && !String.IsNullOrWhiteSpace(_Campo_Imagen)) ? true : false;

            // The queries object must exist before _ConsultaPredeterminada uses it.
            CargarObjetoConsultasBrowser();
            _ConsultaPredeterminada();

            splitContainer1.SplitterDistance = 256;
            splitContainer2.Visible = true;
            _ResizeSplitters();
            AmagaPanelFiltres(true);
        }

        private void _ExtensionesBrowser()
        {
            // Works out the key under which sizes and extensions are stored. For example "factuven
            // f" with FacturaVenta becomes "FACTUVEN", and with the alternative flag
            // "NT_FACTUVEN". The document type and CONCEPTOSFACTURABLES overrides replace the
            // table name, and the prefix is added afterwards.
            string tabla = _Tabla.Trim().ToUpper();
            if (_TipoDocumento == eTipoDocumento.FacturaVenta)
                tabla = "FACTUVEN";
            else if (_TipoDocumento == eTipoDocumento.FacturaCompra)
                tabla = "FACTUCOM";
            if (_Pantalla == "CONCEPTOSFACTURABLES" || NombreMantenimiento == "CONCEPTOSFACTURABLES")
                tabla = "CONCEPTOSFACTURABLES";
                
            if (_GuardarBrowserExtPos_Alternativo)               
                tabla = "NT_" + tabla;

            if (string.IsNullOrWhiteSpace(tabla))
                return;

            // Anything from the first space on, such as an alias, is cut off.
            int lnSpace = tabla.IndexOf(' ');
            if (lnSpace > -1)
                tabla = tabla.Substring(0, lnSpace);

            string cUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
            // Loads this user's row for the key; when there is none, a row with Visible true is
            // created and saved, so the reads below always find one.
            browserextpos = new _Vista("COMUNES", "BROWSEREXTPOS", new Dictionary<string, object> { { "Tabla", tabla }, { "Usuario", cUsuario } }, false, false);
            if (browserextpos._Reccount == 0)
            {
                browserextpos._AppendBlank();
                browserextpos._Replace("Tabla", tabla);
                browserextpos._Replace("Usuario", cUsuario);
                browserextpos._Replace("Visible", true);
                browserextpos._TableUpdate();
            }

            // Runs the visibility setter, which also updates the checkbox and the extension area.
            _Extensiones_Visible = Convert.ToBoolean(browserextpos._Value("Visible"));

            // Standalone browsers take their size from the user's row, using the current size when
            // the row holds no value; tab browsers read the shared config file keys written by
            // Timerexecutaaccions_Tick, accepting digits only.
            if (!(this is BrowserTab))
            {
                formwidth = browserextpos._Value("fwidth", Width);
                formheight = browserextpos._Value("fheight", Height);
            }
            else
            {
                string _formwidth = FUNCTIONS.LeerConfigIni("[BROWSERWIDTH]");
                if (!String.IsNullOrWhiteSpace(_formwidth) && _formwidth.All(c => Char.IsDigit(c)))
                {
                    formwidth = Convert.ToInt32(_formwidth);
                }

                string _formheight = FUNCTIONS.LeerConfigIni("[BROWSERHEIGHT]");
                if (!String.IsNullOrWhiteSpace(_formheight) && _formheight.All(c => Char.IsDigit(c)))
                {
                    formheight = Convert.ToInt32(_formheight);
                }
            }
            
            
            // A size of zero, which the tab branch leaves when a key is missing or holds
            // non-digits, falls back to the current size.
            if (formwidth == 0)
                formwidth = Width;

            if (formheight == 0)
                formheight = Height;

            // The form is never smaller than 540 x 570; a saved 500 x 800 gives 540 x 800.
            Width = Math.Max(540, formwidth);
            Height = Math.Max(570, formheight);

            // Busca el plugin en BROWSEREXT sino s'ha trobat el intern i el crea directe.
            Dictionary<string, object> browserext = DB.SQLREGValor("BROWSEREXT", "TABLA", tabla, "COMUNES");
            
            // A BROWSEREXT row names a library and a class, and the class is created by reflection
            // and cast to BrowserPropiedadesExtendidas. It receives the _Documento and _Clave
            // values current at this moment, so later changes to them are not passed on.
            if (browserext.Count > 0)
            {
                string lib = browserext["libreria"].ToString().Trim();
                string cls = browserext["clase"].ToString().Trim();
                if (!String.IsNullOrWhiteSpace(lib) && !String.IsNullOrWhiteSpace(cls))
                {
                    Type metodo = FUNCTIONS._GetType(cls, false, lib);
                    if (metodo != null)
                    {
                        BrowserPropiedadesExtendidas bp = (BrowserPropiedadesExtendidas)Activator.CreateInstance(metodo);
                        if (bp != null)
                        {
                            bp._Documento = _Documento;
                            bp._Clave = _Clave;

                            _Extensiones.Add("Información adicional", bp);
                            // extensionHeight keeps the tallest extension height seen so far.
                            if (extensionHeight < bp.Height) extensionHeight = bp.Height;

                            // Only direct child grids of the extension are hooked, because
                            // Controls does not include nested controls.
                            foreach (var c in bp.Controls)
                            {
                                if(c is DataGridView)
                                    ((DataGridView)c).GotFocus += new EventHandler(BrowserExtension_GotFocus);
                            }

                        }
                    }
                }
            }

            // The add-ons controller can add more extensions for the same key, using the same
            // focus handler and reporting heights through SetExtensionHeight.
            CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesBrowser(this, tabla, new EventHandler(BrowserExtension_GotFocus), SetExtensionHeight);
        }
        /// <summary>
        /// Raises extensionHeight to the added extension's height when that is taller, so the area
        /// fits the tallest one.
        /// </summary>
        private void SetExtensionHeight(IBrowserPropiedadesExtendidas extension)
        {
            if (extensionHeight < ((UserControl)extension).Height)
                extensionHeight = ((UserControl)extension).Height;
        }


        /// <summary>
        /// Enters extension mode when an extension grid bound to a DataTable gets focus while the
        /// filter panel's fold button is visible and extension mode is not already on. The current
        /// table and query are saved only when they are set, the grid's table becomes the browser
        /// data, and the query is cleared so it is not used.
        /// </summary>
        private void BrowserExtension_GotFocus(object sender, EventArgs e)
        {
            if (buttonPlegar.Visible && ExtensionFilters == false && ((DataGridView)sender).DataSource is DataTable)
            {
                ExtensionFilters = true;
                if (_DatatablePersonalizado != null)
                {
                    original_DatatablePersonalizado = _DatatablePersonalizado;
                }
                _DatatablePersonalizado = (DataTable)((DataGridView)sender).DataSource;

                if (!string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
                {
                    original_ConsultaPersonalizada = _ConsultaPersonalizada;
                }
                _ConsultaPersonalizada = "";

                // Titles are rebuilt from the grid's header texts joined by ", "; headers "Código"
                // and "Fecha" give "Código, Fecha". The first titles stay saved in
                // original_Titulos_Campos.
                _Titulos_Campos = "";
                string sep = "";
                foreach (DataGridViewColumn col in ((DataGridView)sender).Columns)
                {
                    _Titulos_Campos = _Titulos_Campos + sep + col.HeaderText;
                    sep = ", ";
                }

                // The browser is rebuilt on the extension data and the queries panel is hidden,
                // because saved queries belong to the main table.
                _IniciarBrowser(true);
                AmagaPanelFiltres(false);
                ewpanelConsultas.Visible = false;

            }
        }
    }
}
