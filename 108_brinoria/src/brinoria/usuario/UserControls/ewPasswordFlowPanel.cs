/*
 * Collects a user name, the current password, a new password with its confirmation, a strength
 * meter and a validity period in days, and checks them according to an operation mode. Both the
 * mode setter and OnLoad go through _SetOperationMode, which picks the panels that are visible.
 * Typing in the name, new-password or confirmation box runs _CheckCampos (required fields) and
 * then, only if that passes, _CheckDatos (content rules); each reports through the error provider
 * and through the two public events. _lCargarndoDatos is shared state that makes both checks
 * return true while _CargarDatosDesdeInstancia fills the boxes from _Usuario. The error provider
 * must be assigned through _ErrorProvider before typing starts, because _CheckCampos and
 * _CheckDatos use it on their first lines without a null test.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.usuario.UserControls
{
    public partial class ewPasswordFlowPanel : UserControl
    {
        #region "Variables Internas"

        /// <summary>
        /// Holds the icon and message shown next to each box; setting a control's message to an
        /// empty string clears it, and that is how each check begins.
        /// </summary>
        private objetos.ewErrorProvider _oErrorProvider;

        private bool _lReadOnly;

        /// <summary>
        /// User whose stored password, history and validity the checks compare against. When it is
        /// null, _CheckDatos skips the old-password, repeated-password and strength rules, but the
        /// _HayCambios methods need it to be set.
        /// </summary>
        private Usuario _oUsuario;

        /// <summary>
        /// True only while _CargarDatosDesdeInstancia is running, so _CheckCampos and _CheckDatos
        /// return early without setting messages or raising events.
        /// </summary>
        private bool _lCargarndoDatos;

        /// <summary>
        /// When false, _CheckUser accepts any name without asking whether it already exists.
        /// </summary>
        private bool _lComprobarExistenciaUsuario = true;
        private bool _lUtilizarFortaleza = true;
        private bool _lMostrarNombre = true;
        private bool _lMostrarFortaleza = true;
        /// <summary>
        /// NuevoUsuario is the starting mode, and OnLoad applies it even if _ModoOperacion is never
        /// assigned.
        /// </summary>
        private ePasswordOperationsMode _eModoOperacion = ePasswordOperationsMode.NuevoUsuario;

        #endregion

        #region "Propiedades Internas"

        [Category("Varios Ew")]
        [DefaultValue(null)]
        [Description("Obtiene o establece un control de tipo ewErrorProvider.")]
        [System.ComponentModel.Browsable(false)]
        protected objetos.ewErrorProvider _ErrorProvider
        {
            get { return _oErrorProvider; }
            set { _oErrorProvider = value; }
        }

        #endregion

        #region "Eventos Públicos"

        /// <summary>
        /// Raised by _CheckCampos with true when every box the current mode requires holds text
        /// that is not blank.
        /// </summary>
        public delegate void _Evaluar_Campos_Informados_Handler(object sender, bool tlInformados);

        public delegate void _Evaluar_Datos_Correctos_Handler(object sender, bool tlCorrectos);

        public event _Evaluar_Campos_Informados_Handler _Evaluar_Campos_Informados;

        protected void OnEvaluarCamposInformados(bool tlResultadoCheck)
        {
            if (_Evaluar_Campos_Informados != null)
                _Evaluar_Campos_Informados(this, tlResultadoCheck);
        }

        /// <summary>
        /// Raised with the result of the content rules. _CheckUser also raises it with false, so
        /// one run of _CheckDatos can raise it twice.
        /// </summary>
        public event _Evaluar_Datos_Correctos_Handler _Evaluar_Datos_Correctos;

        protected void OnEvaluarDatosCorrectos(bool tlCorrectos)
        {
            if (_Evaluar_Datos_Correctos != null)
                _Evaluar_Datos_Correctos(this, tlCorrectos);
        }

        #endregion

        #region "Propiedades públicas"

        public bool _ReadOnly
        {
            get
            {
                return _lReadOnly;
            }

            // Disables the four text boxes. Whether the name box is read-only is set separately by
            // the mode.
            set
            {
                _lReadOnly = value;

                txtUsuario.Enabled = !_lReadOnly;
                txtOldPwd.Enabled = !_lReadOnly;
                txtNewPwd.Enabled = !_lReadOnly;
                txtConfirmarPwd.Enabled = !_lReadOnly;
            }

        }

        public bool _ComprobarExistenciaUsuario
        {
            get
            {
                return _lComprobarExistenciaUsuario;
            }
            set
            {
                _lComprobarExistenciaUsuario = value;
            }
        }

        public bool _UtilizarFortaleza
        {
            get
            {
                // The global strong-password flag overrides the stored value, so this reads true
                // whenever WL_STRONGPWD is on, whatever was assigned.
                return _lUtilizarFortaleza || UtilizarStrongPassword();
            }
            set
            {
                _lUtilizarFortaleza = value;
            }
        }

        public bool _MostrarNombre
        {
            get
            {
                return _lMostrarNombre;
            }

            set
            {
                _lMostrarNombre = value;
                oPanelUsuario.Visible = _lMostrarNombre;
            }
        }

        public bool _MostrarFortaleza
        {
            get
            {
                return _lMostrarFortaleza;
            }

            set
            {
                // The same override applies when writing: assigning false while WL_STRONGPWD is on
                // still stores and shows true.
                _lMostrarFortaleza = value || UtilizarStrongPassword();
                oPanelStrenght.Visible = _lMostrarFortaleza;
            }
        }

        public Usuario _Usuario
        {
            get { return _oUsuario; }
            set { _oUsuario = value; }
        }

        public string _Nombre
        {
            get { return txtUsuario.Text; }
            set { txtUsuario.Text = value; }
        }

        public string _CurrentPassword
        {
            get { return txtOldPwd.Text; }
            set { txtOldPwd.Text = value; }
        }

        public string _NewPassword
        {
            get { return txtNewPwd.Text; }
            set { txtNewPwd.Text = value; }
        }

        public string _ConfirmaPassword
        {
            get { return txtConfirmarPwd.Text; }
            set { txtConfirmarPwd.Text = value; }
        }

        public int _Validez
        {
            get { return Convert.ToInt32(nudNumDias.Value); }
            set
            {
                // Out-of-range values are clamped, not rejected. A value below
                // Password._Validez_Minima is stored as that minimum, and a value above
                // _Validez_Maxima is stored as that maximum.
                if (value < Password._Validez_Minima)
                    value = Password._Validez_Minima;
                if (value > Password._Validez_Maxima)
                    value = Password._Validez_Maxima;
                nudNumDias.Value = value;
            }
        }

        /// <summary>
        /// Reflects the choice made by _SetOperationMode: the panel is visible only in Restablecer
        /// and NuevoUsuario, and only with strong passwords on.
        /// </summary>
        public bool _ValidezVisible { get { return oPanelValidez.Visible; } }

        public ePasswordOperationsMode _ModoOperacion
        {
            get { return _eModoOperacion; }
            set
            {
                // The change flag is computed before the field is overwritten. Only a real change
                // resets the strength meter, so assigning the same mode again keeps the current
                // reading.
                bool tlCambioDeModo = _eModoOperacion != value;
                _eModoOperacion = value;
                _SetOperationMode(tlCambioDeModo);
            }
        }
        #endregion

        public ewPasswordFlowPanel()
        {
            this.InitializeComponent(); ;

            // The name box is limited to 15 characters.
            txtUsuario.MaxLength = 15;

            // Without strong passwords, the name box and the new and confirmation boxes force
            // upper case. The current-password box keeps the case as typed.
            if (!UtilizarStrongPassword())
            {
                txtUsuario.CharacterCasing = CharacterCasing.Upper;
                txtNewPwd.CharacterCasing = CharacterCasing.Upper;
                txtConfirmarPwd.CharacterCasing = CharacterCasing.Upper;
            }

            // Masking is applied again in code on top of the designer settings, and all three
            // password boxes are capped at Password._Longitud_Maxima.
            txtOldPwd.UseSystemPasswordChar = txtNewPwd.UseSystemPasswordChar = txtConfirmarPwd.UseSystemPasswordChar = true;
            txtOldPwd._PasswordChar = txtNewPwd._PasswordChar = txtConfirmarPwd._PasswordChar = '●';
            txtOldPwd.MaxLength = txtNewPwd.MaxLength = txtConfirmarPwd.MaxLength = Password._Longitud_Maxima;

            //Si estamos en modo DesignMode no subscribirse a eventos.
            if (!DesignMode)
                SuscribirseEventos();
        }

        #region "Métodos Internos"

        /// <summary>
        /// Only these three boxes run checks as the user types. The current-password box gets its
        /// checks from its Leave handler, which is wired in the designer.
        /// </summary>
        private void SuscribirseEventos()
        {
            txtUsuario.TextChanged += Evento_User_TextChanged;
            txtNewPwd.TextChanged += Evento_Pwd_TextChanged;
            txtConfirmarPwd.TextChanged += Evento_Pwd_TextChanged;
        }

        /// <summary>
        /// Used together with SuscribirseEventos around text copies made in code, so a copy does
        /// not start one round of checks per box.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            txtUsuario.TextChanged -= Evento_User_TextChanged;
            txtNewPwd.TextChanged -= Evento_Pwd_TextChanged;
            txtConfirmarPwd.TextChanged -= Evento_Pwd_TextChanged;
        }

        private void Evento_User_O_Password_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!UtilizarStrongPassword())
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
        }

        /// <summary>
        /// The existence check runs first, so its message appears even while required fields are
        /// still missing.
        /// </summary>
        private void Evento_User_TextChanged(object sender, EventArgs e)
        {
            _CheckUser();
            if (_CheckCampos())
                _CheckDatos();
        }

        /// <summary>
        /// The meter updates on every change, including while data is loading, because only the
        /// checks honour _lCargarndoDatos.
        /// </summary>
        private void Evento_Pwd_TextChanged(object sender, EventArgs e)
        {
            if (_CheckCampos())
                _CheckDatos();

            Update_PwdStrength();
        }
        #endregion

        public void _CargarDatosDesdeInstancia()
        {
            // Does nothing when _Usuario is null or its code is blank.
            if (_Usuario != null && !string.IsNullOrWhiteSpace(_Usuario._Codigo))
            {
                // While the flag is set, the checks fired by each assignment return early;
                // _CheckUser still runs for the name. All three password boxes receive the stored
                // password, so _HayCambiosEnElPassword reads false until the user types. The
                // stored validity is clamped by the _Validez setter.
                _lCargarndoDatos = true;
                _Nombre = _oUsuario._Codigo;
                _CurrentPassword = _oUsuario._Password;
                _ConfirmaPassword = _oUsuario._Password;
                _NewPassword = _oUsuario._Password;
                _Validez = _oUsuario._ValidezPassword;
                _lCargarndoDatos = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Applies the layout of the current mode once the control loads, which covers the case
            // where the mode was never assigned.
            _SetOperationMode(false);
        }

        private void _SetOperationMode(bool tlCambioDeModo)
        {
            // Validity is hidden first, and only Restablecer and NuevoUsuario show it again, and
            // only when WL_STRONGPWD is on.
            oPanelValidez.Visible = false;
            // The reset runs before any panel changes, so it acts only if the strength panel was
            // visible under the previous mode.
            if (tlCambioDeModo)
                Reset_PwdStrength();

            switch (_eModoOperacion)
            {
                // Name is fixed; asks for the old password plus the new one and its confirmation.
                case ePasswordOperationsMode.Establecer:
                    {
                        txtUsuario.ReadOnly = true;
                        oPanelOldPwd.Visible = true;
                        oPanelNewPwd.Visible = true;
                        ewlbl_NuevoPwd.Text = "Nueva contraseña:";
                        oPanelConfirmar.Visible = true;
                        oPanelStrenght.Visible = _MostrarFortaleza;
                        break;
                    }
                // Name is fixed; asks for a new password and its confirmation without the old one.
                case ePasswordOperationsMode.Restablecer:
                    {
                        txtUsuario.ReadOnly = true;
                        oPanelNewPwd.Visible = true;
                        ewlbl_NuevoPwd.Text = "Contraseña:";
                        oPanelConfirmar.Visible = true;
                        oPanelOldPwd.Visible = false;
                        oPanelStrenght.Visible = _MostrarFortaleza;
                        oPanelValidez.Visible = UtilizarStrongPassword();

                        //Take focus
                        txtNewPwd.Focus();
                        break;
                    }
                // The only mode where the name box can be edited.
                case ePasswordOperationsMode.NuevoUsuario:
                    {
                        txtUsuario.ReadOnly = false;
                        oPanelNewPwd.Visible = true;
                        ewlbl_NuevoPwd.Text = "Contraseña:";
                        oPanelConfirmar.Visible = true;
                        oPanelOldPwd.Visible = false;
                        oPanelStrenght.Visible = _MostrarFortaleza;
                        oPanelValidez.Visible = UtilizarStrongPassword();
                        break;
                    }
                // Asks only for the current password.
                case ePasswordOperationsMode.SolicitarPassword:
                    {
                        txtUsuario.ReadOnly = true;
                        oPanelOldPwd.Visible = true;
                        oPanelNewPwd.Visible = false;
                        ewlbl_NuevoPwd.Text = "Nueva contraseña:";
                        oPanelConfirmar.Visible = false;
                        oPanelStrenght.Visible = false; //No necesita comprovar la fortalezza
                        break;
                    }

                // Like SolicitarPassword, but the name box leaves the tab order, and
                // TxtOldPwd_Leave later copies the entry into the hidden new and confirmation
                // boxes.
                case ePasswordOperationsMode.RestablecerPreguntaControl:
                    {
                        txtUsuario.ReadOnly = true;
                        oPanelOldPwd.Visible = true;
                        oPanelNewPwd.Visible = false;
                        ewlbl_NuevoPwd.Text = "Contraseña actual:";
                        oPanelConfirmar.Visible = false;
                        oPanelStrenght.Visible = false; //No necesita comprovar la fortalezza, nomes el usuari actiu ha de posar com a minim la contrasenya actual ja sigui manualment o copiada.
                        txtUsuario.TabStop = false;
                        txtOldPwd.Focus();
                        break;
                    }
            }

            // Outside the designer, the confirmation label is shortened when Usuario._This reports
            // an active cloud id.
            if (!DesignMode && Usuario._This.CloudIdActivo())
            {
                ewlbl_Confirmacion.Text = "Confirmación:";
            }
        }

        public bool _CheckCampos()
        {
            bool tlCamposInformados = false;
            // Messages are the dictionary keys, so within one mode they must stay distinct; Add
            // throws on a duplicate key.
            System.Collections.Generic.Dictionary<string, Control> aErrores = new System.Collections.Generic.Dictionary<string, Control>();

            // All four boxes are cleared before the loading guard, so a load also wipes earlier
            // messages.
            _oErrorProvider.SetError(txtUsuario, "");
            _oErrorProvider.SetError(txtOldPwd, "");
            _oErrorProvider.SetError(txtNewPwd, "");
            _oErrorProvider.SetError(txtConfirmarPwd, "");

            if (_lCargarndoDatos)
                return true;

            switch (_eModoOperacion)
            {
                case ePasswordOperationsMode.Establecer:
                    {
                        // Text made only of whitespace counts as missing.
                        tlCamposInformados = !string.IsNullOrWhiteSpace(txtOldPwd.Text) &&
                        !string.IsNullOrWhiteSpace(txtNewPwd.Text) &&
                        !string.IsNullOrWhiteSpace(txtConfirmarPwd.Text);

                        if (!(tlCamposInformados))
                        {
                            if (string.IsNullOrWhiteSpace(txtOldPwd.Text)) aErrores.Add("Debe introducir la contraseña anterior.", txtOldPwd);
                            if (string.IsNullOrWhiteSpace(txtNewPwd.Text)) aErrores.Add("Debe introducir la nueva contraseña.", txtNewPwd);
                            if (string.IsNullOrWhiteSpace(txtConfirmarPwd.Text)) aErrores.Add("Debe confirmar la nueva contraseña.", txtConfirmarPwd);
                        }
                        break;
                    }
                case ePasswordOperationsMode.Restablecer:
                    {
                        tlCamposInformados = !string.IsNullOrWhiteSpace(txtNewPwd.Text) &&
                        !string.IsNullOrWhiteSpace(txtConfirmarPwd.Text);

                        if (!(tlCamposInformados))
                        {
                            if (string.IsNullOrWhiteSpace(txtNewPwd.Text)) aErrores.Add("Debe introducir la nueva contraseña.", txtNewPwd);
                            if (string.IsNullOrWhiteSpace(txtConfirmarPwd.Text)) aErrores.Add("Debe confirmar la nueva contraseña.", txtConfirmarPwd);
                        }
                        break;
                    }

                case ePasswordOperationsMode.NuevoUsuario:
                    {
                        tlCamposInformados = !string.IsNullOrWhiteSpace(txtUsuario.Text) &&
                        !string.IsNullOrWhiteSpace(txtNewPwd.Text) &&
                        !string.IsNullOrWhiteSpace(txtConfirmarPwd.Text);

                        if (!(tlCamposInformados))
                        {
                            if (string.IsNullOrWhiteSpace(txtUsuario.Text)) aErrores.Add("Debe introducir el usuario.", txtUsuario);
                            if (string.IsNullOrWhiteSpace(txtNewPwd.Text)) aErrores.Add("Debe introducir la contraseña.", txtNewPwd);
                            if (string.IsNullOrWhiteSpace(txtConfirmarPwd.Text)) aErrores.Add("Debe confirmar la contraseña.", txtConfirmarPwd);
                        }
                        break;
                    }
                // Both modes need only the current password.
                case ePasswordOperationsMode.SolicitarPassword:
                case ePasswordOperationsMode.RestablecerPreguntaControl:
                    {
                        tlCamposInformados = !string.IsNullOrWhiteSpace(txtOldPwd.Text);

                        if (!(tlCamposInformados))
                            if (string.IsNullOrWhiteSpace(txtOldPwd.Text))
                                aErrores.Add("Debe introducir la contraseña anterior.", txtOldPwd);
                        break;
                    }
            }

            foreach (System.Collections.Generic.KeyValuePair<string, Control> vItem in aErrores)
            {
                _oErrorProvider.SetError(vItem.Value, vItem.Key);
                _oErrorProvider.SetIconAlignment(vItem.Value, ErrorIconAlignment.MiddleRight);
            }

            // Raised on every full pass, but not on the loading shortcut.
            OnEvaluarCamposInformados(tlCamposInformados);

            return tlCamposInformados;
        }

        public bool _CheckDatos()
        {
            string lcError = string.Empty;
            bool tlDatosCorrectos = false;
            System.Collections.Generic.Dictionary<string, Control> aErrores = new System.Collections.Generic.Dictionary<string, Control>();

            // The name box message is left alone here, because _CheckUser manages it.
            _oErrorProvider.SetError(txtOldPwd, "");
            _oErrorProvider.SetError(txtNewPwd, "");
            _oErrorProvider.SetError(txtConfirmarPwd, "");

            if (_lCargarndoDatos)
                return true;

            // In this mode, only the typed password is checked against _oUsuario. With no user it
            // passes, and none of the rules below apply.
            if (_eModoOperacion == ePasswordOperationsMode.RestablecerPreguntaControl)
            {
                if (_oUsuario != null && !_oUsuario._Valida_Password(txtOldPwd.Text))
                {
                    this._ErrorProvider.SetError(txtOldPwd, "Constraseña incorrecta.");
                    this._ErrorProvider.SetIconAlignment(txtOldPwd, ErrorIconAlignment.MiddleRight);
                    OnEvaluarDatosCorrectos(false);
                    return false;
                }
                else
                {
                    OnEvaluarDatosCorrectos(true);
                    return true;
                }
            }

            //Password antiguo
            if (_eModoOperacion == ePasswordOperationsMode.Establecer && _oUsuario != null && !_oUsuario._Valida_Password(txtOldPwd.Text))
                aErrores.Add("Constraseña incorrecta.", txtOldPwd);

            //Prohibido volver a usar password repetido.
            if (_oUsuario != null && _oUsuario._UtilizarPasswordFuerte() && _oUsuario._Valida_Password_Repetido(txtNewPwd.Text))
                aErrores.Add("Constraseña usada anteriormente.", txtNewPwd);

            // Equals is tried first so that identical text gets the more specific message; other
            // text that contains the name gets the second message. For example, name ANA with
            // password ANA123 fails. An empty name box triggers one of the two messages for any
            // password, because every string contains the empty string.
            if (txtNewPwd.Text.Equals(txtUsuario.Text))
                aErrores.Add("La constraseña no puede ser igual que el nombre de usuario.", txtNewPwd);
            else if (txtNewPwd.Text.Contains(txtUsuario.Text))
                aErrores.Add("La constraseña no puede contener el nombre de usuario.", txtNewPwd);

            //Nomes si utulitza strongpassword
            if (_oUsuario != null && _oUsuario._UtilizarPasswordFuerte() && !txtNewPwd.Text.__IsStrongPassword(ref lcError, Password._Longitud_Minima, Password._Longitud_Maxima, Password._Requerir_Especiales))
                aErrores.Add(lcError, txtNewPwd);
            else if (!txtNewPwd.Text.Equals(txtConfirmarPwd.Text))
                aErrores.Add("Las contraseñas no coinciden", txtConfirmarPwd);

            //Validez
            if (oPanelValidez.Visible && UtilizarStrongPassword())
                if (nudNumDias.Value < Password._Validez_Minima || nudNumDias.Value > Password._Validez_Maxima)
                    aErrores.Add(string.Format("La validez debe ser un valor comprendido entre {0} y {1}", Password._Validez_Minima, Password._Validez_Maxima), nudNumDias);

            // A mismatch between new and confirmation is reported only when the strength rule
            // passes or does not apply, since the two share an else-if. Only when there are no
            // content errors are _CheckCampos and _CheckUser run again; this clears the password
            // messages, raises _Evaluar_Campos_Informados, and may raise
            // _Evaluar_Datos_Correctos(false) before the final raise below.
            if (aErrores.Count > 0)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, Control> vItem in aErrores)
                {
                    _oErrorProvider.SetError(vItem.Value, vItem.Key);
                    _oErrorProvider.SetIconAlignment(vItem.Value, ErrorIconAlignment.MiddleRight);
                }
                tlDatosCorrectos = false;
            }
            else if (_CheckCampos() && _CheckUser())
            {
                tlDatosCorrectos = true;
            }

            OnEvaluarDatosCorrectos(tlDatosCorrectos);

            return tlDatosCorrectos;
        }

        /// <summary>
        /// Applies the validity range rule on its own, for callers that do not run _CheckDatos; it
        /// puts the message on the days box.
        /// </summary>
        public bool _CheckValidez()
        {
            string lcMensaje;
            if (ValidezIncorrecta(out lcMensaje))
            {
                _oErrorProvider.SetError(nudNumDias, lcMensaje);
                _oErrorProvider.SetIconAlignment(nudNumDias, ErrorIconAlignment.MiddleRight);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Returns true when the value is out of range and puts the message in tcMensaje. A hidden
        /// panel, or WL_STRONGPWD being off, never produces an error.
        /// </summary>
        private bool ValidezIncorrecta(out string tcMensaje)
        {
            tcMensaje = "";
            bool tlError = false;
            if (oPanelValidez.Visible && UtilizarStrongPassword())
            {
                if (nudNumDias.Value < Password._Validez_Minima || nudNumDias.Value > Password._Validez_Maxima)
                {
                    tcMensaje = string.Format("La validez debe ser un valor comprendido entre {0} y {1}", Password._Validez_Minima, Password._Validez_Maxima);
                    tlError = true;
                }
            }
            return tlError;
        }

        private bool UtilizarStrongPassword()
        {
            // Reads the global variable on each call, so a later change to it affects later checks
            // without rebuilding the control.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_STRONGPWD", false));
        }

        public bool _HayCambios()
        {
            // Spaces at either end are ignored, so a stored "ABC" and a typed " ABC " count as no
            // change.
            return _NewPassword.Trim() != _oUsuario._Password.Trim() || _HayCambiosEnLaValidez();
        }

        public bool _HayCambiosEnLaValidez()
        {
            return _Validez != _Usuario._ValidezPassword;
        }

        public bool _HayCambiosEnElPassword()
        {
            return _NewPassword.Trim() != _oUsuario._Password.Trim();
        }

        #region "Métodos de la pantalla"

        private bool _CheckUser()
        {
            // When the existence check is off, returns true before touching the error provider,
            // leaving any earlier name message as it was.
            if (!_ComprobarExistenciaUsuario)
                return true;

            _oErrorProvider.SetError(txtUsuario, "");

            // Only NuevoUsuario checks existence, by building a Usuario from the typed name. This
            // runs on every change to the name box, so each change calls _Existe_Registro.
            if (_eModoOperacion == ePasswordOperationsMode.NuevoUsuario && new Usuario(txtUsuario.Text)._Existe_Registro())
            {
                _oErrorProvider.SetError(txtUsuario, "Este nombre de usuario ya existe, escoja otro.");
                _oErrorProvider.SetIconAlignment(txtUsuario, ErrorIconAlignment.MiddleRight);
                OnEvaluarDatosCorrectos(false);
                return false;
            }

            return true;
        }



        private void Update_PwdStrength()
        {
            // Skipped while the strength panel is hidden, so SolicitarPassword and
            // RestablecerPreguntaControl never compute a strength.
            if (oPanelStrenght.Visible)
            {
                int tnValue;
                string tcDescrip;
                Color tnColor;

                Password._GetPasswordStrenght(txtNewPwd.Text, out tnValue, out tcDescrip, out tnColor);

                ewIntensityMeter1._SetValor(tnValue, tnColor, tcDescrip);
            }
        }

        private void Reset_PwdStrength()
        {
            if (oPanelStrenght.Visible)
            {
                int tnValue;
                string tcDescrip;
                Color tnColor;

                // Scores an empty password to return the meter to its starting reading.
                Password._GetPasswordStrenght("", out tnValue, out tcDescrip, out tnColor);

                ewIntensityMeter1._SetValor(tnValue, tnColor, tcDescrip);
            }
        }
        #endregion

        private void TxtOldPwd_Leave(object sender, EventArgs e)
        {
            // Only this mode reacts when the current-password box loses focus.
            if (_eModoOperacion == ePasswordOperationsMode.RestablecerPreguntaControl)
            {
                // Handlers are detached so the two assignments do not each start a round of
                // checks. One explicit call then runs the checks and the meter once, and
                // afterwards _NewPassword and _HayCambios read the entered password.
                CancelarSuscripcionEventos();
                txtConfirmarPwd.Text = txtNewPwd.Text = txtOldPwd.Text;
                SuscribirseEventos();
                Evento_Pwd_TextChanged(txtOldPwd, new EventArgs());
            }
        }

        private void OPanelStrenght_Paint(object sender, PaintEventArgs e)
        {

        }

        public void _Focus()
        {
            // Chooses the box to focus for each mode; NuevoUsuario falls to the default and
            // focuses the name box.
            switch (_eModoOperacion)
            {
                case ePasswordOperationsMode.Establecer:
                case ePasswordOperationsMode.Restablecer:
                case ePasswordOperationsMode.SolicitarPassword:
                    {
                        txtNewPwd.Focus();
                        break;
                    }
                case ePasswordOperationsMode.RestablecerPreguntaControl:
                    {
                        txtOldPwd.Focus();
                        break;
                    }
                default:
                    {
                        txtUsuario.Focus();
                        break;
                    }
            }
        }
    }
}
