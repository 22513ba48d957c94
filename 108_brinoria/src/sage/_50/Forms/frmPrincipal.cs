/*
 * Main application window: the constructor runs the integration step, either inline or on a
 * background task depending on the [MULTITHREAD] setting, then resolves the CONNECT table name and
 * sizes the window for one of three modes: normal interactive, automatic form (user, password and
 * form parameters all given), or project execution. When shown, it runs the connect tick once and
 * closes the splash screen. In the first two modes it starts a 3-second login timer and an hourly
 * timer that calls CheckWarnings; project execution goes straight to After_Login. CheckWarnings
 * picks at most one warning panel through a fixed priority chain. When no panel is chosen, or only
 * the Verifactu reminder, it starts the library check worker, unless an update task is running or
 * the worker is already busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using CallaBex.Controls;
using CallaBex.S50.Addons;
using CallaBex.S50.Features;
using CallaBex.S50.Update;
using sage._50.UserControls;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;
using CallaBex.SII.Interfaces;
using Sage.O365Management;
using CallaBex.ERP.SEPA;
using System.Threading.Tasks;

namespace sage._50.Forms
{
    public partial class frmPrincipal : FormBase
    {
        #region Public Partials
        private bool _lIntegracionOk;
        #endregion Public Partials

        #region VARIABLES PRIVADAS

        /// <summary>
        /// Product name, used as the window title prefix and as the caption of the startup error
        /// message.
        /// </summary>
        private string _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Stays empty until the constructor fills it with the CONNECT table name resolved against
        /// the common database.
        /// </summary>
        private string _cTablaConnect = "";
        private string _cRutaFotos = Path.Combine(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")), @"comunes\fotos\");

        private int _nId;
        private string _cDesktop = string.Empty;
        private string _cDeskProp = string.Empty;
        private DataTable _dtObjetos = new DataTable("Objetos");

        private bool _lGridDesign = true;

        private bool _lEjecucionProyectoNET;
        private bool _lClosingForm = false;
        private DataTable _dtUsrMenu = new DataTable();
        /// <summary>
        /// Both timers are created only in Shown and only outside project execution: timerLogin
        /// fires Login_start after 3000 ms, and _oTimerUpdates calls CheckWarnings every 3600000
        /// ms.
        /// </summary>
        private Timer timerLogin, _oTimerUpdates;

        private float _flScaleWidth = 1;
        private float _flScaleHeight = 1;

        private Desktop _oDesktop = null;

        private Size _sizeScaleDesign = new Size(0, 0);
        private Size _sizeBeforeEdit = new Size(0, 0);

        private Bitmap LoadingImage = brinoria.images.Properties.Resources.logo_sage;
        private Dictionary<int, Bitmap> _BluredImages = new Dictionary<int, Bitmap>();
        private int LoadingImages;

		brinoria.objetos.Widgets.PanelWidgets _oPanelWidgets;
        bool _lEdicion = false;
        private Point _offsetMouse = new Point(0, 0);

        Dictionary<string, brinoria.objetos.Widgets.DefElementoDesktop> _dictElementos = new Dictionary<string, DefElementoDesktop>();
        Dictionary<string, brinoria.objetos.Widgets.UserElementoDesktop> _dictElementosNuevos = new Dictionary<string, UserElementoDesktop>();

        private brinoria.objetos.ControladorDesktop _oControladorDesktop;
        private FormularioDesktop _oFormularioDesktop;
        internal bool _lFormAutomatico;
        private Control _oShapeContainerGridDesign;
        private DataTable _dtAccesoWidget;
        private brinoria.objetos.Notificador _oNotificador;
        private bool _lTrial;
        private bool _lActualizandoMaster;

        private brinoria.objetos.Widgets.DefElementoDesktop _oPanelBienvenidaDefElementoDesktop;
        private bool _lPanelBienvenidaMovable;
        private bool _lPanelBienvenidaDockDessign;
        private int _nAnchoExpandedPanelSage50;
        private const int PANELBIENVENIDAANCHOCOLLAPSED = 40;
        private const int PANELBIENVENIDAANCHONOCOLLAPSED = 350;
        private const int PANELBIENVENIDAANCHONOCOLLAPSEDDESIGN = 1552;
        private bool _lPanelBienvenidaCollapsed = true;
        private string _cPantallaPanelBienvenida = "WIDGET_GEST";

        private string _UserControlNewsPopUp = "UserControlNewsPopUP";
        private bool _UserControlNewsPopUpLoad;
        /// <summary>
        /// While true, CheckWarnings returns before building any warning panel. CheckWarnings sets
        /// it to false when the chosen panel is VerifactuMantenteActualizado and the library check
        /// is about to start.
        /// </summary>
        private bool ShowingAviso;
        private bool isFormClosed;
        private bool disposed;
        private brinoria.ewbase.ew_MessageFilters _oFiltroMessage = new brinoria.ewbase.ew_MessageFilters();

        private brinoria.objetos.Widgets.DefElementoDesktop _oDefElementoDesktop_Duplicar;
        private brinoria.objetos.Widgets.DefElementoDesktop _oDefElementoDesktop_Mover;

        public List<Control> _Lista_Controles_Seleccionados = new List<Control>();
        public bool _lSeleccion_Controles;
        public Tipo_Redimensionado_Control _nTipoRedimensionadoControl;
        public bool _lRedimensionado_Control_EnCurso;
        public Control _oControl_Redimensionado;
        public Point _oUltima_Posicion_Mouse;

        private Color colorSeparadorMenu = Color.FromArgb(203, 203, 201);
        private Color colorBackSeparadorMenu = Color.FromArgb(255, 255, 255);
        private bool separadorInsertado;

        private string UrlComprar = "https://tienda.example/productos/comprar";
        private string UrlLlamar = "http://contacto.example/callme-telefono.asp?origen=producto&accion=trial";
        private string UrlDesktop = string.Empty;
        private string UrlDesktopImage = string.Empty;
        private string _cLoadDesktopAddon = string.Empty;
        private bool _lShowNPSOnboarding = true;

        private string _cGrupo = string.Empty;
        private string _cFileProgressBar = string.Empty;

        // Cambio ancho columna Trial
        private int _nWidthColumnTrial = 105;
        #endregion VARIABLES PRIVADAS

        #region CONTROLES

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewtablelayoutpanel ewtlPrincipal;
        private brinoria.objetos.ewpanel ewpanelTitulo;
        private brinoria.objetos.ewpanel ewpanelContenedorWidgets;
        private brinoria.objetos.ewpicturebox ewpbBackGround;
        private brinoria.objetos.ewpanel LoadingPanel;
        private brinoria.objetos.UserControls.LogoGif ewLogoGif;
        private brinoria.objetos.ewpanel ewpanelMenu;
        private brinoria.objetos.ewlabel ewlabelNotificaciones;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelLogoMenu;
        private brinoria.objetos.talnoVanBrowser ewUrlWebBrowser;
        private brinoria.objetos.ewImagen ewImagenSage50;
        private brinoria.objetos.ewpanel ewpanelModulosMenu50;
        private brinoria.objetos.ewpanel ewpanelLinea;
        private brinoria.objetos.SelectorModuloMenu50 ewSelectorModuloMenu50ModuloMenu50;
        private brinoria.objetos.ewmenustrip ewmenuTitulo;
        private ToolStripMenuItem salirMenuItem;
        private ToolStripMenuItem menuAyuda;
        private ToolStripMenuItem menuNotificaciones;
        private ToolStripMenuItem menuSoporte;
        private ToolStripMenuItem usuarioMenuItem;
        private ToolStripMenuItem comprarMenuItem;
        private ToolStripMenuItem ComprarAhora;
        private ToolStripMenuItem llamarMenuItem;
        private brinoria.objetos.SelectorModuloMenu50 miniToolStrip;

        #endregion CONTROLES

        #region PROPIEDADES

        /// <summary>
        /// Lazily creates the FormularioDesktop on first read. Setting null is allowed; the next
        /// read then builds a fresh instance.
        /// </summary>
        private FormularioDesktop _FormularioDesktop
        {
            get
            {
                if (_oFormularioDesktop == null)
                {
                    _oFormularioDesktop = new FormularioDesktop();
                }
                return _oFormularioDesktop;
            }
            set
            {
                _oFormularioDesktop = value;
            }
        }

        private bool EsWidgetOnBoarding(string tcWidget)
        {
            // Exact, case-sensitive comparison, so "widgetonboarding" does not match.
            return (tcWidget == "WidgetOnBoarding");
        }

        private bool _EsTareaProgramada
        {
            get
            {
                // The parameter string is upper-cased before the search, so any occurrence of TASK
                // matches, e.g. "task=1" becomes "TASK=1", and a longer word that contains TASK
                // also counts.
                return !string.IsNullOrWhiteSpace(Program._cParamsFormZallavia) && (Program._cParamsFormZallavia.ToUpper().IndexOf("TASK") >= 0);
            }
        }

        private bool _EsAccesoDirecto
        {
            get
            {
                // Same case-insensitive substring test as _EsTareaProgramada, here for
                // ACCESODIRECTO; a blank parameter string always gives false.
                return !string.IsNullOrWhiteSpace(Program._cParamsFormZallavia) && (Program._cParamsFormZallavia.ToUpper().IndexOf("ACCESODIRECTO") >= 0);
            }
        }

        private string _cGrupoEmpresaActual
        {
            get
            {
                // Takes the four characters starting at index 4 of DbComunes, e.g. "abcd1234"
                // gives "1234". A name shorter than 8 characters throws
                // ArgumentOutOfRangeException.
                return DB.DbComunes.Substring(4, 4);
            }
        }

        BackgroundWorker _oCheckLibrerias;
        /// <summary>
        /// Created once, with its DoWork and RunWorkerCompleted handlers attached at creation, so
        /// later RunWorkerAsync calls reuse the same handlers without subscribing twice. Calling
        /// RunWorkerAsync while IsBusy is true throws InvalidOperationException, which is why
        /// CheckWarnings tests IsBusy first.
        /// </summary>
        private BackgroundWorker _CheckLibrerias
        {
            get
            {
                if (_oCheckLibrerias == null)
                {
                    _oCheckLibrerias = new BackgroundWorker();
                    _oCheckLibrerias.DoWork += _oCheckLibrerias_DoWork;
                    _oCheckLibrerias.RunWorkerCompleted += _oCheckLibrerias_RunWorkerCompleted;
                }
                return _oCheckLibrerias;
            }
        }

        bool _lLoadDesktopAddon = false;

        public bool _IsUpdating
        {
            get
            {
                // False when no update task was ever assigned. A task that faulted or was
                // cancelled also counts as completed, so it reads false as well.
                return (TaskUpdate!=null && !TaskUpdate.IsCompleted);
            }
        }

        private Task TaskUpdate;
        
        public bool _IsSyncingSageNetwork
        {
            get
            {
                // Same rule as _IsUpdating, applied to the network sync task: true only while an
                // assigned task has not reached a completed, faulted or cancelled state.
                return (TaskSageNetwork != null && !TaskSageNetwork.IsCompleted);
            }
        }
		internal Task TaskSageNetwork;
        public int _Id
        {
            get
            {
                return this._nId;
            }
        }

        public string _NombreDesktop
        {
            get
            {
                // Returns an empty string, not null, when no desktop has been loaded.
                if (_oDesktop != null)
                {
                    return _oDesktop._Nombre;
                }

                return "";
            }
        }

        #endregion PROPIEDADES

        #region EVENTOS PUBLICOS
        public delegate void CargaCompleta(Object sender, EventArgs e);
        public event CargaCompleta OnCargaCompleta;
        #endregion EVENTOS PUBLICOS

        #region EVENTOS PRIVADOS
        /// <summary>
        /// Subscribers receive null EventArgs, so handlers must not read e. The null check avoids a
        /// NullReferenceException when nobody has subscribed.
        /// </summary>
        private void NotifyCargaCompleta()
        {
            if (OnCargaCompleta != null)
                OnCargaCompleta(this, null);
        }
        #endregion EVENTOS PRIVADOS

        public frmPrincipal(bool tlEjecucionProyecto = false)
        {
            // The Registrar_Traza calls record how far the startup sequence got; each one is
            // placed before the step named in its label.
            DB.Registrar_Traza("frmPrincipal_InitializeComponent", "", 0);
            InitializeComponent();
            _lEjecucionProyectoNET = tlEjecucionProyecto;
            // An empty or missing value, or "NO", runs IntegrarZallavia on the UI thread before
            // the constructor continues. Any other value starts it on a thread-pool task that is
            // not awaited, so the rest of the constructor runs alongside it.
            string lcMultithread = FUNCTIONS.LeerConfigIni("[MULTITHREAD]", "", "").Trim().ToUpper();
            if (lcMultithread == "NO" || string.IsNullOrEmpty(lcMultithread))
            {
                IntegrarZallavia();
            }
            else
            {
                DB.Registrar_Traza("frmPrincipal_IntegrarZallavia", "", 0);
                var taskIntegracion = new Task(delegate { IntegrarZallavia(); });
                taskIntegracion.Start();
            }
            DB.Registrar_Traza("frmPrincipal__cTablaConnect", "", 0);
            // When wc_ComunesPripal holds a database name, the CONNECT table is resolved against
            // that database with SQLDatabaseReal; otherwise it is resolved against COMUNES with
            // SQLDatabase.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesPripal"));
            if (!String.IsNullOrWhiteSpace(lcEmpresa))
            {
                this._cTablaConnect = DB.SQLDatabaseReal(lcEmpresa, "CONNECT");
            }
            else
            {
                this._cTablaConnect = DB.SQLDatabase("COMUNES", "CONNECT");
            }
            //
            this.BackColor = Color.FromArgb(154, 155, 156);
            // Paints the widget container black.
            ewpanelContenedorWidgets.BackColor = Color.Black;
            //
            DB.Registrar_Traza("frmPrincipal__wn_TipoProd", "", 0);

            DefinirBotones();

            DB.Registrar_Traza("frmPrincipal_lFormAutomatico", "", 0);
            // Automatic mode needs all three of user, password and form name to be non-blank; if
            // any one is missing, the window starts in normal interactive mode.
            _lFormAutomatico = (!string.IsNullOrWhiteSpace(Program._cUserZallavia) && !string.IsNullOrWhiteSpace(Program._cPasswordZallavia) && !string.IsNullOrWhiteSpace(Program._cFormZallavia));
            _EstiloRevisado = true;

            PrecompilarMetodosFormsPripals();

            // Outside project execution, the window setup depends on whether the run is
            // interactive, automatic or started from a shortcut.
            if (tlEjecucionProyecto == false)
            {
                DB.Registrar_Traza("frmPrincipal_integracion", "", 0);

                _MenuOpcionesBoton = false;
                // The test-license message is appended only for a test license that is not an
                // evaluation license; otherwise the title is the product name plus a trailing
                // space.
                this.Text = _cNameProd + " " + ((LICENCIAS._EsLicenciaParaPruebas && !LICENCIAS._EsLicenciaParaEvaluacion) ? EW_GLOBAL._MensajeLicenciaPruebas : "");
                this.ShowIcon = false;

                // Interactive runs and shortcut launches open maximized. An automatic form run
                // stays un-maximized and hidden from the taskbar, and Shown later moves it off
                // screen.
                if ((_lFormAutomatico == false) || _EsAccesoDirecto)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                    this.ShowInTaskbar = false;

                this.FormBorderStyle = FormBorderStyle.Sizable;

                this.MinimumSize = new Size(1024, 768);
            }
            else
            {
                DB.Registrar_Traza("frmPrincipal_integracion_proyecto", "", 0);
                this.FormBorderStyle = FormBorderStyle.Sizable;
                ControlMinimumSize();
                // In project mode the window is maximized only when the primary working area is
                // under 2000 px tall and the form is not automatic.
                if (Screen.PrimaryScreen.WorkingArea.Size.Height < 2000 && !_lFormAutomatico)
                    this.WindowState = FormWindowState.Maximized;
            }

            // Event subscriptions are made last, after the controls and window state are fully set
            // up.
            SubscripcionEventos();
        }

        private void frmPrincipal_Shown(object sender, EventArgs e)
        {

            DB.Registrar_Traza("frmPrincipal_Shown_timerConnect", "", 0);
            // Runs the connect timer handler once directly, passing null for both sender and
            // arguments.
            timerConnect_Tick(null, null);

            if (sage._50.main_s50._frmSplash != null)
            {
                // Clears the static reference after closing, so later code does not close the
                // splash screen a second time.
                sage._50.main_s50._frmSplash.Close();
                sage._50.main_s50._frmSplash = null;
            }

            if (!String.IsNullOrWhiteSpace(sage._50.main_s50._ErrorString))
            {
                // Shows any error collected during startup validation and then gives focus back to
                // the main window.
                _MessageBox(sage._50.main_s50._ErrorString, this._cNameProd + " - Incidencia en la validación de inicio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.Focus();
            }

            if (!_lEjecucionProyectoNET)
            {
                if ((_lFormAutomatico == false) || _EsAccesoDirecto)
                {
                    this.Location = new Point(0, 0);
                }
                else
                {
                    // Moves the automatic-form window far off screen, so it is shown but not
                    // visible to the user.
                    this.Location = new Point(-10000, -10000);
                    ShowInTaskbar = false;
                }
                ewLogoGif._Start();

                ActualizarAccesolic();

                DB.Registrar_Traza("frmPrincipal_Shown_Login", "", 0);
                // Login does not start inside Shown; it begins from the first tick of this
                // 3-second timer.
                timerLogin = new Timer();
                timerLogin.Interval = 3000;
                timerLogin.Tick += new EventHandler(Login_start);
                timerLogin.Start();

                _oTimerUpdates = new Timer();
                // 3600000 ms is one hour, so warnings are re-evaluated hourly for as long as the
                // window lives.
                _oTimerUpdates.Interval = 3600000;
                _oTimerUpdates.Tick += (a, b) =>
                {
                    CheckWarnings();
                };
                _oTimerUpdates.Start();
                
            }
            else
                After_Login();
        }



        private void AvisoOrdenadorNOCompatible(string cWeb, string cTextoBotonSalir, bool bBotonVerOtrosOrdenadores)
        {
            // Does nothing when no URL is given. Otherwise it opens the alert form with that URL,
            // the exit button caption, and whether to show the other-computers option.
            if (!String.IsNullOrWhiteSpace(cWeb))
            {
                var oFrmAlerta = new brinoria.formul.Forms.frmAlertaOrdenador();
                oFrmAlerta._VerOtrosOrdenadores = bBotonVerOtrosOrdenadores;
                oFrmAlerta._Web = cWeb;
                oFrmAlerta._Salir.Text = cTextoBotonSalir;
                oFrmAlerta._Show();
            }
        }

        private bool verifactuInstalado()
        {
            // Late-bound through dynamic. Returns false when the FACTUCERT addon is not
            // registered; otherwise it returns whatever the addon reports.
            dynamic oAddon = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT");
            if (oAddon != null)
            {
                return oAddon._VerifactuInstalado();
            }
            return false;
        }

        /// <summary>
        /// Called late-bound on the FACTUCERT addon. CheckWarnings calls it only after
        /// verifactuInstalado returned true, so the addon was found at that point.
        /// </summary>
        private void refrescarConfiguracionesTerritoriosFactucert()
        {
            ((dynamic)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT"))._RefrescarConfiguracionesTerritoriosFactucert();
        }

        private void CheckWarnings()
        {
            PanelAviso oPanelAviso = null;
            string cWeb = "";
            string cTextoBotonSalir = "&Salir";
            bool lVerOtrosOrdenadores = true;

            // Accounting-only covers the PremiumSoloConta flavor, and the AsesorContable flavor
            // when wl_ConceptosFacturables is false.
            bool lSoloContabilidad = EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.PremiumSoloConta ||
                (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")));
            bool lModuloFactucert = EW_GLOBAL._ModuloActivo("FACTUCERT");
            bool lVerifactuInstalado = false;
            // The addon is queried only when the FACTUCERT module is active; otherwise
            // lVerifactuInstalado stays false.
            if (lModuloFactucert)
            {
                lVerifactuInstalado = verifactuInstalado();
            }

            // This refresh and the SII territory check run before the early return, so they happen
            // on every hourly tick, even while a warning is showing or the title menu is hidden.
            if (!lSoloContabilidad && lModuloFactucert && lVerifactuInstalado)
            {
                refrescarConfiguracionesTerritoriosFactucert();
            }

            ComprobarTerritoriosConfiguradosSII();

            if (ShowingAviso || !ewmenuTitulo.Visible) return;

            // Removes the first existing PanelAviso from the menu panel before a new warning is
            // chosen.
            var oControl = ewpanelMenu.Controls.OfType<PanelAviso>().FirstOrDefault();

            if (oControl != null)
            {
                ewpanelMenu.Controls.Remove(oControl);
            }

			DateTime? dtFechaVerifactu;
			// The date is read before the chain and is used only by the Verifactu reminder branch.
			ObtenerFechaParaAvisoVerifactu(out dtFechaVerifactu);

            var oFeature = CallaBex.S50.Features.FeaturesController.Instance.GetFeature("SYSREQ");

            // If the SYSREQ feature is missing or disabled, the whole chain is skipped:
            // oPanelAviso stays null and the method goes straight to the library check.
            if (oFeature!=null && oFeature._Enabled)
            {
                // Priority order: incompatible OS, then framework pending restart, then the
                // APRO-submission check, the Verifactu reminder, framework not installed, not
                // administrator, framework error, and finally incompatible terminals.
                var stado = ValidaFramework48._GetStateByTerminal();
                if (ValidaFramework48.SOIncompatible)
                {
                    oPanelAviso = new SOIncompatibleAviso();

                    //Ventana con informacion a los clientes con sistema operativo no compatible
                    cWeb = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores1.html";
                    cTextoBotonSalir = "&Cerrar";
                    lVerOtrosOrdenadores = false;
                }
                else if (stado == ValidaFramework48.State.PendingRestart || stado == ValidaFramework48.State.NewPendingRestart)
                {
                    oPanelAviso = new FrameworkPendienteReinicio();

                    //Ventana con informacion a los clientes con framework instalado pendiente de reiniciar
                    cWeb = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores3.html";
                    lVerOtrosOrdenadores = false;
                }
                else
                {
                    // This check may assign the panel through ref. When it returns true, none of
                    // the later branches are tried.
                    bool bObligadoEnvioAPROenVerifactu = ObligadoEnvioAPROenVerifactu(ref oPanelAviso);

                    if (!bObligadoEnvioAPROenVerifactu)
                    {
                        // The reminder appears from the obtained date onward, including that day
                        // itself, because dates are compared with >=. It also requires a
                        // non-accounting-only flavor and an active module with Verifactu
                        // installed.
                        if (!lSoloContabilidad && lModuloFactucert && lVerifactuInstalado && dtFechaVerifactu.HasValue &&
                            DateTime.Today.Date >= Convert.ToDateTime(dtFechaVerifactu).Date)
                        {
                            oPanelAviso = new VerifactuMantenteActualizado();
                        }
                        else if (stado == ValidaFramework48.State.UnInstalled)
                        {
                            oPanelAviso = new FrameworkNoInstalado();

                            //Ventana con informacion a los clientes con framework instalado
                            cWeb = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores2.html";
                            lVerOtrosOrdenadores = false;
                        }
                        else if (stado == ValidaFramework48.State.NoAdministrador)
                        {
                            oPanelAviso = new FrameworkAdministrador();

                            //Ventana con informacion a los clientes con permisos de administrador
                            cWeb = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores2.html";
                            lVerOtrosOrdenadores = false;
                        }
                        else if (stado == ValidaFramework48.State.Error)
                        {
                            oPanelAviso = new FrameworkError();

                            //Ventana con informacion a los clientes con fallo en la instalacion de Framework.
                            cWeb = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores4.html";
                            lVerOtrosOrdenadores = false;
                        }
                        else if (!ValidaFramework48._GetTerminalesCompatibles())
                        {
                            oPanelAviso = new OrdenadoresNoCompatiblesAviso();
                        }
                    }
                }   
            }

            // Every chosen panel is created in the menu, but the separate alert window opens only
            // for branches that set a URL. The Verifactu reminder, the incompatible-terminals
            // panel and any panel from the APRO check leave it blank.
            if (oPanelAviso != null)
            {
                _CreateWarning(oPanelAviso);

                if (!String.IsNullOrWhiteSpace(cWeb))
                {
                    AvisoOrdenadorNOCompatible(cWeb, cTextoBotonSalir, lVerOtrosOrdenadores);
                }
            }

            // The library check runs only when no warning was chosen or when the warning is the
            // Verifactu reminder.
            if (oPanelAviso == null || oPanelAviso is VerifactuMantenteActualizado)
            {
                // Skipped while an update task is still running, or while the worker is busy,
                // since starting a busy BackgroundWorker throws.
                if (!_IsUpdating && !_CheckLibrerias.IsBusy)
                {
                    //Controlo que no se haya hecho la comprobación de actualizar.
                    if (oPanelAviso != null)
                    {
                        ShowingAviso = false; //Solo permito que se muestre un aviso y se de error al hacer actualizaciones cuando no haya otro aviso.
                    }
                    _CheckLibrerias.RunWorkerAsync();
                }
            }
        }

    }
}
