/*
 * Runs the account-based login dialog: OnLoad fills the account box and the notices from
 * _SageIDLogin, leaving the account field or pressing Aceptar turns the typed account into a user
 * code, and btAceptar_Click checks group, company and activation rules before awaiting the remote
 * login. On success it publishes the user code to the global variables, the VFP layer, config.ini
 * and the addons, then closes with DialogResult.OK. On failure, with no connection, or when a link
 * or notice is clicked, LoginAntiguo hands over to frmLogin and copies its result. _oUsuario is
 * the shared state: RefrescarUsuarioSage can replace its code and _ComprobarAccesoEmpresa can
 * switch its company. The constructors must build _usuarioDA and _SageIDLogin before
 * accionesConstructor runs the first access check.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.empresa;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.usuario.DataAccess;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using brinoria.functions;
using brinoria.objetos;
using System.ComponentModel;
using CallaBex.S50.WebView;
using CallaBex.S50.Addons;
using brinoria.formul.Forms;
using brinoria.formul;
using sage._50.UserControls;


namespace brinoria.usuario.Forms
{
    /// <summary>
    /// Este formulario es el que contiene la informaciÃ³n y ejecuta los mÃ©todos que gestionan la identificaciÃ³n del usuario
    /// </summary>
    /// <remarks>
    /// 2010-06-07
    /// Migrado de Fun_ewLogin.Prg
    /// </remarks>
    public class frmLoginSageID : FormDialog
    {
        #region Propiedades
        /// <summary>
        /// Obtiene o establece el objeto Usuario.
        /// </summary>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        public Usuario _Usuario
        {
            // Creates an empty Usuario on first read, so the getter never returns null, even
            // before a constructor that takes a user has run.
            get {

                if(_oUsuario == null)
                {                
                    _oUsuario = new Usuario();
                }

                return _oUsuario;
            }
            set
            {
                this._oUsuario = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el objeto Empresa.
        /// </summary>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        public string _Empresa
        {
            get {
                return _cEmpresa; 
            }
            set
            {
                // Only a different value that ewMante._ExisteRegistro<Empresa> accepts is stored;
                // an unknown code or the same code leaves _cEmpresa unchanged and raises no error.
                if(_cEmpresa != value)
                {
                    if (ewMante._ExisteRegistro<Empresa>(value))
                    {
                        this._cEmpresa = value;
                    }
                }
            }
        }
        #endregion


        private Usuario _oUsuario;
        /// <summary>
        /// Name of the user passed at construction; after a successful login it is sent to
        /// _CambioUsuario as the previous user.
        /// </summary>
        private string loginUser = "";
        private string _cEmpresa = "";
        private SageIDLogin _SageIDLogin;
        private IUsuarioDA _usuarioDA;
        private IWin32Window _oWindowOwner;
        /// <summary>
        /// Set when the Leave handler of txtCuentaSage has already run RefrescarUsuarioSage, so
        /// btAceptar_Click skips a second lookup; every click resets it.
        /// </summary>
        private bool _LeaveExecuted = false;
        /// <summary>
        /// True when the dialog was opened with an owner window; while true,
        /// _ComprobarAccesoEmpresa shows no no-access message. RefrescarUsuarioSage clears it once
        /// the user code changes.
        /// </summary>
        public bool _LoginInicial { get; set; } = false;
        /// <summary>
        /// Obtiene o establece si se ha realizado login completamente con sageID. Si acaba diciendo que tiene que loguear con usuario y contraseña se queda a false.
        /// </summary>
        public bool _LoginSageIDCompleto { get; set; } = false;

        /// <summary>
        /// Inicializa una nueva instancia del formulario.
        /// </summary>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>

        public frmLoginSageID()
        {
            // Quitamos la visibilidad del formulario al principio, dejando el fondo negro mientras se inicia
            this.Opacity = 0;

            InitializeComponent();


            ewSage50.Image = brinoria.images.Properties.Resources.logo_negro_login;
            
            // Reads the current company straight into the field, bypassing the existence check in
            // the _Empresa setter.
            this._cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            this._BotonAyuda = eAyudaContextual.Desactivada;

            btnCambioGrupo.Image = brinoria.images.Properties.Resources.search_16;
            _CambiarFuente = false;
            this.btnCambioGrupo._PropiedadesDeEstilos._AplicarEstilos = false;
            // Both helpers must exist before the chained constructors call accionesConstructor,
            // which queries _usuarioDA, and before OnLoad uses _SageIDLogin.
            this._usuarioDA = new UsuarioDA();
            this._SageIDLogin = new SageIDLogin();
        }

        /// <summary>
        /// Inicializa una nueva instancia del formulario a partir de un Usuario.
        /// </summary>
        /// <param name="toUsuario">Usuario.</param>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        public frmLoginSageID(Usuario toUsuario) : this()
        {          
            accionesConstructor(toUsuario);
        }

        /// <summary>
        /// Inicializa una nueva instancia del formulario a partir de un Usuario y de la ventana padre.
        /// </summary>
        /// <param name="toUsuario">Usuario.</param>
        /// <param name="toWindowOwner">Ventana padre.</param>
        /// <remarks>
        /// 2014-09-17
        /// </remarks>
        public frmLoginSageID(Usuario toUsuario, IWin32Window toWindowOwner) : this()
        {
            // With an owner window the dialog switches to the initial-login layout: the panel and
            // the hidden document buttons are moved and the client area grows to 810x680.
            if (toWindowOwner != null)
            {
                _LoginInicial = true;
                ewpanel1.Location = new Point(155, 54);

                btDocAceptar1.Location = new Point(737, 980);
                btDocCancelar1.Location = new Point(740, 980);

                this.ClientSize = new Size(810, 680);

                // Kept as the owner of the fallback frmLogin that LoginAntiguo opens.
                _oWindowOwner = toWindowOwner;

            }

            

            accionesConstructor(toUsuario);
        }

        /// <summary>
        /// Establece el objeto Usuario.
        /// </summary>
        /// <param name="toUsuario">Usuario.</param>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        public void _AccionesConstructor(Usuario toUsuario)
        {
            // Lets a caller reuse an existing instance with another user; it also records that
            // user's name as loginUser and reruns the company-access check.
            accionesConstructor(toUsuario);
        }

        /// <summary>
        /// disparador del OnLoad
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // fondo transparente para el moviment al ejecutar i tancar
            this.BackColor = Color.Black;

            // The DesignMode guard keeps the event wiring and the database lookups out of the
            // designer.
            if (this.DesignMode == false)
            {
                // The group box is read-only and not a tab stop; any focus it receives is passed
                // on to the link.
                ewtxtNombreGrupo.GotFocus += new System.EventHandler(ewtxtNombreGrupo_GotFocus);
                txtCuentaSage.Leave += TxtCuentaSage_Leave;


                //Si hay mÃ¡s de un grupo muestra el nombre del grupo, si no oculta los controles del grupo
                if (!string.IsNullOrWhiteSpace(DB.DbComunes)) { 


                string codigoGup = "";
                string nombreGup = "";
                List<string> listNombreGruposDesplegable = new List<string>();

                // The group row is hidden when there is at most one group or the group helper
                // reported an error. When DbComunes is blank this whole block is skipped and the
                // row keeps its designer visibility.
                if (GrupoempTools._Obtener_Numero_Grupos(out codigoGup, out nombreGup, out listNombreGruposDesplegable) <= 1 || !string.IsNullOrWhiteSpace(GrupoempTools._Error_Message))
                {
                    ewlblGrupoEmp.Visible = false;
                    ewtxtNombreGrupo.Visible = false;
                    ewpanel10.Visible = false;
                    ewpanel9.Visible = false;

                    btnCambioGrupo.Visible = false;
                }
                else
                {
                    // Looks up a value in gruposemp for the current group code and shows it in the
                    // read-only group box.
                    string codGrupoEmp = Convert.ToString(DB.SQLValor("gruposemp", "codigo", codigoGup, "nombre", "zallaviasys"));
                    ewtxtNombreGrupo.Text = codGrupoEmp;
                }
                }

                //inicializazación de las opciones
                //instalación con algún usuario sin Cuenta Sage
                if (_SageIDLogin.EsInstalacionLegacy())
                {
                    // In this branch both notices are shown and the link offers user-and-password
                    // login; clicking avisoFinal goes to LoginAntiguo(false).
                    avisoInicial.EstablecerAvisoLogin(PanelAviso.TipoAviso.OK, TipoMensaje.InfoInicio);
                    avisoInicial.Visible = true;

                    lkSinCuentaSage.Text = "Iniciar sesión con usuario y contraseña";

                    avisoFinal.EstablecerAvisoLogin(PanelAviso.TipoAviso.Warning, TipoMensaje.WarningFinal);
                    avisoFinal.Visible = true;
                    avisoFinal.LoginAvisoClick += AvisoFinal_LoginAvisoClick;
                }
                //ya se ha hecho el login con Cuenta Sage
                else
                {
                    // In this branch the initial notice, and its click to the fallback, appear
                    // only when ExistenUsuariosSinCuentaSage reports such users; without them the
                    // fallback link is hidden as well.
                    if (_SageIDLogin.ExistenUsuariosSinCuentaSage())
                    {
                        avisoInicial.EstablecerAvisoLogin(PanelAviso.TipoAviso.Warning, TipoMensaje.WarningInicio);
                        avisoInicial.Visible = true;
                        avisoInicial.LoginAvisoClick += AvisoFinal_LoginAvisoClick;
                    }
                    else
                    {
                        avisoInicial.Visible = false;
                        lkSinCuentaSage.Visible = false;
                    }
                    avisoFinal.Visible = false;
                    lkSinCuentaSage.Text = "Iniciar sesión con usuario sin Cuenta Sage";
                }

                //Buscar cuenta sage del usuario dÃ¡ndole prioridad al nombre
                if (string.IsNullOrWhiteSpace(_Usuario._Codigo))
                {
                    // A blank user code defaults to SUPERVISOR before the account lookup.
                    _Usuario._Codigo = "SUPERVISOR";
                }

                string CuentaSage = "";
                string codigoUsuario = _Usuario._Codigo;

                // ObtenerCuentaSage fills both ref values; the account and the user code it
                // resolves prefill the text box and the user label.
                _SageIDLogin.ObtenerCuentaSage(ref CuentaSage, ref codigoUsuario);

                txtCuentaSage.Text = CuentaSage;
                lblUsuarioValor.Text = codigoUsuario;
            }
        }

        /// <summary>
        /// Shared by avisoInicial and avisoFinal; opens the password login without marking it as a
        /// fallback after an error.
        /// </summary>
        private void AvisoFinal_LoginAvisoClick(object sender, EventArgs e)
        {
            LoginAntiguo(false);
        }

        private void TxtCuentaSage_Leave(object sender, EventArgs e)
        {
            RefrescarUsuarioSage();
            // Set after the refresh so that the next Aceptar click does not repeat the lookup.
            _LeaveExecuted = true;
        }

        private void RefrescarUsuarioSage()
        {
            string codigoUsuario = "";
            string cuentaSage = txtCuentaSage.Text.Trim();

            // An empty account clears the user label and leaves _Usuario unchanged.
            if (string.IsNullOrWhiteSpace(cuentaSage))
            {
                lblUsuarioValor.Text = "";
                return;
            }

            //Buscar cuenta sage del usuario
            _SageIDLogin.ObtenerCuentaSage(ref cuentaSage, ref codigoUsuario);
            lblUsuarioValor.Text = codigoUsuario;

            // Only a resolved code that differs from the current one, trailing spaces ignored,
            // switches the user. For example, current "SUPERVISOR " and resolved "U01" sets
            // _Codigo to "U01", clears _LoginInicial so access messages can show, and reruns
            // _ComprobarAccesoEmpresa, which may change the company.
            if (codigoUsuario != "" && codigoUsuario != _Usuario._Codigo.TrimEnd())
            {
                _Usuario._Codigo = codigoUsuario;
                _LoginInicial = false;
                _ComprobarAccesoEmpresa();
            }
        }

        #region GestiÃ³n de eventos
        /// <summary>
        /// Stores the user and its display name, then checks company access with messages enabled.
        /// A false result is ignored here; only btAceptar_Click blocks the login on it.
        /// </summary>
        private void accionesConstructor(Usuario toUsuario)
        {
            loginUser = toUsuario._Nombre;
            this._oUsuario = toUsuario;
            _ComprobarAccesoEmpresa();
        }

        /// <summary>
        /// Gestiona el evento GotFocus del TextBox ewtxtNombreGrupo.
        /// </summary>
        /// <remarks>
        /// Pasa el foco al enlace de inicio de sesión sin Cuenta Sage.
        /// </remarks>
        /// <param name="sender">El TextBox ewtxtNombreGrupo.</param>
        /// <param name="e">EventArgs.</param>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        private void ewtxtNombreGrupo_GotFocus(object sender, EventArgs e)
        {
            this.ActiveControl = lkSinCuentaSage;
        }

        /// <summary>
        /// Gestiona el evento Click del boton btAceptar
        /// </summary>
        /// <remarks>
        /// Si la identificaciÃ³n del usuario es correcta, se autentifica ante la aplicaciÃ³n.
        /// </remarks>
        /// <param name="sender">btAceptar.</param>
        /// <param name="e">EventArgs.</param>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        private async void btAceptar_Click(object sender, EventArgs e)
        {
            //por si ha dejado el control por algún procedimiento sin quitar el focus
            if (!_LeaveExecuted)
            {
                // Covers the case where the account text changed but Leave did not fire, so
                // _Usuario._Codigo matches the typed account before the checks below.
                RefrescarUsuarioSage();
            }

            _LeaveExecuted = false;

            bool control = true;
            // Captured after the refresh; on success this code is saved to the globals and to
            // config.ini.
            string lcUsuario = this._Usuario._Codigo.Trim();
            bool bCambioDeEmpresa = false;
            // Starts false on each attempt; only the successful path near the end sets it to true.
            _LoginSageIDCompleto = false;

            string errorLogin = "La Cuenta Sage informada no se corresponde con la de ningún usuario. "
                                      + "Indique otra Cuenta Sage o hable con el supervisor de Sage 50 para crear un usuario nuevo.";

            //No está informada la Cuenta Sage
            if(string.IsNullOrWhiteSpace(txtCuentaSage.Text.Trim()))
            {
                FUNCTIONS._MessageBox("Imposible continuar, no ha informado Cuenta Sage.",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (_Usuario == null)
            {
                return;
            }

            // The checks run in this order and each stops at its failure with a message: empty
            // account, no user code, no access to the company group, no permitted company,
            // deactivated user.
            if (string.IsNullOrWhiteSpace(_Usuario._Codigo))
            {
                FUNCTIONS._MessageBox(errorLogin,
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!_Usuario.TengoAccesoAlGrupoDeEmpresa())
            {
                FUNCTIONS._MessageBox("El usuario no tiene acceso al grupo de empresas seleccionado. Cambie de grupo o utilice otro usuario para acceder a Sage 50.",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Passes false so _ComprobarAccesoEmpresa stays silent and only the message below is
            // shown.
            if (!_ComprobarAccesoEmpresa(false))
            {
                FUNCTIONS._MessageBox("El usuario no tiene acceso al grupo de empresas seleccionado. Cambie de grupo o utilice otro usuario para acceder a Sage 50.",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // _Entrada blocks only users that are not super users; for everyone else
            // _Valida_PreguntaControl runs before the remote login.
            if (_Usuario._Entrada && !_Usuario._IsSuperUser)
            {
                FUNCTIONS._MessageBox("El usuario " + _Usuario._Nombre.Trim() + " ha sido desactivado de forma temporal." + Environment.NewLine + Environment.NewLine + "Utilice otro usuario para acceder a Sage 50.",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;

            }
            else
            {
                // Para saber si tiene entradas y le damos una sola vez la advertencia
                _Usuario._Valida_PreguntaControl();
            }

            //Sin internet volvemos al login con usuario y contraseña
            if (!FUNCTIONS.InternetOk())
            {
                // Without a connection the account login cannot run, so control goes straight to
                // frmLogin marked as a fallback.
                FUNCTIONS._MessageBox("Ha habido un problema iniciando sesión, para poder entrar a Sage 50 debe usar usuario y contraseña de seguridad",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoginAntiguo(true);
                return;
            }

            string cuentaSage = txtCuentaSage.Text.Trim();
            string codigoUsuario = "";

            // Resolves the account again from the trimmed text; a blank account or a blank user
            // code after the lookup means no user is linked to it.
            _SageIDLogin.ObtenerCuentaSage(ref cuentaSage, ref codigoUsuario);

            if (string.IsNullOrWhiteSpace(cuentaSage) || string.IsNullOrWhiteSpace(codigoUsuario))
            {
                FUNCTIONS._MessageBox(errorLogin,
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (control)
            {
                // Both buttons are disabled while LoginSageID is awaited, so a second click cannot
                // start another attempt; they are re-enabled only on the cancelled path below.
                this.btAceptar.Enabled = false;
                this.btCancelar.Enabled = false;
                control = await _SageIDLogin.LoginSageID(cuentaSage, codigoUsuario);
            }

            if (!control)
            {
                // Any failure other than a last error equal to "Authorisation cancelled" falls
                // back to frmLogin. With that error the buttons come back and the dialog stays
                // open with DialogResult.None.
                if (_SageIDLogin._lastErrorLogin == null || !_SageIDLogin._lastErrorLogin.Equals("Authorisation cancelled"))
                {
                    FUNCTIONS._MessageBox("Ha habido un problema iniciando sesión, para poder entrar a Sage 50 debe usar usuario y contraseña de seguridad",
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LoginAntiguo(true);
                    return;
                }

                this.btAceptar.Enabled = true;
                this.btCancelar.Enabled = true;
            }



            if (control)
            {
                // If _Entrar fails, the application is flagged as closing and the dialog closes
                // without DialogResult.OK.
                if(!_Usuario._Entrar())
                {
                    EW_GLOBAL._CerrandoAplicacion = true;
                    this.Close();
                    return;
                }

                this.btAceptar.Enabled = false;
                // The user code is published both to the .NET globals and to the VFP side through
                // SETVALOR_NET, so both hold the same value.
                EW_GLOBAL._SetVariable("wc_usuario", lcUsuario);
                brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("SETVALOR_NET", new object[] { "wc_usuario", lcUsuario }, false);

                string pathinicioStr = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
                // config.ini gets the [USUARIO] entry only when that file already exists in
                // wc_pathinicio or when wl_ProgramFiles is true.
                if (System.IO.File.Exists(System.IO.Path.Combine(pathinicioStr, "config.ini")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProgramFiles")))
                {
                     FUNCTIONS._GuardarConfigIni("[USUARIO]", lcUsuario, pathinicioStr, "config.ini");
                }

                // Addons are told of the switch from the name given at construction to the new
                // user code.
                CallaBex.S50.Addons.AddonsController.Instance.Methods._CambioUsuario(loginUser, lcUsuario);
               
                // Only on an initial login, and only when the FACTUCERT addon is loaded, is its
                // timer restarted.
                if (this._LoginInicial && !bCambioDeEmpresa)
                {
                    dynamic factucert = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT");
                    if (factucert != null)
                    {
                        _ = EW_GLOBAL._Empresa._Addons["FACTUCERT"];
                        //Marcamos que comprueba que está instalado de nuevo para marcarlo como visualmente activo
                        factucert.InicializarTimerEventTen(true);
                    }
                }

                // The OK result and the completion flag are set before Close, so a caller that
                // reads them after ShowDialog sees a finished login.
                this.btAceptar.Enabled = true;
                this.DialogResult = DialogResult.OK;
                _LoginSageIDCompleto = true;
                this.Close();
            }
            else
            {
                // On the cancelled path the dialog stays open and focus returns to Aceptar for
                // another try.
                this.DialogResult = DialogResult.None;
            }

            btAceptar.Focus();
        }

        /// <summary>
        /// Comprueba que el usuario tenga acceso a la empresa que tiene seleccionada.
        /// </summary>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        private bool _ComprobarAccesoEmpresa(bool mostrarMensaje = true)
        {
            // SUPERVISOR, after Trim, skips every check and returns true.
            bool lbRet = true;
            string lcUsuario = this._Usuario._Codigo.Trim();

            //Si es el superusuario, no hay que comprobar nada, tiene todos los permisos
            if (lcUsuario != "SUPERVISOR")
            {
                // A null table skips the empty-rows test. An empty table denies access, and the
                // message appears only when mostrarMensaje is true and this is not an initial
                // login.
                DataTable ldtDatos = this._usuarioDA.AccesosAEmpresasByUsuario(lcUsuario);

                if (ldtDatos != null)
                {
                    if (ldtDatos.Rows.Count == 0)
                    {
                        if (!_LoginInicial)
                        {
                            if (mostrarMensaje)
                                FUNCTIONS._MessageBox("El usuario no tiene acceso al grupo de empresas seleccionado. Cambie de grupo o utilice otro usuario para acceder a Sage 50.",
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                }

                //Aducción de si no tienes acceso total pero tienes Ãºnicamente a una empresa, es que tienes permisos sobre esa empresa
                //y el error de que una ocasiÃ³n le ha dejado abierto a otra empresa
                lbRet = (this._Usuario._Acceso("SEL_EMP", false) == _TiposAccesosPantalla.Completo || this._Usuario._Acceso("SEL_EMP", false) == _TiposAccesosPantalla.SoloLectura);
                
                // Without that access but with permitted rows, the first row's CODIGO becomes the
                // company. For example, rows E01 and E02 switch the user to E01 and return true.
                // With no SEL_EMP access and a null table the result is false.
                if(!lbRet && ldtDatos != null && ldtDatos.Rows.Count > 0)
                {
                    _cEmpresa = Convert.ToString(ldtDatos.Rows[0]["CODIGO"]);
                    this._Usuario._Cambiar_Empresa(_cEmpresa);
                    lbRet = true;
                    

                }
            }
            return lbRet;
        }

        /// <summary>
        /// login sin cuenta Sage
        /// </summary>
        /// <param name="loginFallback">se ha producido error con el login con cuenta Sage</param>
        private void LoginAntiguo(bool loginFallback)
        {
            // With no account typed, the fallback login starts from SUPERVISOR.
            if (String.IsNullOrWhiteSpace(txtCuentaSage.Text))
            {
                _oUsuario._Codigo = "SUPERVISOR";
            }

            frmLogin loginAntiguo;
            loginAntiguo = new frmLogin(this._oUsuario, this._oWindowOwner);
            loginAntiguo._LoginFallBack = loginFallback;

            // This form is hidden while frmLogin runs modally; frmLogin's result becomes this
            // dialog's result and this dialog closes, so the caller sees a single outcome.
            this.Visible = false;
            DialogResult resLoginAntiguo = loginAntiguo.ShowDialog(this._oWindowOwner);
            this.DialogResult = resLoginAntiguo;
            this.Close();
        }


        /// <summary>
        /// Gestiona el evento Link del label lkSinCuentaSage.
        /// </summary>
        /// <param name="sender">El LinkLabel</param>
        /// <param name="e">LinkLabelLinkClickedEventArgs.</param>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        private void lkSinCuentaSage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            LoginAntiguo(false);
        }

        /// <summary>
        /// timerLogin is also enabled in InitializeComponent with a 1000 ms interval; its first
        /// tick makes the form visible.
        /// </summary>
        private void frmLoginSageID_Shown(object sender, EventArgs e)
        {
            // Activamos el timer para que al terminar de cargar, aparezca el control.
            this.timerLogin.Enabled = true;
        }

        /// <summary>
        /// Runs once: it stops the timer, focuses the form and restores the opacity that the
        /// constructor set to 0.
        /// </summary>
        private void timerLogin_Tick(object sender, EventArgs e)
        {
            // PÃ¡ramos el timer.
            timerLogin.Enabled = false;

            // Le damos foco al formulario
            this.Focus();

            // Volvemos a poner el form opaco.
            this.Opacity = 1;
        }


        /// <summary>
        /// Gestiona el evento Click del boton btCancelar
        /// </summary>
        /// <remarks>
        /// Al cancelar el login, cerramos el formulario.
        /// </remarks>
        /// <param name="sender">btCancelar.</param>
        /// <param name="e">EventArgs.</param>
        /// <remarks>
        /// 2010-06-07
        /// </remarks>
        private void btCancelar_Click(object sender, EventArgs e)
        {
            // btCancelar has DialogResult Cancel in the designer and is the form's CancelButton,
            // so both Esc and a click close the dialog with that result.
            this.FindForm().Close();
        }

        /// <summary>
        /// Estableix el color corporatiu en un botÃ³
        /// </summary>
        /// <remarks>
        /// 2011-02-17 S'ha hagut de canviar per a que funcioni amb la nova interfÃ­cie
        /// </remarks>
        private void PintarBoton(ewbutton toBoton, System.Drawing.Color tnColor, System.Drawing.Color lnColorFuente)
        {
            Color oscuro = System.Drawing.Color.FromArgb(tnColor.R - 10, tnColor.G - 10, tnColor.B - 10);
            Color claro = System.Drawing.Color.FromArgb(tnColor.R + 10, tnColor.G + 10, tnColor.B + 10);

            toBoton._PropiedadesDeEstilos._AplicarEstilos = true;
            toBoton._PropiedadesDeEstilos._ColorFuente = lnColorFuente;
            toBoton._PropiedadesDeEstilos._ColorResalte = tnColor;
            toBoton._PropiedadesDeEstilos._ColorBorde = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoClaro = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuro = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoClaroMouseMove = claro;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = claro;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = oscuro;
            toBoton._PropiedadesDeEstilos._ColorFondoClaroMouseDown = oscuro;
        }

        private void btnCambioGrupo_Click(object sender, EventArgs e)
        {
            // wc_usuario is switched to SUPERVISOR only around CambioGrupoEmpresa, then restored
            // to its earlier trimmed value.
            string codigoUsuarioVariable = EW_GLOBAL._GetVariable("wc_usuario").ToString().Trim();
            EW_GLOBAL._SetVariable("wc_usuario", "SUPERVISOR");

            FUNCTIONS.CambioGrupoEmpresa(true);
            EW_GLOBAL._SetVariable("wc_usuario", codigoUsuarioVariable);

            // The group change may alter wc_empresa, so the field is reloaded from it.
            this._cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            string codigo = _Usuario._Codigo;
            string codigoGup = "";
            string nombreGup = "";
            List<string> listNombreGruposDesplegable = new List<string>();

            // The group count is ignored here; only the current group code is used to refresh the
            // box, and it is stored in Usuario._This._GrupoCambiadoEnFrmLogin.
            GrupoempTools._Obtener_Numero_Grupos(out codigoGup, out nombreGup, out listNombreGruposDesplegable);

            string codGrupoEmp = Convert.ToString( DB.SQLValor("gruposemp", "codigo", codigoGup, "nombre", "zallaviasys"));
            ewtxtNombreGrupo.Text = codGrupoEmp;

            Usuario._This._GrupoCambiadoEnFrmLogin = codigoGup;
        }


        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region CÃ³digo generado por el Diseñador de Windows Forms

        /// <summary>
        /// Owns timerLogin and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ewlabel ewlabelUsuario;
        private System.Windows.Forms.LinkLabel lkSinCuentaSage;
        private System.Windows.Forms.Timer timerLogin;
        private ewbutton btAceptar;
        private ewbutton btCancelar;
        private ewtextbox ewtxtNombreGrupo;
        private ewlabel ewlblGrupoEmp;
        private ewbutton btnCambioGrupo;
        private PictureBox ewSage50;
        private ewpanel ewpanel1;
        private Label label1;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewpanel6;
        private ewpanel ewpanel5;
        private ewpanel ewpanel2;
        private ewpanel ewpanel3;
        private ewpanel ewpanel4;
        private ewpanel ewpanel7;
        private ewpanel ewpanel8;
        private ewpanel ewpanel9;
        private ewpanel ewpanel10;
        private ewpanel ewpanel11;
        private ewpanel ewpanel12;
        private ewlabel lblUsuario;
        /// <summary>
        /// Shows the user code resolved from the account; OnLoad replaces its designer text.
        /// </summary>
        private ewlabel lblUsuarioValor;
        private ewpanel ewpanel13;
        /// <summary>
        /// OnLoad can set the text and type of these notices through EstablecerAvisoLogin,
        /// replacing their designer values.
        /// </summary>
        private LoginAviso avisoInicial;
        private LoginAviso avisoFinal;
        /// <summary>
        /// Account typed by the user; both its Leave handler and btAceptar_Click resolve it to a
        /// user code.
        /// </summary>
        private ewtextbox txtCuentaSage;

        /// <summary>
        /// Mï¿½todo necesario para admitir el Diseï¿½ador. No se puede modificar
        /// el contenido del mï¿½todo con el editor de cï¿½digo.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoginSageID));
            ewlabelUsuario = new ewlabel();
            lkSinCuentaSage = new System.Windows.Forms.LinkLabel();
            timerLogin = new System.Windows.Forms.Timer(components);
            btAceptar = new ewbutton();
            btCancelar = new ewbutton();
            ewtxtNombreGrupo = new ewtextbox();
            ewlblGrupoEmp = new ewlabel();
            btnCambioGrupo = new ewbutton();
            ewSage50 = new PictureBox();
            ewpanel1 = new ewpanel();
            ewtablelayoutpanel1 = new ewtablelayoutpanel();
            ewpanel6 = new ewpanel();
            ewpanel5 = new ewpanel();
            avisoInicial = new LoginAviso();
            ewpanel2 = new ewpanel();
            ewpanel3 = new ewpanel();
            txtCuentaSage = new ewtextbox();
            ewpanel4 = new ewpanel();
            lblUsuarioValor = new ewlabel();
            lblUsuario = new ewlabel();
            ewpanel7 = new ewpanel();
            ewpanel8 = new ewpanel();
            label1 = new Label();
            ewpanel9 = new ewpanel();
            ewpanel10 = new ewpanel();
            ewpanel11 = new ewpanel();
            ewpanel12 = new ewpanel();
            ewpanel13 = new ewpanel();
            avisoFinal = new LoginAviso();
            ((System.ComponentModel.ISupportInitialize)this._oErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ewSage50).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.ewpanel10.SuspendLayout();
            this.ewpanel11.SuspendLayout();
            this.ewpanel12.SuspendLayout();
            this.ewpanel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(435, 892);
            this.btDocCancelar1.Size = new System.Drawing.Size(70, 22);
            this.btDocCancelar1.TabIndex = 8;
            this.btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = (System.Drawing.Image)resources.GetObject("btSalir1.Image");
            this.btSalir1.Location = new System.Drawing.Point(397, 539);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDocAceptar1.Enabled = false;
            this.btDocAceptar1.ForeColor = System.Drawing.Color.White;
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(432, 892);
            this.btDocAceptar1.Size = new System.Drawing.Size(82, 23);
            this.btDocAceptar1.TabIndex = 7;
            this.btDocAceptar1.UseVisualStyleBackColor = false;
            this.btDocAceptar1.Visible = false;
            // 
            // ewlabelUsuario
            // 
            this.ewlabelUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUsuario.AutoSize = true;
            this.ewlabelUsuario.BackColor = System.Drawing.Color.White;
            this.ewlabelUsuario.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ewlabelUsuario.ForeColor = System.Drawing.Color.Black;
            this.ewlabelUsuario.Location = new System.Drawing.Point(41, 7);
            this.ewlabelUsuario.Name = "ewlabelUsuario";
            this.ewlabelUsuario.Size = new System.Drawing.Size(106, 19);
            this.ewlabelUsuario.TabIndex = 0;
            this.ewlabelUsuario.Text = "Cuenta Sage";
            // 
            // lkSinCuentaSage
            // 
            this.lkSinCuentaSage.AutoSize = true;
            this.lkSinCuentaSage.BackColor = System.Drawing.Color.Transparent;
            this.lkSinCuentaSage.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lkSinCuentaSage.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(25)))));
            this.lkSinCuentaSage.Location = new System.Drawing.Point(41, 9);
            this.lkSinCuentaSage.Name = "lkSinCuentaSage";
            this.lkSinCuentaSage.Size = new System.Drawing.Size(296, 19);
            this.lkSinCuentaSage.TabIndex = 4;
            this.lkSinCuentaSage.TabStop = true;
            this.lkSinCuentaSage.Text = "Iniciar sesión con usuario sin Cuenta Sage";
            this.lkSinCuentaSage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSinCuentaSage_LinkClicked);
            // 
            // timerLogin
            // 
            this.timerLogin.Enabled = true;
            this.timerLogin.Interval = 1000;
            this.timerLogin.Tick += new System.EventHandler(this.timerLogin_Tick);
            // 
            // btAceptar
            // 
            this.btAceptar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAceptar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btAceptar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btAceptar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAceptar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAceptar._Tooltip = "";
            this.btAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(126)))), ((int)(((byte)(69)))));
            this.btAceptar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btAceptar.FlatAppearance.BorderSize = 0;
            this.btAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAceptar.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btAceptar.ForeColor = System.Drawing.Color.White;
            this.btAceptar.Location = new System.Drawing.Point(45, 13);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(200, 40);
            this.btAceptar.TabIndex = 10;
            this.btAceptar.Text = "Aceptar";
            this.btAceptar.UseVisualStyleBackColor = false;
            this.btAceptar.Click += new System.EventHandler(this.btAceptar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCancelar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btCancelar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCancelar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCancelar._Tooltip = "";
            this.btCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.FlatAppearance.BorderSize = 0;
            this.btCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancelar.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btCancelar.Location = new System.Drawing.Point(5, 13);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(200, 40);
            this.btCancelar.TabIndex = 11;
            this.btCancelar.Tag = "";
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = false;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // ewtxtNombreGrupo
            // 
            this.ewtxtNombreGrupo._CanChangeStyle = false;
            this.ewtxtNombreGrupo._DescripcionError = "";
            this.ewtxtNombreGrupo._DescripcionOpcional = null;
            this.ewtxtNombreGrupo._EditMode = false;
            this.ewtxtNombreGrupo._ErrorValidation = false;
            this.ewtxtNombreGrupo._EsOpcionalConfigUser = false;
            this.ewtxtNombreGrupo._NoMostrarTecladoTactil = false;
            this.ewtxtNombreGrupo._PasswordChar = '\0';
            this.ewtxtNombreGrupo._PermitirConfigUser = true;
            this.ewtxtNombreGrupo._PropiedadesDeEstilos._AplicaEstiloBordes = true;
            this.ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNombreGrupo._SoloNumeros = false;
            this.ewtxtNombreGrupo._Tactil_Teclat_Numeric = false;
            this.ewtxtNombreGrupo._Tooltip = "";
            this.ewtxtNombreGrupo._UsuarioPermiteConfigUser = false;
            this.ewtxtNombreGrupo.BackColor = System.Drawing.Color.White;
            this.ewtxtNombreGrupo.Font = new System.Drawing.Font("Sage UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ewtxtNombreGrupo.Location = new System.Drawing.Point(45, 0);
            this.ewtxtNombreGrupo.Margin = new System.Windows.Forms.Padding(0);
            this.ewtxtNombreGrupo.Name = "ewtxtNombreGrupo";
            this.ewtxtNombreGrupo.ReadOnly = true;
            this.ewtxtNombreGrupo.Size = new System.Drawing.Size(378, 24);
            this.ewtxtNombreGrupo.TabIndex = 29;
            this.ewtxtNombreGrupo.TabStop = false;
            // 
            // ewlblGrupoEmp
            // 
            this.ewlblGrupoEmp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblGrupoEmp.AutoSize = true;
            this.ewlblGrupoEmp.BackColor = System.Drawing.Color.White;
            this.ewlblGrupoEmp.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ewlblGrupoEmp.ForeColor = System.Drawing.Color.Black;
            this.ewlblGrupoEmp.Location = new System.Drawing.Point(41, 7);
            this.ewlblGrupoEmp.Name = "ewlblGrupoEmp";
            this.ewlblGrupoEmp.Size = new System.Drawing.Size(156, 19);
            this.ewlblGrupoEmp.TabIndex = 28;
            this.ewlblGrupoEmp.Text = "Grupo de empresas";
            // 
            // btnCambioGrupo
            // 
            this.btnCambioGrupo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnCambioGrupo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnCambioGrupo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnCambioGrupo._Tooltip = "";
            this.btnCambioGrupo.FlatAppearance.BorderSize = 0;
            this.btnCambioGrupo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCambioGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnCambioGrupo.Location = new System.Drawing.Point(423, 0);
            this.btnCambioGrupo.Name = "btnCambioGrupo";
            this.btnCambioGrupo.Size = new System.Drawing.Size(27, 27);
            this.btnCambioGrupo.TabIndex = 30;
            this.btnCambioGrupo.UseVisualStyleBackColor = true;
            this.btnCambioGrupo.Click += new System.EventHandler(this.btnCambioGrupo_Click);
            // 
            // ewSage50
            // 
            this.ewSage50.BackColor = System.Drawing.Color.Transparent;
            this.ewSage50.Location = new System.Drawing.Point(191, 40);
            this.ewSage50.Margin = new System.Windows.Forms.Padding(0);
            this.ewSage50.Name = "ewSage50";
            this.ewSage50.Size = new System.Drawing.Size(119, 68);
            this.ewSage50.TabIndex = 34;
            this.ewSage50.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1._BorderColor = System.Drawing.Color.White;
            this.ewpanel1.BackColor = System.Drawing.Color.White;
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(5, 5);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(500, 587);
            this.ewpanel1.TabIndex = 36;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel6, 0, 9);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel5, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 7);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel7, 0, 8);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel8, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel9, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel10, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel11, 1, 8);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel12, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel13, 0, 10);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 11;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(500, 587);
            this.ewtablelayoutpanel1.TabIndex = 37;
            // 
            // ewpanel6
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel6, 2);
            this.ewpanel6.Controls.Add(this.lkSinCuentaSage);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 455);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(500, 35);
            this.ewpanel6.TabIndex = 2;
            // 
            // ewpanel5
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel5, 2);
            this.ewpanel5.Controls.Add(this.avisoInicial);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 180);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(500, 72);
            this.ewpanel5.TabIndex = 2;
            // 
            // avisoInicial
            // 
            this.avisoInicial._Text = "Si eres un usuario nuevo o no tienes Cuenta Sage, inicia sesión\r\n usando el link \'" +
    "Iniciar sesión con usuario sin Cuenta Sage\'";
            this.avisoInicial._TipoAviso = PanelAviso.TipoAviso.Info;
            this.avisoInicial._ToolTipText = null;
            this.avisoInicial.AutoSize = true;
            this.avisoInicial.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.avisoInicial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("avisoInicial.BackgroundImage")));
            this.avisoInicial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.avisoInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.avisoInicial.Location = new System.Drawing.Point(45, 7);
            this.avisoInicial.Margin = new System.Windows.Forms.Padding(0);
            this.avisoInicial.Name = "avisoInicial";
            this.avisoInicial.Size = new System.Drawing.Size(413, 54);
            this.avisoInicial.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel2, 2);
            this.ewpanel2.Controls.Add(this.ewlabelUsuario);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 312);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(500, 30);
            this.ewpanel2.TabIndex = 0;
            // 
            // ewpanel3
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel3, 2);
            this.ewpanel3.Controls.Add(this.txtCuentaSage);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 342);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(500, 30);
            this.ewpanel3.TabIndex = 1;
            // 
            // txtCuentaSage
            // 
            this.txtCuentaSage._CanChangeStyle = false;
            this.txtCuentaSage._DescripcionError = "";
            this.txtCuentaSage._DescripcionOpcional = null;
            this.txtCuentaSage._EditMode = false;
            this.txtCuentaSage._ErrorValidation = false;
            this.txtCuentaSage._EsOpcionalConfigUser = false;
            this.txtCuentaSage._NoMostrarTecladoTactil = false;
            this.txtCuentaSage._PasswordChar = '\0';
            this.txtCuentaSage._PermitirConfigUser = true;
            this.txtCuentaSage._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtCuentaSage._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCuentaSage._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCuentaSage._SoloNumeros = false;
            this.txtCuentaSage._Tactil_Teclat_Numeric = false;
            this.txtCuentaSage._Tooltip = "";
            this.txtCuentaSage._UsuarioPermiteConfigUser = false;
            this.txtCuentaSage.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaSage.Location = new System.Drawing.Point(45, 3);
            this.txtCuentaSage.Name = "txtCuentaSage";
            this.txtCuentaSage.Size = new System.Drawing.Size(410, 24);
            this.txtCuentaSage.TabIndex = 0;
            // 
            // ewpanel4
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel4, 2);
            this.ewpanel4.Controls.Add(this.lblUsuarioValor);
            this.ewpanel4.Controls.Add(this.lblUsuario);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 372);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(500, 30);
            this.ewpanel4.TabIndex = 2;
            // 
            // lblUsuarioValor
            // 
            this.lblUsuarioValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUsuarioValor.AutoSize = true;
            this.lblUsuarioValor.BackColor = System.Drawing.Color.White;
            this.lblUsuarioValor.Font = new System.Drawing.Font("Sage UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUsuarioValor.ForeColor = System.Drawing.Color.Black;
            this.lblUsuarioValor.Location = new System.Drawing.Point(105, 5);
            this.lblUsuarioValor.Name = "lblUsuarioValor";
            this.lblUsuarioValor.Size = new System.Drawing.Size(96, 17);
            this.lblUsuarioValor.TabIndex = 4;
            this.lblUsuarioValor.Text = "codigoUsuario";
            // 
            // lblUsuario
            // 
            this.lblUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.BackColor = System.Drawing.Color.White;
            this.lblUsuario.Font = new System.Drawing.Font("Sage UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUsuario.ForeColor = System.Drawing.Color.Black;
            this.lblUsuario.Location = new System.Drawing.Point(42, 5);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(57, 17);
            this.lblUsuario.TabIndex = 3;
            this.lblUsuario.Text = "Usuario:";
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.btAceptar);
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 402);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(250, 53);
            this.ewpanel7.TabIndex = 3;
            // 
            // ewpanel8
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel8, 2);
            this.ewpanel8.Controls.Add(this.label1);
            this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(0, 108);
            this.ewpanel8.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(500, 72);
            this.ewpanel8.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Sage UI", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(38, 24);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(226, 40);
            this.label1.TabIndex = 33;
            this.label1.Text = "Iniciar sesión";
            // 
            // ewpanel9
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel9, 2);
            this.ewpanel9.Controls.Add(this.ewlblGrupoEmp);
            this.ewpanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(0, 252);
            this.ewpanel9.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(500, 30);
            this.ewpanel9.TabIndex = 5;
            // 
            // ewpanel10
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel10, 2);
            this.ewpanel10.Controls.Add(this.ewtxtNombreGrupo);
            this.ewpanel10.Controls.Add(this.btnCambioGrupo);
            this.ewpanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel10.Location = new System.Drawing.Point(0, 282);
            this.ewpanel10.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel10.Name = "ewpanel10";
            this.ewpanel10.Size = new System.Drawing.Size(500, 30);
            this.ewpanel10.TabIndex = 6;
            // 
            // ewpanel11
            // 
            this.ewpanel11.Controls.Add(this.btCancelar);
            this.ewpanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel11.Location = new System.Drawing.Point(250, 402);
            this.ewpanel11.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel11.Name = "ewpanel11";
            this.ewpanel11.Size = new System.Drawing.Size(250, 53);
            this.ewpanel11.TabIndex = 7;
            // 
            // ewpanel12
            // 
            this.ewpanel12.AutoSize = true;
            this.ewpanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel12, 2);
            this.ewpanel12.Controls.Add(this.ewSage50);
            this.ewpanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel12.Location = new System.Drawing.Point(0, 0);
            this.ewpanel12.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel12.Name = "ewpanel12";
            this.ewpanel12.Size = new System.Drawing.Size(500, 108);
            this.ewpanel12.TabIndex = 8;
            // 
            // ewpanel13
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel13, 2);
            this.ewpanel13.Controls.Add(this.avisoFinal);
            this.ewpanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel13.Location = new System.Drawing.Point(3, 493);
            this.ewpanel13.Name = "ewpanel13";
            this.ewpanel13.Size = new System.Drawing.Size(494, 91);
            this.ewpanel13.TabIndex = 9;
            // 
            // avisoFinal
            // 
            this.avisoFinal._Text = "Si no recuerdas la contraseña de tu Cuenta Sage o no\r\npuedes usar ahora el Doble fa" +
    "ctor de autenticación\r\nusa el enlace";
            this.avisoFinal._TipoAviso = PanelAviso.TipoAviso.Info;
            this.avisoFinal._ToolTipText = null;
            this.avisoFinal.AutoSize = true;
            this.avisoFinal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.avisoFinal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("avisoFinal.BackgroundImage")));
            this.avisoFinal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.avisoFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.avisoFinal.Location = new System.Drawing.Point(42, 8);
            this.avisoFinal.Margin = new System.Windows.Forms.Padding(0);
            this.avisoFinal.Name = "avisoFinal";
            this.avisoFinal.Size = new System.Drawing.Size(362, 71);
            this.avisoFinal.TabIndex = 0;
            // 
            // _MenuOpcionesBoton
            // 
            this._MenuOpcionesBoton = false;
            // 
            // frmLoginSageID
            // 
            this.AcceptButton = this.btAceptar;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(510, 597);
            this.Controls.Add(this.ewpanel1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLoginSageID";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "Identificación de usuario";
            this.Shown += new System.EventHandler(this.frmLoginSageID_Shown);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewSage50)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewpanel7.ResumeLayout(false);
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel8.PerformLayout();
            this.ewpanel9.ResumeLayout(false);
            this.ewpanel9.PerformLayout();
            this.ewpanel10.ResumeLayout(false);
            this.ewpanel10.PerformLayout();
            this.ewpanel11.ResumeLayout(false);
            this.ewpanel12.ResumeLayout(false);
            this.ewpanel13.ResumeLayout(false);
            this.ewpanel13.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
