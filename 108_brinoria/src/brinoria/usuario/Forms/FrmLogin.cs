/*
 * Drives the login dialog: the user is chosen in a code combo, a password is typed, and
 * btAceptar_Click validates it, resolves which company to open and publishes the new user to the
 * global variables, NETVFP, config.ini and the addon controller. The shared Usuario instance
 * behind _Usuario and the company code _cEmpresa carry state between the constructors, the combo's
 * code-changed event, the group-change button and the accept handler, and _ComprobarAccesoEmpresa
 * can rewrite both. The form starts fully transparent, and a one-shot timer reveals it after focus
 * is set. _CheckLogin reuses the same accept path for a login without user interaction and reports
 * the outcome through DialogResult.
 */
using Newtonsoft.Json.Linq;
using CallaBex.S50.Addons;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.usuario.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    public partial class frmLogin : FormDialog
    {
        /// <summary>
        /// Win32 CB_SETITEMHEIGHT combo box message, sent by SetComboBoxHeight to resize the user
        /// combo's selection field.
        /// </summary>
        private const int CB_SETITEMHEIGHT = 0x153; // Código del mensaje para establecer la altura del elemento

        /// <summary>
        /// user32 SendMessage import, searched only in System32, used to send CB_SETITEMHEIGHT to
        /// the native combo handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Data access for per-user company permissions and the help-dialog counter; created in the
        /// parameterless constructor, which every other constructor chains to.
        /// </summary>
        private readonly IUsuarioDA _usuarioDA;

        /// <summary>
        /// Backing field for _Usuario; the getter lazily creates an empty Usuario, so reads of
        /// _Usuario never return null, even after null is assigned.
        /// </summary>
        private Usuario _oUsuario;
        /// <summary>Usuario que quiere entrar en Zallavia.</summary>
        public Usuario _Usuario
        {
            get
            {
                if (_oUsuario == null)
                {
                    _oUsuario = new Usuario();
                }
                return _oUsuario;
            }
            set
            {
                _oUsuario = value;
            }
        }

        /// <summary>
        /// Name of the user given to the constructor, passed as the first argument of
        /// _CambioUsuario after a successful login, alongside the new user code.
        /// </summary>
        string loginUser = "";

        private string _cEmpresa = "";
        public string _Empresa
        {
            get { return _cEmpresa; }
            set
            {
                // A new code is taken only when it differs and the Empresa existence check passes;
                // otherwise the old code stays without any message. Code inside this class writes
                // _cEmpresa directly and bypasses this check.
                if(_cEmpresa != value && ewMante._ExisteRegistro<Empresa>(value))
                    _cEmpresa = value;
            }
        }
        /// <summary>
        /// Failed-attempt counter for this form instance; the third counted failure closes the
        /// dialog.
        /// </summary>
        private int _nVegades;

        public frmLogin()
        {
            // Starts invisible; timerLogin (enabled in the designer, 1000 ms) restores Opacity on
            // its first tick, so the window appears about a second after creation with focus
            // already on the password.
            Opacity = 0;
            InitializeComponent();
            ewSage50.Image = brinoria.images.Properties.Resources.logo_negro_login;
            ewtextboxPassword.MaxLength = Password._Longitud_Maxima;
            // The initial company comes from the global wc_empresa, which btAceptar_Click later
            // compares against to decide whether a company switch is needed.
            _cEmpresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
            _BotonAyuda = brinoria.@global.eAyudaContextual.Desactivada;
            txtUsuario1._NewBrand = true;
            btnCambioGrupo.Image = brinoria.images.Properties.Resources.search_16;
            _CambiarFuente = false;
            btnCambioGrupo._PropiedadesDeEstilos._AplicarEstilos = false;
            _usuarioDA = new UsuarioDA();
        }

        /// <summary>
        /// Wraps an existing user; accionesConstructor applies the blank-code fallback and the
        /// first company-access check.
        /// </summary>
        public frmLogin(Usuario toUsuario)
            : this()
        {
            accionesConstructor(toUsuario);
        }
        public frmLogin(Usuario toUsuario, IWin32Window toWindowOwner)
            :this()
        {
            // The owner is only tested for null: when present, the form counts as an initial login
            // and the panel and hidden buttons move into a larger 810x680 client area.
            // _LoginInicial must be set before accionesConstructor so the access check suppresses
            // its error message.
            if (toWindowOwner != null)
            {
                _LoginInicial = true; // Se le ha abierto desde dentro del programa, tiene que ser de inicio
                ewpanel1.Location = new System.Drawing.Point(155, 54);
                btDocAceptar1.Location = new System.Drawing.Point(737, 980);
                btDocCancelar1.Location = new System.Drawing.Point(740, 980);
                ClientSize = new System.Drawing.Size(810, 680);
            }
            accionesConstructor(toUsuario);
        }
        public bool _LoginInicial { get; set; }
        public bool _LoginFallBack { get; set; }
        /// <summary>
        /// Logs in without interaction by filling both fields and running the accept handler
        /// synchronously. The result is OK on success, Cancel when the user's date check fails and
        /// None after a counted failure; early returns, such as a blank password, leave
        /// DialogResult unchanged.
        /// </summary>
        public DialogResult _CheckLogin(string tcLoginUser, string tcLoginPassword)
        {
            // Set before the handler runs so the post-login help dialog is skipped.
            loginAutomatico = true;
            txtUsuario1.Text = tcLoginUser;
            ewtextboxPassword.Text = tcLoginPassword;

            btAceptar_Click(btDocAceptar1, null);
            return DialogResult;
        }

        /// <summary>
        /// Public entry to the same setup that the user-taking constructors run, for a form built
        /// with the parameterless constructor.
        /// </summary>
        public void _AccionesConstructor(Usuario toUsuario)
        {
            accionesConstructor(toUsuario);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BackColor = Color.Black;
            if (!DesignMode)
            {
                // Handlers are attached here rather than in the designer, and only at run time,
                // together with the group lookups below.
                ewtxtNombreGrupo.GotFocus += new System.EventHandler(this.ewtxtNombreGrupo_GotFocus);
                txtUsuario1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtUsuario1__Codigo_Cambiado);

                // The company-group row is managed only when a common database name is configured;
                // otherwise its controls keep their designer visibility.
                if (!string.IsNullOrWhiteSpace(DB.DbComunes))
                {
                    string cCodigoGrupo; string cTabla; List<string> lEmpresasDelGrupo = new List<string>();
                    // With one group or fewer, or when the group lookup set an error message, the
                    // label, read-only name, change button and both of their panels are hidden, so
                    // their auto-sized table rows collapse.
                    if (GrupoempTools._Obtener_Numero_Grupos(out cCodigoGrupo, out cTabla, out lEmpresasDelGrupo) <= 1 || !string.IsNullOrWhiteSpace(GrupoempTools._Error_Message))
                    {
                        ewlblGrupoEmp.Visible = false;
                        ewtxtNombreGrupo.Visible = false;
                        ewpanel10.Visible = false;
                        ewpanel9.Visible = false;
                        btnCambioGrupo.Visible = false;
                    }
                    else
                    {
                        // Shows the name from gruposemp for the group code returned above.
                        string cNombreGrupo = Convert.ToString(DB.SQLValor("gruposemp", "codigo", cCodigoGrupo, "nombre"));
                        ewtxtNombreGrupo.Text = cNombreGrupo;
                    }
                }
            }
        }

        /// <summary>
        /// A user with a blank code is replaced by SUPERVISOR, both locally and on the shared
        /// Usuario._This instance. The access check runs at once, so a user without selection
        /// rights is already moved to their first permitted company before the form opens.
        /// </summary>
        private void accionesConstructor(Usuario toUsuario)
        {
            if (string.IsNullOrWhiteSpace(toUsuario._Codigo))
            {
                toUsuario = new Usuario("SUPERVISOR");
                Usuario._This._Codigo = "SUPERVISOR";
            }
            loginUser = toUsuario._Nombre;
            _oUsuario = toUsuario;
            _ComprobarAccesoEmpresa();
        }

        /// <summary>
        /// The group name box is read-only; whenever it gains focus, focus jumps to the
        /// lost-password link.
        /// </summary>
        private void ewtxtNombreGrupo_GotFocus(object sender, EventArgs e)
        {
            this.ActiveControl = lklLostPwd;
        }

        /// <summary>
        /// Accept handler and core login flow. Group access, company access and temporary
        /// deactivation are checked before the password. Then the password, which may carry a
        /// company code, is validated, the target company is resolved and switched, and only then
        /// is the user entered and published. Every rejected attempt that reaches the end goes
        /// through the shared failure block.
        /// </summary>
        private void btAceptar_Click(object sender, System.EventArgs e)
        {
            bool lRes = true;
            string cEmpresaPassword = "";
            string cPassword = ewtextboxPassword.Text;
            string cCodigoUsuario = _Usuario._Codigo.Trim();
            bool lCambiarEmpresa = false;

            // A blank password returns without a message, and the attempt is not counted.
            if (string.IsNullOrWhiteSpace(cPassword))
            {
                return;
            }
            if (_Usuario == null)
            {
                return;
            }
            if (!_Usuario._Valida_TienePassword(""))
            {
                return;
            }

            // Rejections before the password check clear the password and return focus to the user
            // combo without counting an attempt.
            if (!_Usuario.TengoAccesoAlGrupoDeEmpresa())
            {
                _MessageBox($"El usuario {_Usuario._Nombre.Trim()} no tiene acceso al grupo." +
                    Environment.NewLine + Environment.NewLine +
                    $"Consulte con el usuario SUPERVISOR."
                    , Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ewtextboxPassword.Text = "";
                txtUsuario1.Focus();
                return;
            }

            // For a non-SUPERVISOR user this returns false unless they hold full or read-only
            // SEL_EMP access, even after switching them to their first company, so such users stop
            // here.
            if (!_ComprobarAccesoEmpresa())
                return;

            // Super users pass even when _Entrada is set.
            if (_Usuario._Entrada && !_Usuario._IsSuperUser)
            {
                _MessageBox($"El usuario {_Usuario._Nombre.Trim()} ha sido desactivado de forma temporal." +
                    Environment.NewLine + Environment.NewLine +
                    $"Consulte con el usuario SUPERVISOR."
                    , Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ewtextboxPassword.Text = "";
                txtUsuario1.Focus();
                return;
            }

            _Usuario._Valida_PreguntaControl();

            // Returns the password to validate and, through the out parameter, a company code; an
            // empty returned password makes lRes false and leads to the failure block.
            cPassword = _Usuario._Valida_PasswordEmpresa(cPassword, out cEmpresaPassword);


            lRes = !string.IsNullOrWhiteSpace(cPassword);

            if (lRes)
            {
                if (_Usuario._Valida_Password(cPassword, ""))
                {
                    // A failed date check cancels and closes the dialog outright, without counting
                    // an attempt.
                    if (!_Usuario._Valida_Fecha_Valida())
                    {
                        DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                    }

                    // No company came with the password, so the Empresa table decides whether the
                    // plain password is enough.
                    if (string.IsNullOrWhiteSpace(cEmpresaPassword))
                    {
                        DataTable dtPasswordEmpresa = new DataTable();

                        DB.SQLExec("Select CODIGO, PASWORD From " + DB.SQLDatabase("Empresa"), ref dtPasswordEmpresa);
                        if (dtPasswordEmpresa != null && dtPasswordEmpresa.Rows.Count > 0)
                        {
                            // Solo entramos con una empresa por el password de usuario
                            if (dtPasswordEmpresa.Select("PASWORD <> ''").Count() == dtPasswordEmpresa.Rows.Count)
                            {
                                // Every company has an access key, so a plain password cannot open
                                // any of them; the combined format is shown and the attempt fails.
                                _MessageBox("Para poder entrar en cualquiera de las empresas " +
                                    "es necesario entrar con el siguiente formato:" + Environment.NewLine + Environment.NewLine +
                                    "clave_acceso_usuario#clave_acceso_empresa " + Environment.NewLine + Environment.NewLine +
                                    "donde" + Environment.NewLine + Environment.NewLine +
                                    "clave_acceso_usuario: es la clave del usuario; " + Environment.NewLine + Environment.NewLine +
                                    "clave_acceso_empresa: es la clave definida en la ficha de empresa."
                                    , Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                lRes = false;
                            }
                            // Hay empresas con y sin password de acceso
                            else if (dtPasswordEmpresa.Select($"PASWORD <> '' AND CODIGO = '{(_cEmpresa ?? "").Replace("'", "''")}'").Length != 0)
                            // Está indicado que entre en una empresa Concreta, la empresa actual tiene clave de acceso
                            {
                                // Reached when only some companies have a key and the current
                                // _cEmpresa is one of them; its code has single quotes doubled for
                                // the DataTable filter, so O'B becomes 'O''B'. The user picks a
                                // company, which is then read back from wc_empresa.
                                lRes = _Usuario._Show_Empresas();
                                if (lRes)
                                    _cEmpresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
                            }
                        }
                    }
                    else
                    {
                        // A company named in the password overrides the current one.
                        _cEmpresa = cEmpresaPassword;
                    }

                    // A switch happens only when the resolved company differs from the global one,
                    // and the global is set first. For a company taken from the password, the
                    // access re-check may itself move _cEmpresa to the user's first permitted
                    // company.
                    if (_cEmpresa != brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString())
                    {
                        brinoria.@global.EW_GLOBAL._SetVariable("wc_empresa", _cEmpresa);
                        if (!string.IsNullOrWhiteSpace(cEmpresaPassword))
                        {
                            lRes = _ComprobarAccesoEmpresa();
                        }
                        if (!lRes)
                        {
                            _MessageBox("No tiene acceso a la empresa indicada.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Records that a switch happened; the initial-login addon setup below
                            // is skipped in that case.
                            lRes = lCambiarEmpresa = _Usuario._Cambiar_Empresa(_cEmpresa);
                        }
                    }

                    // A blank company ends the handler without counting an attempt or reaching the
                    // failure block.
                    if (string.IsNullOrWhiteSpace(_cEmpresa))
                    {
                        _MessageBox("Debe seleccionar una empresa para poder continuar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (lRes)
                    {
                        // If entering fails, the application is flagged as closing and the dialog
                        // closes with its current DialogResult.
                        if (!_Usuario._Entrar())
                        {
                            brinoria.@global.EW_GLOBAL._CerrandoAplicacion = true;
                            Close();
                            return;
                        }
                        btAceptar.Enabled = false;
                        EW_GLOBAL._SetVariable("wc_usuario", cCodigoUsuario);
                        // The new user code is stored in the .NET globals and pushed through
                        // NETVFP under the same key.
                        NETVFP._Ejecutar_Funcion_VFP("SETVALOR_NET", new object[] { "wc_usuario", cCodigoUsuario });

                        var pathIni = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));

                        // The [USUARIO] entry of config.ini under wc_pathinicio is written if that
                        // file already exists or wl_ProgramFiles is true.
                        if (File.Exists(Path.Combine(pathIni, "config.ini")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProgramFiles")))
                        {
                            brinoria.functions.FUNCTIONS._GuardarConfigIni("[USUARIO]", cCodigoUsuario, pathIni, "config.ini");
                        }

                        AddonsController.Instance.Methods._CambioUsuario(loginUser, cCodigoUsuario);

                        // Only on an initial login without a company switch: if the addon is
                        // registered, the company's addon indexer is read and discarded, and then
                        // the addon's timer is started.
                        if (_LoginInicial && !lCambiarEmpresa)
                        {
                            dynamic objFactuCert = AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT");
                            if (objFactuCert != null)
                            {
                                _ = EW_GLOBAL._Empresa._Addons["FACTUCERT"];
                                objFactuCert.InicializarTimerEventTen(true);
                            }
                        }
                        btAceptar.Enabled = true;
                        DialogResult = DialogResult.OK;

                        // The help dialog appears only for an interactive, non-fallback login with
                        // cloud id active and a non-blank account value for the user.
                        if (!loginAutomatico && brinoria.functions.FUNCTIONS.CloudIdActivo() && !_LoginFallBack)
                        {
                            if (!string.IsNullOrWhiteSpace(_Usuario.ObtenerCuentaSage(_Usuario._IdUsuario)))
                            {
                                formularioAyudaCuentaSage();
                            }
                        }
                        Close();
                        return;
                    }
                }
                else
                {
                    lRes = false;
                }
            }
            // Failure block. DialogResult None keeps the modal dialog open. Example: three wrong
            // passwords raise _nVegades to 1, 2 and 3, and the third closes the form; the error
            // icon and the cleared password still follow.
            if (!lRes)
            {
                DialogResult = DialogResult.None;
                _nVegades++;
                if (_nVegades == 3)
                    this.Close();
            }
            // The same incorrect-password error is shown for every failure that reaches here,
            // including a denied or failed company switch. Focus goes to the button first and then
            // back to the password box.
            _ControlError(ewtextboxPassword, "Contraseña incorrecta", ErrorIconAlignment.MiddleLeft);
            ewtextboxPassword.Text = "";
            btAceptar.Focus();
            ewtextboxPassword.Focus();
        }

        /// <summary>
        /// SUPERVISOR always passes. For other users, an empty access table fails, and the message
        /// is suppressed on an initial login. Otherwise the result is true only with full or
        /// read-only SEL_EMP access; without it, the user is switched to the first company in the
        /// access table as returned, and false is returned. Called from the constructor setup, the
        /// accept handler and the user-change handler.
        /// </summary>
        private bool _ComprobarAccesoEmpresa()
        {
            string cCodigoUsuario = _Usuario._Codigo.Trim();
            bool lRes = true;
            if (cCodigoUsuario != "SUPERVISOR")
            {
                DataTable dtAccesosEmpresa = _usuarioDA.AccesosAEmpresasByUsuario(cCodigoUsuario);
                if (dtAccesosEmpresa != null && dtAccesosEmpresa.Rows.Count == 0)
                {
                    if (!_LoginInicial)
                        FUNCTIONS._MessageBox("El usuario " + cCodigoUsuario + " no tiene permiso para acceder a ninguna empresa." +
                            Environment.NewLine + "Consulte con el usuario SUPERVISOR.", Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Error, null);
                    return false;
                }
                lRes = _Usuario._Acceso("SEL_EMP", false) == _TiposAccesosPantalla.Completo ||
                       _Usuario._Acceso("SEL_EMP", false) == _TiposAccesosPantalla.SoloLectura;
                if (!lRes && dtAccesosEmpresa.Rows.Count > 0)
                {
                    _cEmpresa = Convert.ToString(dtAccesosEmpresa.Rows[0]["CODIGO"]);
                    _Usuario._Cambiar_Empresa(_cEmpresa);
                    ewtextboxPassword.Focus();
                }
            }
            return lRes;
        }

        /// <summary>
        /// Without a control question only a message is shown, with the hint to consult SUPERVISOR
        /// added unless the user's name is SUPERVISOR. With a question, an OK answer opens
        /// frmNuevoUsuario in Restablecer mode. Either way, the password box is cleared and
        /// focused.
        /// </summary>
        private void lklLostPwd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_Usuario._PreguntaControl))
            {
                string cMensaje = "El usuario " + _Usuario._Nombre.Trim() + "  no tiene establecida una pregunta de control.";
                if (_Usuario._Nombre.Trim() != "SUPERVISOR")
                    cMensaje += Environment.NewLine + "Consulte con el usuario SUPERVISOR.";
                _MessageBox(cMensaje,
                    "Recuperar contraseña", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                ewtextboxPassword.Text = "";
                ewtextboxPassword.Focus();
            }
            else
            {
                frmUsuarioPregunta frm = new frmUsuarioPregunta(_Usuario);
                frm._ShowDialog();
                if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    new frmNuevoUsuario(_Usuario, ePasswordOperationsMode.Restablecer)._ShowDialog();
                ewtextboxPassword.Text = "";
                ewtextboxPassword.Focus();
            }
        }

        /// <summary>
        /// Runs after the window handle exists, which SetComboBoxHeight needs. A blank user code
        /// defaults to SUPERVISOR before the combo is set from it.
        /// </summary>
        private void frmLogin_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_Usuario._Codigo))
                _Usuario._Codigo = "SUPERVISOR";
            if (_Usuario != null)
                txtUsuario1._Codigo = _Usuario._Codigo;
            this.ewtextboxPassword.Focus();
            this.timerLogin.Enabled = true;

            // The selection field is set to 19 pixels, then the host control is made one pixel
            // taller than the resulting combo height.
            SetComboBoxHeight(txtUsuario1._GetComboBox().Handle, 19); // Cambiar la altura del ComboBox
            txtUsuario1.Height = txtUsuario1._GetComboBox().Height + 1;
        }

        // Método para establecer la altura del ComboBox
        private void SetComboBoxHeight(IntPtr comboBoxHandle, int comboBoxDesiredHeight)
        {
            // wParam -1 targets the selection field rather than the list items; lParam is the
            // height in pixels.
            SendMessage(comboBoxHandle, CB_SETITEMHEIGHT, -1, comboBoxDesiredHeight);
        }

        /// <summary>
        /// True once _CheckLogin has run; it suppresses the post-login help dialog.
        /// </summary>
        bool loginAutomatico = false;

        /// <summary>
        /// Codes that differ only by trailing spaces, such as "ANA " and "ANA", are treated as
        /// equal. A real change updates the shared user, clears _LoginInicial so access errors are
        /// now shown, and re-runs the access check, which can move _cEmpresa.
        /// </summary>
        private void txtUsuario1__Codigo_Cambiado()
        {
            if (txtUsuario1._Codigo.TrimEnd() != _Usuario._Codigo.TrimEnd())
            {
                _Usuario._Codigo = txtUsuario1._Codigo;
                _LoginInicial = false;
                _ComprobarAccesoEmpresa();
                ewtextboxPassword.Focus();
            }
        }

        /// <summary>
        /// Only the hidden btDocAceptar1 follows the text; btAceptar stays enabled, and its handler
        /// rejects blank passwords itself.
        /// </summary>
        private void ewtextboxPassword_TextChanged(object sender, EventArgs e)
        {
            btDocAceptar1.Enabled = !string.IsNullOrWhiteSpace(ewtextboxPassword.Text);
        }

        /// <summary>
        /// One-shot: the timer disables itself on the first tick, and focus is set before the form
        /// becomes visible.
        /// </summary>
        private void timerLogin_Tick(object sender, EventArgs e)
        {
            this.timerLogin.Enabled = false;
            this.Focus();
            ewtextboxPassword.Focus();
            this.Opacity = 1;
        }

        /// <summary>
        /// Closes the containing form and then the whole application; the designer also gives this
        /// button DialogResult Cancel.
        /// </summary>
        private void btCancelar_Click(object sender, EventArgs e)
        {
            FindForm().Close();
            FUNCTIONS._CerrarAplicacion();
        }

        /// <summary>
        /// Shows the help dialog modally and, after it closes, increments the user's counter of
        /// logins without the account through _usuarioDA.
        /// </summary>
        private void formularioAyudaCuentaSage()
        {
            frmAyudaUnificacion frmCuenta = new frmAyudaUnificacion()
            {
                SalirVisible = true,
                Titulo = "Configura tu Cuenta Sage",
                URL = "https://help.example/comunicados/producto/S50/Cuenta5.html",
                BtnSalirText = "Aceptar"
            };
            frmCuenta.ShowDialog();
            
            _usuarioDA.IncrementarLoginSinCuentaSage(_Usuario._Codigo);

        }

        /// <summary>
        /// Styles a button from one base colour: rest, border and highlight use it, hover is 10
        /// lighter per channel and pressed is 10 darker. Example: (100,150,200) gives hover
        /// (110,160,210) and pressed (90,140,190). Each channel must lie in 10–245, because
        /// Color.FromArgb rejects components outside 0–255.
        /// </summary>
        private void PintarBoton(ewbutton toBoton, Color tnColor, Color lnColorFuente)
        {
            Color lnColorFondoOscuroMouseDown = Color.FromArgb(tnColor.R - 10, tnColor.G - 10, tnColor.B - 10);
            Color lnColorFondoClaroMouseMove = Color.FromArgb(tnColor.R + 10, tnColor.G + 10, tnColor.B + 10);

            toBoton._PropiedadesDeEstilos._AplicarEstilos = true;
            toBoton._PropiedadesDeEstilos._ColorFuente = lnColorFuente;
            toBoton._PropiedadesDeEstilos._ColorResalte = tnColor;
            toBoton._PropiedadesDeEstilos._ColorBorde = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoClaro = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuro = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoClaroMouseMove = lnColorFondoClaroMouseMove;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = lnColorFondoClaroMouseMove;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = lnColorFondoOscuroMouseDown;
            toBoton._PropiedadesDeEstilos._ColorFondoClaroMouseDown = lnColorFondoOscuroMouseDown;
        }
        private void btnCambioGrupo_Click(object sender, EventArgs e)
        {
            // Esto lo hacemos para que no salga el aviso para cambiar el Grupo de Empresas cuando hay usuario
            // logeado y cambiamos el Grupo de Empresas desde la pantalla de Login del Grupo
            string usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString().Trim();
            EW_GLOBAL._SetVariable("wc_usuario", "SUPERVISOR");

            brinoria.functions.FUNCTIONS.CambioGrupoEmpresa(true);
            EW_GLOBAL._SetVariable("wc_usuario", usuario);

            // The group change can alter the global company, so it is read back directly.
            _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            string cUsuarioInicial = _Usuario._Codigo;

            // Detached during the refresh so that reloading the combo does not run the
            // code-changed handler with its access check and _LoginInicial reset. Removing a new
            // delegate instance works because delegates compare equal by target and method.
            txtUsuario1._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtUsuario1__Codigo_Cambiado);
            
            txtUsuario1._PrimeraVez = true;
            txtUsuario1._Refresh();

            txtUsuario1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtUsuario1__Codigo_Cambiado);

            // The previous user is reselected only if the reloaded list contains them; otherwise
            // the combo keeps whatever the refresh selected, and _Usuario keeps the old code.
            foreach (DataRowView item in txtUsuario1._GetComboBox().Items)
            {
                if (Convert.ToString(item["codigo"]).TrimEnd() == cUsuarioInicial.TrimEnd())
                {
                    txtUsuario1._Codigo = cUsuarioInicial;
                    _Usuario._Codigo = cUsuarioInicial;
                    break;
                }
            }

            string cCodigoGrupo; string cTabla; List<string> lEmpresasDelGrupo = new List<string>();
            // The group code is re-read after the change, both for the name shown and for
            // Usuario._This._GrupoCambiadoEnFrmLogin.
            GrupoempTools._Obtener_Numero_Grupos(out cCodigoGrupo, out cTabla, out lEmpresasDelGrupo);

            string cNombreGrupo = Convert.ToString(DB.SQLValor("gruposemp", "codigo", cCodigoGrupo, "nombre"));
            ewtxtNombreGrupo.Text = cNombreGrupo;
            Usuario._This._GrupoCambiadoEnFrmLogin = cCodigoGrupo;
        }
    }
}
