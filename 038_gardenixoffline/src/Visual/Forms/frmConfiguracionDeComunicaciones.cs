/*
 * Edits one communications configuration record through a ConfComOffline object that the base
 * maintenance form holds in _ewMante. OnLoad casts that object and gives it to every embedded user
 * control. _Binding then binds those controls, shows or hides the add-on tabs, locks controls by
 * maintenance state and opens the Conexión sub-tab. _Guardar checks the connection, the
 * send/receive choice, incompatible add-on keys and at least one selected group per direction,
 * then saves users before deferring to the base save. New and edit actions, and state changes into
 * those modes, are refused unless the process runs as administrator.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Visual.UserControls;
using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Collections.Generic;
using gardenix.offline.DataAccess.Repository;
using brinoria.db;
using brinoria.images.Properties;

using brinoria.@global;
using brinoria.ewbase;
using Resources = gardenix.offline.Properties.Resources;

namespace gardenix.offline.Visual.Forms
{
    public class frmConfiguracionDeComunicaciones : FormMante
    {
        /// <summary>
        /// Typed view of _ewMante, assigned only in OnLoad; it stays null until OnLoad runs, which
        /// is why _Binding calls OnLoad when it finds it null.
        /// </summary>
        public ConfComOffline _Negocio;
        /// <summary>
        /// Computed from the maintenance state in _BloquearControles and reused by SetReadOnlyTabs,
        /// including the calls made after every switch to the send or receive page.
        /// </summary>
        bool _lReadOnly = false;
       
        /// <summary>
        /// Assigned only in ConstructorPrivado, so it is set only when EW_GLOBAL._EsEjecutable is
        /// true; SetReadOnlyTabs and OnShown read it directly.
        /// </summary>
        private OfflineConfig _offlineConfig;

        /// <summary>
        /// Set only while the state-change handler calls Cancelar(); any state change raised during
        /// that call returns at once instead of showing the permission message again.
        /// </summary>
        private bool cancelando;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tpCfgEnvio;
        private System.Windows.Forms.TabPage tpCfgRecepcion;
        private System.Windows.Forms.TabPage tpUsuarios;
        private brinoria.objetos.ewtabcontrol TabControlComunicacion;
        private System.Windows.Forms.TabPage tpConnex;
        private System.Windows.Forms.TabPage tpConfig;
        private gardenix.offline.Visual.UserControls.ConfiguracionPeriodicidadEnvioRecepcionUC configuracionPeriodicidadEnvioRecepcionUC;
        private brinoria.objetos.ewlabel ewlabelTipoOperativa;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        private gardenix.offline.Visual.UserControls.FtpConfigUC ftpConfigUC;
        private brinoria.objetos.ewtabcontrol TabControlEnvio;
        private System.Windows.Forms.TabPage tpEnvioDatos;
        private System.Windows.Forms.TabPage tpEnvioAddons;
        private gardenix.offline.Visual.UserControls.ConfigComunicaEnvioRecepcionDatos configComunicaEnvioDatos;
        private gardenix.offline.Visual.UserControls.ConfigComunicaEnvioRecepcionDatos configComunicaEnvioAddons;
        private brinoria.objetos.ewtabcontrol TabControlRecepcion;
        private System.Windows.Forms.TabPage tpRecepcionDatos;
        private gardenix.offline.Visual.UserControls.ConfigComunicaEnvioRecepcionDatos configComunicaRecepcionDatos;
        private System.Windows.Forms.TabPage tpRecepcionAddons;
        private gardenix.offline.Visual.UserControls.ConfigComunicaEnvioRecepcionDatos configComunicaRecepcionAddons;
        private gardenix.offline.Visual.UserControls.ConfigComunicaUsuarios configComunicaUsuarios;



        #region constructors

        /// <summary>
        /// InitializeComponent must run first so the designer controls exist; the dependency lookup
        /// in ConstructorPrivado is made only when EW_GLOBAL._EsEjecutable is true.
        /// </summary>
        public frmConfiguracionDeComunicaciones() : base()
        {
            InitializeComponent();

            _Pantalla = "CONFCOMU";

            if (EW_GLOBAL._EsEjecutable)
            {
                ConstructorPrivado();
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the object in _ewMante; _Negocio is
        /// not filled until OnLoad.
        /// </summary>
        public frmConfiguracionDeComunicaciones(ConfComOffline negocio) : this()
        {
            this._ewMante = negocio;
        }

        private void ConstructorPrivado()
        {
            _Relleno = '0';

            // Fetches the shared OfflineConfig from the dependency injector singleton; TIPOOFFLINE
            // is later read from it.
            _offlineConfig = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }

        #endregion

        protected override bool _CambiarPaginaBefore(TabPage toTabPage)
        {
            bool _Cambiar = base._CambiarPaginaBefore(toTabPage);

            return _Cambiar;
        }

        protected override void _CambiarPaginaAfter(TabPage toTabPage)
        {
            base._CambiarPaginaAfter(toTabPage);
            // After the base switches pages, landing on Cfg. Envío while _Negocio.Envio is false
            // sends the user back to the Configuración sub-tab (index 1) and warns;
            // SetReadOnlyTabs runs in both cases.
            if (this.ewtcPaginas.SelectedTab.Name == "tpCfgEnvio")
            {
                if (!_Negocio.Envio)
                {
                    SeleccionarPaginaComunicacion(1);
                    _MessageBox("No se puede acceder al apartado Cfg. Envío porque no se ha marcado check de envío de datos en pestaña Configuración de apartado Comunicación.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                SetReadOnlyTabs();

            }
            // Same rule for Cfg. Recepción, keyed on _Negocio.Recepcion.
            if (this.ewtcPaginas.SelectedTab.Name == "tpCfgRecepcion")
            {
                if (!_Negocio.Recepcion)
                {
                    SeleccionarPaginaComunicacion(1);
                    _MessageBox("No se puede acceder al apartado Cfg. Recepción porque no se ha marcado check de recepción de datos en pestaña Configuración de apartado Comunicación.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                SetReadOnlyTabs();

            }
        }

        /// <summary>
        /// Selects the first main page, the one holding TabControlComunicacion after the designer's
        /// SetChildIndex ordering, then sub-tab nComunica: 0 is Conexión and 1 is Configuración,
        /// following the order they were added.
        /// </summary>
        private void SeleccionarPaginaComunicacion(int nComunica)
        {
            this.ewtcPaginas.SelectTab(0);
            this.TabControlComunicacion.SelectTab(nComunica);
        }

        protected override void _Binding()
        {
            base._Binding();

            //Con dbl.click llega con valor nulo por los datos suministrados
            if (_Negocio == null)
            {
                // Re-running OnLoad casts _ewMante again and pushes it into all seven user
                // controls; base.OnLoad receives null event args here.
                OnLoad(null);
            }

            // The connection control binds when EditConexiones is true. Otherwise && binds tighter
            // than ||, so it binds while editing, or while entering a new record with _IdConf ==
            // 0; entering new with _IdConf 5 skips it.
            if (_Negocio.EditConexiones == true)
            {
                ftpConfigUC._Binding();
            }
            else
            {
                if (_Negocio._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _Negocio._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && _Negocio._IdConf == 0)
                {
                    ftpConfigUC._Binding();
                }
            }

            configuracionPeriodicidadEnvioRecepcionUC._Binding();

            // The four grid bindings run with the screen locked; the flag pairs are (true,false)
            // send data, (true,true) send add-ons, (false,false) receive data and (false,true)
            // receive add-ons.
            _LockScreen(true);
            configComunicaEnvioDatos._Binding(true, false);
            configComunicaEnvioAddons._Binding(true, true);
            // The Contains checks let _Binding run repeatedly without removing or adding the
            // add-ons tab twice; a re-added tab goes to the end of TabPages.
            if (!configComunicaEnvioAddons._Visible)
            {
                if (TabControlEnvio.TabPages.Contains(tpEnvioAddons)) TabControlEnvio.TabPages.Remove(tpEnvioAddons);
            }
            else
            {
                if (!TabControlEnvio.TabPages.Contains(tpEnvioAddons)) TabControlEnvio.TabPages.Add(tpEnvioAddons);
            }

            configComunicaRecepcionDatos._Binding(false, false);
            configComunicaRecepcionAddons._Binding(false, true);
            if (!configComunicaRecepcionAddons._Visible)
            {
                if (TabControlRecepcion.TabPages.Contains(tpRecepcionAddons)) TabControlRecepcion.TabPages.Remove(tpRecepcionAddons);
            }
            else
            {
                if (!TabControlRecepcion.TabPages.Contains(tpRecepcionAddons)) TabControlRecepcion.TabPages.Add(tpRecepcionAddons);
            }


            _LockScreen(false);

            configComunicaUsuarios._Binding();

            // Locking runs after all bindings so the read-only flags land on freshly bound
            // controls; the view then always opens on Conexión.
            _BloquearControles();
            
            SeleccionarPaginaComunicacion(0);
        }

        protected override void _Cancelar()
        {
            // After the base cancel, the form closes when _AsistConfig is set.
            base._Cancelar();

            if (_Negocio._AsistConfig)
            {
                Close();
            }
        }

        protected override bool _Guardar()
        {
            // With _Conexion 0, a test already run by the control is accepted; otherwise
            // ProbarConfiguracion(true) must pass or the save stops, and only then is
            // SetCadenaEncriptada called. Any other value runs the OneDrive configuration test and
            // continues.
            if (_Negocio._Conexion == 0)
            {
                if (!ftpConfigUC.ComprobacionEjecutada && !ftpConfigUC.ProbarConfiguracion(true))
                {
                    return false;
                }
                _Negocio.SetCadenaEncriptada();
            }
            else
            {
                ftpConfigUC._OneDriveConfig.ProbarConfiguracion();
            }

            // Each failed check sets _Negocio._Error_Message and returns false, so later checks
            // and the user save do not run.
            if (!_Negocio.Envio && !this._Negocio.Recepcion)
                {
                    _Negocio._Error_Message = "Debe configurar Envío o Recepción como mínimo.";
                    return false;
                }

            // Checked only when the "tpv" module is active: selecting both keys 6 and 95 among the
            // add-ons of either direction rejects the save.
            if (EW_GLOBAL._ModuloActivo("tpv"))
            {
                bool incompatibleEnvios = false;
                Dictionary<int, string> claves = configComunicaEnvioAddons.GetClaves(true);
                if (claves.ContainsKey(6) && claves.ContainsKey(95)) incompatibleEnvios = true;

                bool incompatibleRecepciones = false;
                Dictionary<int, string> claves2 = configComunicaRecepcionAddons.GetClaves(true);
                if (claves2.ContainsKey(6) && claves2.ContainsKey(95)) incompatibleRecepciones = true;

                if (incompatibleEnvios || incompatibleRecepciones)
                {
                    // y joins the two parts: when both directions clash, the text reads
                    // "configuración de envío y configuración de recepción" before two line breaks
                    // and the explanation.
                    string y = "";
                    string msg = "Opciones incompatibles en la ";
                    if (incompatibleEnvios)
                    {
                        msg += y + "configuración de envío ";
                        y = "y ";
                    }
                    if (incompatibleRecepciones)
                    {
                        msg += y + "configuración de recepción ";
                    }
                    msg += Environment.NewLine + Environment.NewLine + "Los tipos de datos ‘Documentos y movimientos arqueados’ y ‘Documentos y movimientos no arqueados’ traspasan la misma información con la diferencia de que con el primero se traspasan los datos que ya se hayan arqueado junto con los arqueos de caja y en el segundo se traspasa la misma información, pero cuando no está arqueada por lo que no es posible seleccionar ambos tipos de dato." + Environment.NewLine;
                    _Negocio._Error_Message = msg;
                    return false;
                }
            }

            // The non-short-circuit | calls RevisarDatos on both send controls even when the first
            // returns true; the save passes if either returns true.
            if (this._Negocio.Envio && !(configComunicaEnvioDatos.RevisarDatos() | configComunicaEnvioAddons.RevisarDatos()))
            {
                _Negocio._Error_Message = "Debe marcar un grupo como mínimo en configuración de envío.";
                return false;
            }

            if (this._Negocio.Recepcion && !(configComunicaRecepcionDatos.RevisarDatos() | configComunicaRecepcionAddons.RevisarDatos()))
            {
                _Negocio._Error_Message = "Debe marcar un grupo como mínimo en configuración de recepción.";
                return false;
            }

            // Users are saved with the current _IdConf before base._Guardar runs, whatever the
            // base save then returns.
            configComunicaUsuarios._Guardar(this._Negocio._IdConf);

            return base._Guardar();
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // Reset first so any state not listed below leaves the screen editable.
            _lReadOnly = false;

            switch (_Negocio._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    {
                        _lReadOnly = true;
                        break;
                    }
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    {
                        _lReadOnly = true;
                        break;
                    }
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:

                    _lReadOnly = false;
                    break;
            }

            // The connection and periodicity controls follow _lReadOnly directly, unlike the
            // send/receive grids handled in SetReadOnlyTabs.
            configuracionPeriodicidadEnvioRecepcionUC._ReadOnly = _lReadOnly;
            ftpConfigUC._ReadOnly = _lReadOnly;

            if (_Negocio.EditConexiones == false)
            {
                // With EditConexiones false the whole connection control is disabled, whatever the
                // state; nothing in this form enables it again.
                ftpConfigUC.Enabled = false;
            }
            SetReadOnlyTabs();
        }

        private void SetReadOnlyTabs()
        {
            // Only a TIPOOFFLINE value of "CENTRAL" lets the four send/receive grids follow
            // _lReadOnly; any other value, "SUCURSAL" included, keeps them read-only. The users
            // grid always follows _lReadOnly.
            if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "CENTRAL")
            {
                configComunicaEnvioDatos._ReadOnly = _lReadOnly;
                configComunicaEnvioAddons._ReadOnly = _lReadOnly;
                configComunicaRecepcionDatos._ReadOnly = _lReadOnly;
                configComunicaRecepcionAddons._ReadOnly = _lReadOnly;
            }
            else
            {
                configComunicaEnvioDatos._ReadOnly = true;
                configComunicaEnvioAddons._ReadOnly = true;
                configComunicaRecepcionDatos._ReadOnly = true;
                configComunicaRecepcionAddons._ReadOnly = true;
            }

            configComunicaUsuarios._ReadOnly = _lReadOnly;
        }


        #region iconos y títulos
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();

            // Keys must match the tab page Name values set in InitializeComponent, "tpGeneral"
            // being the inherited page.
            this._ImagenesOpciones.Add("tpGeneral", Resources.icon_broadcast_2x);
            this._ImagenesOpciones.Add("tpCfgEnvio", Resources.enviar_offline_32x32);
            this._ImagenesOpciones.Add("tpCfgRecepcion", Resources.recibir_offline_32x32);
            this._ImagenesOpciones.Add("tpUsuarios", Resources.icon_user_grey_x2);
        }
        #endregion


        #region eventos


        /// <summary>
        /// Muestra el tipo de operativa (central o sucursal).
        /// Suscribe eventos.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // A failure reading the configuration is logged through DB.Registrar_Error and does
            // not stop event subscription; a value that is neither type leaves the designer text
            // "Central".
            try
            {
                base.OnShown(e);
                if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "CENTRAL")
                {
                    ewlabelTipoOperativa.Text = "Central";
                }
                else if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "SUCURSAL")
                {
                    ewlabelTipoOperativa.Text = "Sucursal";
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            if (!DesignMode)
            {
                SuscripcionEventos();
            }


        }

        /// <summary>
        /// Cerrando form cancela suscripción eventos.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Unsubscribing after the base closing logic stops the maintenance object from calling
            // back into a closed form.
            CancelarSuscripcionEventos();
        }

        /// <summary>
        /// Cancela suscripción a eventos
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            // A non-null _Negocio means the cast of _ewMante succeeded, so both names refer to the
            // same object here.
            if (_Negocio != null)
            {
                _ewMante._Mantenimiento_Estado_Change -= EventoMante__Mantenimiento_Estado_Change;
            }
        }

        /// <summary>
        /// Suscribe a eventos
        /// </summary>
        private void SuscripcionEventos()
        {
            if (_Negocio != null)
            {
                _ewMante._Mantenimiento_Estado_Change += EventoMante__Mantenimiento_Estado_Change;
            }
        }


        /// <summary>
        /// Callback de _Nuevo (mantenimiento cambia a estado Nuevo).
        /// Deshabilita el mantenimiento si el usuario no es administrador.
        /// </summary>
        protected override void _Nuevo()
        {
            // Non-administrators get the message and nothing changes; with _AsistConfig set, new
            // is ignored without any message.
            if (!FUNCTIONS.IsAdministrator())
            {
                MostrarMensajePermisosAdministradorRequeridos();
                return;
            }
            if (_Negocio._AsistConfig)
            {
                return;
            }
            else
            {
                base._Nuevo();
            }
        }

        /// <summary>
        /// Callback de _Editar (mantenimiento cambia a estado Editar).
        /// Deshabilita el mantenimiento si el usuario no es administrador.
        /// </summary>
        protected override void _Editar()
        {
            if (!FUNCTIONS.IsAdministrator())
            {
                MostrarMensajePermisosAdministradorRequeridos();
                return;
            }
            base._Editar();
        }

        /// <summary>
        /// Callback del cambio de estado del mantenimiento
        /// </summary>
        /// <param name="teEstado">Nuevo estado</param>
        private void EventoMante__Mantenimiento_Estado_Change(ewMante._EstadosMantenimiento teEstado)
        {
            if (cancelando) return;

            // Catches state changes into new or edit mode that do not pass through _Nuevo or
            // _Editar, and cancels them for non-administrators.
            if (teEstado == ewMante._EstadosMantenimiento.EntrandoNuevo ||
                teEstado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (!FUNCTIONS.IsAdministrator())
                {
                    MostrarMensajePermisosAdministradorRequeridos();
                    cancelando = true;
                    Cancelar();
                    cancelando = false;
                }
            }
        }

        /// <summary>
        /// Visualiza el mensaje informando al usuario que no tiene los permisos necesarios.
        /// </summary>
        private static void MostrarMensajePermisosAdministradorRequeridos()
        {
            // Static because it uses only FUNCTIONS._MessageBox and no form state.
            FUNCTIONS._MessageBox("Este mantenimiento requiere ejecutarse como administrador. Botón derecho sobre el icono, Ejecutar como administrador. ", "Permisos administrador",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
        }
        #endregion


        protected override void OnLoad(EventArgs e)
        {
            // The as cast yields null when _ewMante is not a ConfComOffline; every control gets
            // this same instance before base.OnLoad runs.
            _Negocio = this._ewMante as ConfComOffline;

            ftpConfigUC._Negocio = _Negocio;
            configuracionPeriodicidadEnvioRecepcionUC._Negocio = _Negocio;
            configComunicaEnvioDatos._Negocio = _Negocio;
            configComunicaEnvioAddons._Negocio = _Negocio;
            configComunicaRecepcionDatos._Negocio = _Negocio;
            configComunicaRecepcionAddons._Negocio = _Negocio;
            configComunicaUsuarios._Negocio = _Negocio;

            base.OnLoad(e);
            if (!DesignMode)
            {
                // The code box is forced visible and 30 wide; the designer limits it to two
                // characters.
                ewtextboxCodigo.Width = 30;
                ewtextboxCodigo.Visible = true;
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds Cfg. Envío, Cfg. Recepción and Usuarios beside the inherited general page, each
        /// send/receive page holding a nested data/add-ons tab control. _CambiarPaginaAfter,
        /// _PrepararImagenesOpciones and SeleccionarPaginaComunicacion rely on the Names and child
        /// order set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tpCfgEnvio = new System.Windows.Forms.TabPage();
            this.TabControlEnvio = new brinoria.objetos.ewtabcontrol();
            this.tpEnvioDatos = new System.Windows.Forms.TabPage();
            this.tpEnvioAddons = new System.Windows.Forms.TabPage();
            this.tpCfgRecepcion = new System.Windows.Forms.TabPage();
            this.TabControlRecepcion = new brinoria.objetos.ewtabcontrol();
            this.tpRecepcionDatos = new System.Windows.Forms.TabPage();
            this.tpRecepcionAddons = new System.Windows.Forms.TabPage();
            this.tpUsuarios = new System.Windows.Forms.TabPage();
            this.TabControlComunicacion = new brinoria.objetos.ewtabcontrol();
            this.tpConnex = new System.Windows.Forms.TabPage();
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpConfig = new System.Windows.Forms.TabPage();
            this.ewlabelTipoOperativa = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.configComunicaEnvioDatos = new gardenix.offline.Visual.UserControls.ConfigComunicaEnvioRecepcionDatos();
            this.configComunicaEnvioAddons = new gardenix.offline.Visual.UserControls.ConfigComunicaEnvioRecepcionDatos();
            this.configComunicaRecepcionDatos = new gardenix.offline.Visual.UserControls.ConfigComunicaEnvioRecepcionDatos();
            this.configComunicaRecepcionAddons = new gardenix.offline.Visual.UserControls.ConfigComunicaEnvioRecepcionDatos();
            this.configComunicaUsuarios = new gardenix.offline.Visual.UserControls.ConfigComunicaUsuarios();
            this.ftpConfigUC = new gardenix.offline.Visual.UserControls.FtpConfigUC();
            this.configuracionPeriodicidadEnvioRecepcionUC = new gardenix.offline.Visual.UserControls.ConfiguracionPeriodicidadEnvioRecepcionUC();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpCfgEnvio.SuspendLayout();
            this.TabControlEnvio.SuspendLayout();
            this.tpEnvioDatos.SuspendLayout();
            this.tpEnvioAddons.SuspendLayout();
            this.tpCfgRecepcion.SuspendLayout();
            this.TabControlRecepcion.SuspendLayout();
            this.tpRecepcionDatos.SuspendLayout();
            this.tpRecepcionAddons.SuspendLayout();
            this.tpUsuarios.SuspendLayout();
            this.TabControlComunicacion.SuspendLayout();
            this.tpConnex.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            this.tpConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.No;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxCodigo.MaxLength = 2;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1008, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewlabelTipoOperativa);
            this.tabPageCodigoNombre.Controls.Add(this.ewlabel1);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabel1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelTipoOperativa, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Controls.Add(this.tpCfgEnvio);
            this.ewtcPaginas.Controls.Add(this.tpCfgRecepcion);
            this.ewtcPaginas.Controls.Add(this.tpUsuarios);
            this.ewtcPaginas.Size = new System.Drawing.Size(1008, 506);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpUsuarios, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCfgRecepcion, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCfgEnvio, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.TabControlComunicacion);
            this.tpGeneral.Size = new System.Drawing.Size(1000, 474);
            this.tpGeneral.Text = "Comunicación";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 678);
            this._oToolStripContainer.Size = new System.Drawing.Size(1008, 678);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(30262, 17);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(30262, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(30276, 1);
            // 
            // tpCfgEnvio
            // 
            this.tpCfgEnvio.BackColor = System.Drawing.SystemColors.Control;
            this.tpCfgEnvio.Controls.Add(this.TabControlEnvio);
            this.tpCfgEnvio.Location = new System.Drawing.Point(4, 28);
            this.tpCfgEnvio.Name = "tpCfgEnvio";
            this.tpCfgEnvio.Size = new System.Drawing.Size(1000, 474);
            this.tpCfgEnvio.TabIndex = 1;
            this.tpCfgEnvio.Text = "Cfg. Envío";
            // 
            // TabControlEnvio
            // 
            this.TabControlEnvio._NavegacionTeclasEspeciales = false;
            this.TabControlEnvio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.TabControlEnvio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.TabControlEnvio.Controls.Add(this.tpEnvioDatos);
            this.TabControlEnvio.Controls.Add(this.tpEnvioAddons);
            this.TabControlEnvio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TabControlEnvio.Location = new System.Drawing.Point(0, 0);
            this.TabControlEnvio.Name = "TabControlEnvio";
            this.TabControlEnvio.SelectedIndex = 0;
            this.TabControlEnvio.Size = new System.Drawing.Size(1000, 474);
            this.TabControlEnvio.TabIndex = 1;
            // 
            // tpEnvioDatos
            // 
            this.tpEnvioDatos.BackColor = System.Drawing.SystemColors.Control;
            this.tpEnvioDatos.Controls.Add(this.configComunicaEnvioDatos);
            this.tpEnvioDatos.Location = new System.Drawing.Point(4, 25);
            this.tpEnvioDatos.Name = "tpEnvioDatos";
            this.tpEnvioDatos.Padding = new System.Windows.Forms.Padding(3);
            this.tpEnvioDatos.Size = new System.Drawing.Size(992, 445);
            this.tpEnvioDatos.TabIndex = 0;
            this.tpEnvioDatos.Text = "Datos generales";
            // 
            // tpEnvioAddons
            // 
            this.tpEnvioAddons.BackColor = System.Drawing.SystemColors.Control;
            this.tpEnvioAddons.Controls.Add(this.configComunicaEnvioAddons);
            this.tpEnvioAddons.Location = new System.Drawing.Point(4, 25);
            this.tpEnvioAddons.Name = "tpEnvioAddons";
            this.tpEnvioAddons.Padding = new System.Windows.Forms.Padding(3);
            this.tpEnvioAddons.Size = new System.Drawing.Size(992, 445);
            this.tpEnvioAddons.TabIndex = 1;
            this.tpEnvioAddons.Text = "Add-ons";
            // 
            // tpCfgRecepcion
            // 
            this.tpCfgRecepcion.BackColor = System.Drawing.SystemColors.Control;
            this.tpCfgRecepcion.Controls.Add(this.TabControlRecepcion);
            this.tpCfgRecepcion.Location = new System.Drawing.Point(4, 28);
            this.tpCfgRecepcion.Name = "tpCfgRecepcion";
            this.tpCfgRecepcion.Size = new System.Drawing.Size(1000, 474);
            this.tpCfgRecepcion.TabIndex = 2;
            this.tpCfgRecepcion.Text = "Cfg. Recepción";
            // 
            // TabControlRecepcion
            // 
            this.TabControlRecepcion._NavegacionTeclasEspeciales = false;
            this.TabControlRecepcion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.TabControlRecepcion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.TabControlRecepcion.Controls.Add(this.tpRecepcionDatos);
            this.TabControlRecepcion.Controls.Add(this.tpRecepcionAddons);
            this.TabControlRecepcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TabControlRecepcion.Location = new System.Drawing.Point(0, 0);
            this.TabControlRecepcion.Name = "TabControlRecepcion";
            this.TabControlRecepcion.SelectedIndex = 0;
            this.TabControlRecepcion.Size = new System.Drawing.Size(1000, 474);
            this.TabControlRecepcion.TabIndex = 2;
            // 
            // tpRecepcionDatos
            // 
            this.tpRecepcionDatos.BackColor = System.Drawing.SystemColors.Control;
            this.tpRecepcionDatos.Controls.Add(this.configComunicaRecepcionDatos);
            this.tpRecepcionDatos.Location = new System.Drawing.Point(4, 25);
            this.tpRecepcionDatos.Name = "tpRecepcionDatos";
            this.tpRecepcionDatos.Padding = new System.Windows.Forms.Padding(3);
            this.tpRecepcionDatos.Size = new System.Drawing.Size(992, 445);
            this.tpRecepcionDatos.TabIndex = 0;
            this.tpRecepcionDatos.Text = "Datos generales";
            // 
            // tpRecepcionAddons
            // 
            this.tpRecepcionAddons.BackColor = System.Drawing.SystemColors.Control;
            this.tpRecepcionAddons.Controls.Add(this.configComunicaRecepcionAddons);
            this.tpRecepcionAddons.Location = new System.Drawing.Point(4, 25);
            this.tpRecepcionAddons.Name = "tpRecepcionAddons";
            this.tpRecepcionAddons.Padding = new System.Windows.Forms.Padding(3);
            this.tpRecepcionAddons.Size = new System.Drawing.Size(992, 445);
            this.tpRecepcionAddons.TabIndex = 1;
            this.tpRecepcionAddons.Text = "Add-ons";
            // 
            // tpUsuarios
            // 
            this.tpUsuarios.BackColor = System.Drawing.SystemColors.Control;
            this.tpUsuarios.Controls.Add(this.configComunicaUsuarios);
            this.tpUsuarios.Location = new System.Drawing.Point(4, 28);
            this.tpUsuarios.Name = "tpUsuarios";
            this.tpUsuarios.Size = new System.Drawing.Size(1000, 474);
            this.tpUsuarios.TabIndex = 3;
            this.tpUsuarios.Text = "Usuarios";
            // 
            // TabControlComunicacion
            // 
            this.TabControlComunicacion._NavegacionTeclasEspeciales = false;
            this.TabControlComunicacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.TabControlComunicacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.TabControlComunicacion.Controls.Add(this.tpConnex);
            this.TabControlComunicacion.Controls.Add(this.tpConfig);
            this.TabControlComunicacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlComunicacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TabControlComunicacion.Location = new System.Drawing.Point(3, 3);
            this.TabControlComunicacion.Name = "TabControlComunicacion";
            this.TabControlComunicacion.SelectedIndex = 0;
            this.TabControlComunicacion.Size = new System.Drawing.Size(994, 468);
            this.TabControlComunicacion.TabIndex = 0;
            // 
            // tpConnex
            // 
            this.tpConnex.BackColor = System.Drawing.SystemColors.Control;
            this.tpConnex.Controls.Add(this.ftpConfigUC);
            this.tpConnex.Controls.Add(this.ewPanelTitulo);
            this.tpConnex.Location = new System.Drawing.Point(4, 25);
            this.tpConnex.Name = "tpConnex";
            this.tpConnex.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnex.Size = new System.Drawing.Size(986, 439);
            this.tpConnex.TabIndex = 0;
            this.tpConnex.Text = "Conexión";
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(1127, 27);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Seleccione el tipo de conexión que usará para las comunicaciones";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new System.Drawing.Point(0, 3);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(1127, 27);
            this.ewPanelTitulo.TabIndex = 2;
            // 
            // tpConfig
            // 
            this.tpConfig.BackColor = System.Drawing.SystemColors.Control;
            this.tpConfig.Controls.Add(this.configuracionPeriodicidadEnvioRecepcionUC);
            this.tpConfig.Location = new System.Drawing.Point(4, 25);
            this.tpConfig.Name = "tpConfig";
            this.tpConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfig.Size = new System.Drawing.Size(986, 439);
            this.tpConfig.TabIndex = 1;
            this.tpConfig.Text = "Configuración";
            // 
            // ewlabelTipoOperativa
            // 
            this.ewlabelTipoOperativa._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelTipoOperativa._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Green;
            this.ewlabelTipoOperativa.AutoSize = true;
            this.ewlabelTipoOperativa.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTipoOperativa.ForeColor = System.Drawing.Color.Green;
            this.ewlabelTipoOperativa.Location = new System.Drawing.Point(839, 34);
            this.ewlabelTipoOperativa.Name = "ewlabelTipoOperativa";
            this.ewlabelTipoOperativa.Size = new System.Drawing.Size(73, 25);
            this.ewlabelTipoOperativa.TabIndex = 7;
            this.ewlabelTipoOperativa.Text = "Central";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(841, 10);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(115, 17);
            this.ewlabel1.TabIndex = 7;
            this.ewlabel1.Text = "Tipo de operativa:";
            // 
            // configComunicaEnvioDatos
            // 
            this.configComunicaEnvioDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configComunicaEnvioDatos.Location = new System.Drawing.Point(3, 3);
            this.configComunicaEnvioDatos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.configComunicaEnvioDatos.Name = "configComunicaEnvioDatos";
            this.configComunicaEnvioDatos.Size = new System.Drawing.Size(986, 439);
            this.configComunicaEnvioDatos.TabIndex = 3;
            // 
            // configComunicaEnvioAddons
            // 
            this.configComunicaEnvioAddons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configComunicaEnvioAddons.Location = new System.Drawing.Point(3, 3);
            this.configComunicaEnvioAddons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.configComunicaEnvioAddons.Name = "configComunicaEnvioAddons";
            this.configComunicaEnvioAddons.Size = new System.Drawing.Size(986, 439);
            this.configComunicaEnvioAddons.TabIndex = 0;
            // 
            // configComunicaRecepcionDatos
            // 
            this.configComunicaRecepcionDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configComunicaRecepcionDatos.Location = new System.Drawing.Point(3, 3);
            this.configComunicaRecepcionDatos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.configComunicaRecepcionDatos.Name = "configComunicaRecepcionDatos";
            this.configComunicaRecepcionDatos.Size = new System.Drawing.Size(986, 439);
            this.configComunicaRecepcionDatos.TabIndex = 3;
            // 
            // configComunicaRecepcionAddons
            // 
            this.configComunicaRecepcionAddons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configComunicaRecepcionAddons.Location = new System.Drawing.Point(3, 3);
            this.configComunicaRecepcionAddons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.configComunicaRecepcionAddons.Name = "configComunicaRecepcionAddons";
            this.configComunicaRecepcionAddons.Size = new System.Drawing.Size(986, 439);
            this.configComunicaRecepcionAddons.TabIndex = 0;
            // 
            // configComunicaUsuarios
            // 
            this.configComunicaUsuarios._ReadOnly = false;
            this.configComunicaUsuarios.Location = new System.Drawing.Point(6, 4);
            this.configComunicaUsuarios.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.configComunicaUsuarios.Name = "configComunicaUsuarios";
            this.configComunicaUsuarios.Size = new System.Drawing.Size(1007, 477);
            this.configComunicaUsuarios.TabIndex = 0;
            // 
            // ftpConfigUC
            // 
            this.ftpConfigUC._ReadOnly = false;
            this.ftpConfigUC.AutoSize = true;
            this.ftpConfigUC.Location = new System.Drawing.Point(4, 37);
            this.ftpConfigUC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ftpConfigUC.Name = "ftpConfigUC";
            this.ftpConfigUC.Size = new System.Drawing.Size(945, 724);
            this.ftpConfigUC.TabIndex = 4;
            // 
            // configuracionPeriodicidadEnvioRecepcionUC
            // 
            this.configuracionPeriodicidadEnvioRecepcionUC._ReadOnly = false;
            this.configuracionPeriodicidadEnvioRecepcionUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configuracionPeriodicidadEnvioRecepcionUC.EmailParaNotificarEnvio = "";
            this.configuracionPeriodicidadEnvioRecepcionUC.EmailParaNotificarRecepcion = "";
            this.configuracionPeriodicidadEnvioRecepcionUC.EnvioActivo = false;
            this.configuracionPeriodicidadEnvioRecepcionUC.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configuracionPeriodicidadEnvioRecepcionUC.HoraParaEnvio = "";
            this.configuracionPeriodicidadEnvioRecepcionUC.HoraParaRecepcion = "";
            this.configuracionPeriodicidadEnvioRecepcionUC.Location = new System.Drawing.Point(3, 3);
            this.configuracionPeriodicidadEnvioRecepcionUC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.configuracionPeriodicidadEnvioRecepcionUC.MinimumSize = new System.Drawing.Size(900, 400);
            this.configuracionPeriodicidadEnvioRecepcionUC.Name = "configuracionPeriodicidadEnvioRecepcionUC";
            this.configuracionPeriodicidadEnvioRecepcionUC.NotificarEnvio = false;
            this.configuracionPeriodicidadEnvioRecepcionUC.NotificarRecepcion = false;
            this.configuracionPeriodicidadEnvioRecepcionUC.RecalcularStock = false;
            this.configuracionPeriodicidadEnvioRecepcionUC.RecepcionActiva = false;
            this.configuracionPeriodicidadEnvioRecepcionUC.Size = new System.Drawing.Size(980, 433);
            this.configuracionPeriodicidadEnvioRecepcionUC.TabIndex = 0;
            // 
            // frmConfiguracionDeComunicaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 711);
            this.Name = "frmConfiguracionDeComunicaciones";
            this.Text = "Mantenimiento de configuración de comunicaciones";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpCfgEnvio.ResumeLayout(false);
            this.TabControlEnvio.ResumeLayout(false);
            this.tpEnvioDatos.ResumeLayout(false);
            this.tpEnvioAddons.ResumeLayout(false);
            this.tpCfgRecepcion.ResumeLayout(false);
            this.TabControlRecepcion.ResumeLayout(false);
            this.tpRecepcionDatos.ResumeLayout(false);
            this.tpRecepcionAddons.ResumeLayout(false);
            this.tpUsuarios.ResumeLayout(false);
            this.TabControlComunicacion.ResumeLayout(false);
            this.tpConnex.ResumeLayout(false);
            this.tpConnex.PerformLayout();
            this.ewPanelTitulo.ResumeLayout(false);
            this.tpConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
