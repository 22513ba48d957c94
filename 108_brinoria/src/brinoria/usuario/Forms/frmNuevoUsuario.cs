/*
 * Dialog that, depending on an ePasswordOperationsMode, creates a user copied from an origin user,
 * sets or resets a user's password, resets the control question and answer, or asks for
 * credentials without saving. Setting the mode runs Preparar_Formulario, which shows or hides
 * panels and sets titles for that mode; Preparar_datos fills the fields, but only once OnShown has
 * set _lFormShown. OnLoad closes the dialog straight away if the user code is blank or has no
 * record. The Accept button is enabled only when the password panel reports valid data and the
 * question and answer are both blank or both filled, or when _oFlowPwd._ValidezVisible is true;
 * the click handler then saves according to the mode.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    public partial class frmNuevoUsuario : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Each assignment also pushes the mode into _oFlowPwd and reapplies panel visibility and
        /// titles through Preparar_Formulario.
        /// </summary>
        public ePasswordOperationsMode _ModoFormulario
        {
            get { return this._eModoFormulario; }
            set { this._eModoFormulario = value; this.Preparar_Formulario(); }
        }

        /// <summary>
        /// In NuevoUsuario mode this is the origin user whose code, dashboard and validity seed the
        /// new user; in every other mode it is the user being edited and saved.
        /// </summary>
        private Usuario _Usuario = new Usuario();
        private ePasswordOperationsMode _eModoFormulario = ePasswordOperationsMode.NuevoUsuario;
        /// <summary>
        /// Stays false until OnShown, so that Preparar_datos does nothing during construction.
        /// </summary>
        private bool _lFormShown = false;
        /// <summary>
        /// Backing fields for _PreguntaOK and _DatosOK; their setters recompute the Accept button
        /// state.
        /// </summary>
        private bool _lPreguntaOK = false;
        private bool _lDatosOK = false;
        /// <summary>
        /// Passed to Usuario._New as the base company when a new user is created.
        /// </summary>
        private string _cEmpresaBase = "";

        #region SECCIÓ D'INICIALITZACIÓ AMB L'OBJECTE
        /// <summary>
        /// Leaves the default Usuario and the NuevoUsuario mode, so OnLoad closes the form unless
        /// that user's _Codigo names an existing record.
        /// </summary>
        public frmNuevoUsuario()
        {
            this.InitializeComponent();

            this._MenuOpcionesBoton = false;

            this.Preparar_Formulario();
        }

        public frmNuevoUsuario(Usuario toUsuario, ePasswordOperationsMode toModoFormulario = ePasswordOperationsMode.NuevoUsuario, string tcEmpresa = "")
        {
            this.InitializeComponent();

            // Outside EW_GLOBAL._EsEjecutable, the passed user and mode are ignored, and
            // Preparar_Formulario never runs from this constructor.
            if (brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                this._Usuario = toUsuario;
                // Entity errors are shown as warnings through _Usuario__Error_Message_After.
                this._Usuario._Error_Message_After += new brinoria.ewbase.ewEntidad._Error_Message_After_Handler(this._Usuario__Error_Message_After);

                this._MenuOpcionesBoton = false;

                // Goes through the property setter, so the form layout for the mode is built here.
                this._ModoFormulario = toModoFormulario;
                this._cEmpresaBase = tcEmpresa;
            }
        }
        #endregion SECCIÓ D'INICIALITZACIÓ AMB L'OBJECTE

        private void _Usuario__Error_Message_After(string tcMissatge)
        {
            // Shows the entity's current _Error_Message as a warning box.
            this._MessageBox(this._Usuario._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Moves the three buttons into a new right-docked, right-to-left flow panel and appends it
        /// as the last child of the top-down _oFlowPpal, so the buttons sit below the visible
        /// panels. Because btSalir1 is added first, it ends up rightmost and btDocAceptar1
        /// leftmost.
        /// </summary>
        private void Preparar_Formulario()
        {
            ewFlowLayoutPanel oFlowBotones = new ewFlowLayoutPanel
            {
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft,
                Dock = DockStyle.Right,
                Padding = new Padding(0, 10, 0, 0),
                Margin = new Padding(0)
            };

            oFlowBotones.Controls.Add(this.btSalir1);
            oFlowBotones.Controls.Add(this.btDocCancelar1);
            oFlowBotones.Controls.Add(this.btDocAceptar1);
            this._oFlowPpal.Controls.Add(oFlowBotones);

            // The form grows and shrinks with _oFlowPpal, so hidden panels take no space.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;

            this._oFlowPwd._ModoOperacion = this._eModoFormulario;

            // Each mode chooses which of the four blocks are visible, whether _oFlowPwd shows the
            // name field, the window text and the panel titles.
            switch (this._eModoFormulario)
            {
                case ePasswordOperationsMode.Establecer:
                    this.Text = "Modificar contraseña de acceso";

                    this.ewPanelUsuarioOrigen.Visible = false;
                    this.ewPanelPassword.Visible = true;
                    this.panelUsuario.Visible = false;
                    this.ewPanelPregunta.Visible = true;
                    this._oFlowPwd._MostrarNombre = true;

                    ewPanelUsuarioOrigen._Titulo = "";
                    ewPanelPassword._Titulo = "Definición de la contraseña de acceso";
                    ewPanelPregunta._Titulo = "He olvidado la contraseña de acceso";
                    break;

                case ePasswordOperationsMode.Restablecer:
                    // The window and panel titles change when
                    // LICENCIAS._BajaSuscripcion("STUDENT") is true.
                    if (!LICENCIAS._BajaSuscripcion("STUDENT"))
                    {
                        this.Text = "Establecer contraseña de acceso";
                    }
                    else
                    {
                        this.Text = "Establecer contraseña de seguridad";
                    }

                    this.ewPanelUsuarioOrigen.Visible = false;
                    this.panelUsuario.Visible = true;
                    // Shows the account line read-only; Preparar_datos fills it in.
                    this.txtUsuarioCuenta.Enabled = false;
                    this.ewPanelPassword.Visible = true;
                    this.ewPanelPregunta.Visible = true;
                    this._oFlowPwd._MostrarNombre = false;

                    ewPanelUsuarioOrigen._Titulo = "";

                    if (!LICENCIAS._BajaSuscripcion("STUDENT"))
                    {
                        ewPanelPassword._Titulo = "Contraseña de acceso";
                        ewPanelPregunta._Titulo = "Recuperación de contraseña";
                    }
                    else
                    {
                        ewPanelPassword._Titulo = "Contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
                        ewPanelPregunta._Titulo = "Recuperación de contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
                    }
                    break;

                case ePasswordOperationsMode.RestablecerPreguntaControl:
                    this.Text = "Restablecer pregunta de control";

                    this.ewPanelUsuarioOrigen.Visible = false;
                    this.panelUsuario.Visible = false;
                    this.ewPanelPassword.Visible = true;
                    this._oFlowPwd.Visible = true;
                    this.ewPanelPregunta.Visible = true;
                    this._oFlowPwd._MostrarNombre = true;

                    ewPanelUsuarioOrigen._Titulo = "";
                    ewPanelPassword._Titulo = "Definición de la contraseña de acceso";
                    ewPanelPregunta._Titulo = "He olvidado la contraseña de acceso";
                    break;

                case ePasswordOperationsMode.NuevoUsuario:
                    this.Text = "Nuevo usuario";

                    this.ewPanelUsuarioOrigen.Visible = true;
                    this.panelUsuario.Visible = false;
                    this.ewPanelPassword.Visible = true;
                    this.ewPanelPregunta.Visible = true;
                    this._oFlowPwd._MostrarNombre = true;

                    ewPanelUsuarioOrigen._Titulo = "Usuario origen";
                    ewPanelPassword._Titulo = "Nuevo usuario";
                    ewPanelPregunta._Titulo = "Pregunta de control";
                    break;

                case ePasswordOperationsMode.SolicitarPassword:
                    this.Text = "Solicitud de credenciales";

                    this.ewPanelUsuarioOrigen.Visible = false;
                    this.panelUsuario.Visible = false;
                    this.ewPanelPassword.Visible = true;
                    // The question panel is hidden, and the _PreguntaOK getter treats this mode as
                    // already satisfied.
                    this.ewPanelPregunta.Visible = false;
                    this._oFlowPwd._MostrarNombre = true;

                    ewPanelUsuarioOrigen._Titulo = "";
                    ewPanelPassword._Titulo = "Usuario";
                    ewPanelPregunta._Titulo = "";
                    break;
            }

            // At construction time this returns at once because _lFormShown is still false;
            // OnShown calls it again.
            Preparar_datos();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The check runs before base.OnLoad, so Load handlers do not run when the form closes
            // itself. The message refers to copying permissions, but the check applies in every
            // mode.
            if (string.IsNullOrWhiteSpace(this._Usuario._Codigo) || !this._Usuario._Existe_Registro())
            {
                FUNCTIONS._MessageBox("No se puede presentar el formulario dado que no se ha definido o no existe el código de usuario desde el que copiar los permisos.", this.Text);
                this.Close();
                return;
            }

            base.OnLoad(e);
            // The dialog cannot be maximized, minimized or resized.
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }
        /// <summary>
        /// protected override void OnShown(EventArgs e)
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Order matters: the flag is set and the fields are filled before the handlers are
            // attached, so the text assignments in Preparar_datos do not trigger
            // Check_Pregunta_Control. Accept stays disabled until the password panel raises
            // _Evaluar_Datos_Correctos or one of the two boxes changes.
            base.OnShown(e);
            this._lFormShown = true;
            this.Preparar_datos();
            this._oFlowPwd._Focus();
            if (!this.DesignMode)
            {
                this.btDocAceptar1.Enabled = false;
                this._oFlowPwd._Evaluar_Datos_Correctos += new ewPasswordFlowPanel._Evaluar_Datos_Correctos_Handler(this._oFlowPwd__Evaluar_Datos_Correctos);
                this.ewtbPreguntaControl.TextChanged += EwtbPreguntaControl_TextChanged;
                this.ewtbRespuestaControl.TextChanged += EwtbPreguntaControl_TextChanged;
            }
            else
            {
                // In the designer the button stays usable, with no validation wiring.
                this.btDocAceptar1.Enabled = true;
            }
        }
        /// <summary>
        /// private void Preparar_datos()
        /// </summary>
        private void Preparar_datos()
        {
            if (!this._lFormShown)
            {
                return;
            }
            switch (this._eModoFormulario)
            {
                case ePasswordOperationsMode.Establecer:
                case ePasswordOperationsMode.Restablecer:
                case ePasswordOperationsMode.SolicitarPassword:
                case ePasswordOperationsMode.RestablecerPreguntaControl:
                    // Builds the account line as the name plus " - " and the account when the
                    // account is not blank. For example, name "X" and account "123" give "X -
                    // 123", and a blank account gives just "X".
                    string lcCuentaSage = this._Usuario.ObtenerCuentaSage();
                    this.txtUsuarioCuenta.Text = this._Usuario._Nombre + (!string.IsNullOrWhiteSpace(lcCuentaSage) ? " - " + lcCuentaSage : "");
                    this._oFlowPwd._Usuario = this._Usuario;
                    this._oFlowPwd._Nombre = this._Usuario._Nombre;
                    // Credential requests leave the hidden question and answer boxes empty.
                    if (this._eModoFormulario != ePasswordOperationsMode.SolicitarPassword)
                    {
                        this.ewtbPreguntaControl.Text = this._Usuario._PreguntaControl;
                        this.ewtbRespuestaControl.Text = this._Usuario._RespuestaControl;
                    }
                    // The validity period is copied only for strong-password users; otherwise
                    // _oFlowPwd keeps the designer value of 30.
                    if (this._Usuario._UtilizarPasswordFuerte())
                    {
                        this._oFlowPwd._Validez = this._Usuario._ValidezPassword;
                    }
                    break;

                // Only the origin user's name is shown; the name for the new user is typed into
                // _oFlowPwd.
                case ePasswordOperationsMode.NuevoUsuario:
                    this.ewlblUsuario.Text = this._Usuario._Nombre;
                    break;
            }
        }

        /// <summary>
        /// The question box and the answer box share this handler, so editing either one rechecks
        /// the pair.
        /// </summary>
        private void EwtbPreguntaControl_TextChanged(object sender, System.EventArgs e)
        {
            this.Check_Pregunta_Control();
        }

        /// <summary>
        /// The password panel reports whether its fields are valid; the _DatosOK setter rechecks
        /// the question and refreshes the button.
        /// </summary>
        private void _oFlowPwd__Evaluar_Datos_Correctos(object sender, bool tlCorrectos)
        {
            this._DatosOK = tlCorrectos;
        }

        /// <summary>
        /// Accepts the pair when both are blank or both are filled, and treats whitespace-only text
        /// as blank. Question "x" with answer "" gives false; both empty gives true; both filled
        /// gives true.
        /// </summary>
        private bool Check_Pregunta_Control()
        {
            bool lCorrecto = false;
            if ((string.IsNullOrWhiteSpace(this.ewtbPreguntaControl.Text) && string.IsNullOrWhiteSpace(this.ewtbRespuestaControl.Text)) || (!string.IsNullOrWhiteSpace(this.ewtbPreguntaControl.Text) && !string.IsNullOrWhiteSpace(this.ewtbRespuestaControl.Text)))
            {
                this._PreguntaOK = lCorrecto = true;
            }
            else
            {
                this._PreguntaOK = false;
            }
            return lCorrecto;
        }

        private bool _PreguntaOK
        {
            // SolicitarPassword always counts as satisfied because its question panel is hidden.
            get { return this._eModoFormulario == ePasswordOperationsMode.SolicitarPassword || this._lPreguntaOK; }
            set { this._lPreguntaOK = value; this.Activar_Boton(); }
        }

        private bool _DatosOK
        {
            get { return this._lDatosOK; }
            // The question state is refreshed before the button is evaluated, so both flags are
            // current.
            set { this._lDatosOK = value; this.Check_Pregunta_Control(); this.Activar_Boton(); }
        }

        private void Activar_Boton()
        {
            // _oFlowPwd._ValidezVisible being true overrides both flags and enables the button.
            if ((this._PreguntaOK && this._DatosOK) || this.NoDeboBloquearBotonAceptar())
            {
                this.btDocAceptar1.Enabled = true;
            }
            else
            {
                this.btDocAceptar1.Enabled = false;
            }
        }

        private bool NoDeboBloquearBotonAceptar()
        {
            return this._oFlowPwd._ValidezVisible;
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // The password panel's own check runs first. Every failure path sets DialogResult to
            // None, which keeps the modal dialog open for correction.
            if (this._oFlowPwd._CheckDatos())
            {
                Usuario oUsuario;

                switch (this._eModoFormulario)
                {
                    case ePasswordOperationsMode.Establecer:
                    case ePasswordOperationsMode.Restablecer:
                        // The validity period is stored on the user before saving, and only for
                        // strong-password users.
                        if (this._Usuario._UtilizarPasswordFuerte())
                        {
                            this._Usuario._ValidezPassword = this._oFlowPwd._Validez;
                        }

                        // Here the question and answer must both be non-empty. Only "" is tested,
                        // so whitespace-only text passes this check even though
                        // Check_Pregunta_Control counts it as blank.
                        if (this.PreguntaDeControlVacia())
                        {
                            FUNCTIONS._MessageBox("Para guardar los cambios debe definir una Pregunta y Respuesta para recuperar contraseña obligatoriamente", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                            this.DialogResult = System.Windows.Forms.DialogResult.None;
                        }
                        else
                        {
                            // Saves the new password together with the question and answer. On
                            // failure, the entity's error message replaces the generic one when it
                            // is not blank.
                            if (this._Usuario._Establecer_Password(this._oFlowPwd._NewPassword, this.ewtbPreguntaControl.Text, this.ewtbRespuestaControl.Text))
                            {
                                FUNCTIONS._MessageBox("Se ha modificado la contraseña.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                this.Close();
                            }
                            else
                            {
                                string mensaje = "Se ha producido un error modificando la contraseña.";
                                if (!string.IsNullOrWhiteSpace(this._Usuario._Error_Message))
                                {
                                    mensaje = this._Usuario._Error_Message;
                                }
                                FUNCTIONS._MessageBox(mensaje, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                                this.DialogResult = System.Windows.Forms.DialogResult.None;
                            }
                        }
                        break;

                    case ePasswordOperationsMode.NuevoUsuario:
                        oUsuario = new Usuario();

                        // The origin user's code and _cEmpresaBase are passed to _New. The
                        // question, answer, dashboard and validity are set even when _New fails,
                        // but _Save runs only if _New returned true, because && short-circuits.
                        bool lCorrecto = oUsuario._New(this._oFlowPwd._Nombre, this._oFlowPwd._NewPassword, this._Usuario._Codigo, this._cEmpresaBase);
                        oUsuario._PreguntaControl = this.ewtbPreguntaControl.Text;
                        oUsuario._RespuestaControl = this.ewtbRespuestaControl.Text;
                        oUsuario._Dashboard = this._Usuario._Dashboard;
                        oUsuario._ValidezPassword = this._Usuario._ValidezPassword;

                        if (lCorrecto && oUsuario._Save())
                        {
                            FUNCTIONS._MessageBox("Se ha dado de alta con éxito el usuario " + oUsuario._Nombre, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("Se ha producido un error dando de alta el usuario " + oUsuario._Nombre, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                            this.DialogResult = System.Windows.Forms.DialogResult.None;
                        }
                        break;
                    // Only the question and answer are updated; the password is not changed, and
                    // success closes the dialog without a message.
                    case ePasswordOperationsMode.RestablecerPreguntaControl:
                        if (this.PreguntaDeControlVacia())
                        {
                            FUNCTIONS._MessageBox("Debe indicar la pregunta y la respuesta de control.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                            this.DialogResult = System.Windows.Forms.DialogResult.None;
                        }
                        else
                        {
                            this._Usuario._PreguntaControl = this.ewtbPreguntaControl.Text;
                            this._Usuario._RespuestaControl = this.ewtbRespuestaControl.Text;
                            if (this._Usuario._Save())
                            {
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                this.Close();
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("Se ha producido un error guardando la pregunta de control.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                                this.DialogResult = System.Windows.Forms.DialogResult.None;
                            }
                        }
                        break;

                    // Nothing is saved; the dialog closes with OK once _oFlowPwd._CheckDatos has
                    // passed.
                    case ePasswordOperationsMode.SolicitarPassword:
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                        break;
                }
            }
            else
            {
                FUNCTIONS._MessageBox("Algunos de los datos del formulario son incorrectos. Revíselos para poder continuar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private bool PreguntaDeControlVacia()
        {
            // Treats a pair as empty if either text is exactly "", unlike the whitespace-aware
            // Check_Pregunta_Control.
            return this.ewtbPreguntaControl.Text == "" || this.ewtbRespuestaControl.Text == "";
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            // Closes without saving, whatever the mode.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
