/*
 * A wizard step that gathers a password, its confirmation, a validity period in days and a
 * recovery question and answer for one user being unified, then stores them in the shared
 * UnificacionUsuarios object held in _negocioUnificacion. That object decides the mode: with
 * _Usuario already filled the user is fixed and the selection panel is hidden, and with it empty
 * the user picks from a combo of users not yet unified. Text and focus events call CheckCampos,
 * which flags problems live through the injected error provider. ComprobarValidez is the gate for
 * moving on: it re-runs every rule, writes the processed password and the encrypted recovery data
 * into _DatosUsuario, and reports all failures in one message. _negocioUnificacion and
 * _ErrorProvider must both be assigned before the control loads or any handler fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.usuario.Clases;
using brinoria.@global;
using brinoria.ewbase;

using brinoria.interficies;

namespace brinoria.usuario.UserControls
{
    public class AsistenteUnificacionUsuarios : UserControl
    {
        /// <summary>
        /// Last validity value CheckCampos accepted, written back into nudNumDias when a new value
        /// falls outside the allowed range.
        /// </summary>
        private int lnNumDiasOld;
        internal brinoria.enumerations.eTipoAsistenteUnificacion _TipoAsistente = eTipoAsistenteUnificacion.AsistenteUnificacion;
        /// <summary>
        /// Shared business object: _Usuario holds the chosen user and _DatosUsuario receives the
        /// entered data. It is dereferenced in OnLoad, so it must be set before the control is
        /// shown.
        /// </summary>
        internal UnificacionUsuarios _negocioUnificacion;

        private ewErrorProvider _oErrorProvider;
        /// <summary>
        /// CheckCampos calls SetError on this provider every time it runs, so it must be assigned
        /// before any password event fires.
        /// </summary>
        public ewErrorProvider _ErrorProvider
        {
            get { return _oErrorProvider; }
            set { _oErrorProvider = value; }
        }

        public AsistenteUnificacionUsuarios()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls are configured before data is loaded, so the combo fills with panels already in
        /// place. base.OnLoad runs last, so Load subscribers see a ready control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            InicializacionControles();
            InicializarDatos();
            base.OnLoad(e);
        }

        /// <summary>
        /// Sets the layout for the two modes, wires live validation and appends the user's name to
        /// the title.
        /// </summary>
        private void InicializacionControles()
        {
            // Si lo estamos llamando desde el programa "Unificación de usuarios" estara relleno
            if ((!string.IsNullOrWhiteSpace(_negocioUnificacion._Usuario)))
            {
                // No mostramos el combo de selección
                panelSeleccion.Visible = false;
                
                // Ajustamos para que no se viaulice la sección que sobra y queda vacia
                cuentaSageUsuario.Location = new System.Drawing.Point(cuentaSageUsuario.Location.X, cuentaSageUsuario.Location.Y - 50);
                // The hidden selection panel is 58 px tall, so both blocks move up 50 px to close
                // the gap. For example, cuentaSageUsuario moves from Y 133 to 83 and panelPassword
                // from Y 319 to 269.
                panelPassword.Location = new System.Drawing.Point(panelPassword.Location.X, panelPassword.Location.Y - 50);
                // Llamada a partir de unifica usuario automático
            }
            else
            {
                // se llama manual
                panelSeleccion.Visible = true;
            }

            // Live validation is wired only when EW_GLOBAL._EsEjecutable is true. Otherwise the
            // fields are checked only by ComprobarValidez.
            if (brinoria.@global.EW_GLOBAL._EsEjecutable)
            {
                // At load the strong-password policy is asked with an empty group.
                // cmbSelGrupo_SelectedValueChanged later toggles the same panels for the current
                // group.
                if (!_negocioUnificacion.UtilizarStrongPassword(""))
                {
                    // No visualizamos la ayuda visual de contraseña Strong
                    oPanelStrenght.Visible = false;
                    oPanelValidez.Visible = false;
                }

                txtPwd.TextChanged += TxtPwd_TextChanged;
                txtPwd.Enter += TxtPwd_Enter;
                txtPwd.Leave += TxtPwd_Leave;

                txtPwd2.TextChanged += TxtPwd_TextChanged;
                txtPwd2.Enter += TxtPwd_Enter;
                txtPwd2.Leave += TxtPwd_Leave;

                // The days field is checked only on entering and leaving it, not on each value
                // change.
                nudNumDias.Enter += TxtPwd_Enter;
                nudNumDias.Leave += TxtPwd_Leave;
            }

            // Mostramos en el título el nombre del usuario
            string lsNomUsu = string.Empty;
            if (!(string.IsNullOrWhiteSpace(_negocioUnificacion._Usuario)))
            {
                // Only the preselected mode knows a name here. In combo mode lsNomUsu stays empty
                // and the title just ends in " usuario ".
                lsNomUsu = (new Usuario(_negocioUnificacion._Usuario))._Nombre;
            }

            lblTitulo.Text += " usuario " + lsNomUsu;

        }

        /// <summary>
        /// Hands the shared business object to the account control and binds it, then picks the
        /// section titles according to whether LICENCIAS reports a "STUDENT" subscription drop.
        /// </summary>
        public void LoadIni()
        {
            this.cuentaSageUsuario._negocioUnificacion = this._negocioUnificacion;
            this.cuentaSageUsuario._Binding();
            if (LICENCIAS._BajaSuscripcion("STUDENT"))
            {
                tituloPassword._Titulo = "Contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
                tituloPregunta._Titulo = "Recuperación de contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
            }
            else
            {
                tituloPassword._Titulo = "Contraseña de acceso a Sage 50";
                tituloPregunta._Titulo = "Recuperación de contraseña";
            }
        }

        #region EVENTOS

        /// <summary>
        /// All three handlers ignore a null sender and otherwise just refresh the error marks. The
        /// bool from CheckCampos is discarded.
        /// </summary>
        private void TxtPwd_Leave(object sender, EventArgs e)
        {
            if (sender == null) return;
            CheckCampos();
        }

        private void TxtPwd_Enter(object sender, EventArgs e)
        {

            if (sender == null) return;
            CheckCampos();
        }

        private void TxtPwd_TextChanged(object sender, EventArgs e)
        {
            if (sender == null) return;

            CheckCampos();
        }

        #endregion

        #region FUNCIONES PUBLICAS

        /// <summary>
        /// Returns false at once if no user is selected. Otherwise it collects every failing rule
        /// into msgError and shows one warning, returning true only when none failed.
        /// </summary>
        public bool ComprobarValidez()
        {
            bool lbError = false;
            string msgError = string.Empty;

            // Comprobamos si tenenmos seleccionado un usuario del combo
            if (string.IsNullOrWhiteSpace(_negocioUnificacion._Usuario))
            {
                // Mostramos error
                FUNCTIONS._MessageBox("Imposible avanzar al siguiente paso. " + Environment.NewLine + Environment.NewLine +
                                      "Debe seleccionar un usuario a unificar",
                                      "Error unificación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            DatosUsuarioUnificacion lDatosUsuarioUnificacion;
            // Obtenemos los datos del usuario actualizados
            _negocioUnificacion.MismoPasswordUsuario(_negocioUnificacion._Usuario, false, out lDatosUsuarioUnificacion, true, ObtenerGrupoSeleccionado());

            _negocioUnificacion._DatosUsuario = lDatosUsuarioUnificacion;
            _negocioUnificacion._DatosUsuario._Unico = false;

            // An empty password and a mismatched confirmation share one message.
            if (string.IsNullOrWhiteSpace(txtPwd.Text) || (!txtPwd.Text.Equals(txtPwd2.Text)))
            {
                msgError += "- Indique una contraseña para el usuario" + Environment.NewLine;
                lbError = true;
            }

            // Es posible que tengamos que comprobar Strong Password
            string lsMotivo = "";
            // A password that is too weak gets its own error box with the reason, and the same
            // reason is also added to the final summary.
            if (_negocioUnificacion.UtilizarStrongPassword(ObtenerGrupoSeleccionado()) && (!ExtensionesFUNCTIONS.__IsStrongPassword(txtPwd.Text, ref lsMotivo, Password._Longitud_Minima, Password._Longitud_Maxima, Password._Requerir_Especiales, true, true, false)))
            {
                FUNCTIONS._MessageBox("Imposible avanzar al siguiente paso. " + Environment.NewLine + Environment.NewLine + lsMotivo, "Error contraseña", MessageBoxButtons.OK, MessageBoxIcon.Error);
                msgError += "- " + lsMotivo + Environment.NewLine;
                lbError = true;
            }

            if (_negocioUnificacion.UtilizarStrongPassword(ObtenerGrupoSeleccionado()))
            {
                // string.Contains here is an ordinal, case-sensitive match, so a different letter
                // case slips through this check.
                if (txtPwd.Text.Contains(_negocioUnificacion._Usuario))
                {
                    msgError += "- La constraseña no puede contener el nombre de usuario." + Environment.NewLine;
                    lbError = true;
                }

                // Both bounds are inclusive: a value equal to _Validez_Minima or _Validez_Maxima
                // passes.
                if ((nudNumDias.Value < Password._Validez_Minima) || (nudNumDias.Value > Password._Validez_Maxima))
                {
                    msgError += "- " + string.Format("La validez debe ser un valor comprendido entre {0} y {1}", Password._Validez_Minima, Password._Validez_Maxima) + Environment.NewLine;
                    lbError = true;
                }
            }


            if ((string.IsNullOrWhiteSpace(txtPregunta.Text)) || (string.IsNullOrWhiteSpace(txtRespuesta.Text)))
            {
                msgError += "- Indique Pregunta y Respuesta para recuperación de contraseña" + Environment.NewLine;
                lbError = true;
            }

            // Guaradamos datos de seguridad en negocio
            _negocioUnificacion._DatosUsuario._Pass = Usuario._This.TrataPassword(txtPwd.Text);
            _negocioUnificacion._DatosUsuario._DefinirPass = true;
            brinoria.functions.Clases.Criptografia oCripto = new brinoria.functions.Clases.Criptografia();
            // Question and answer are encrypted with the same call and arguments before being
            // stored.
            string cifradoPregunta = oCripto.EncriptaSimetricaAES(txtPregunta.Text, "ENCRYPTION_KEY_PLACEHOLDER", "", true);
            string cifradoRespuesta = oCripto.EncriptaSimetricaAES(txtRespuesta.Text, "ENCRYPTION_KEY_PLACEHOLDER", "", true);

            _negocioUnificacion._DatosUsuario._Pregunta = cifradoPregunta;
            _negocioUnificacion._DatosUsuario._Respuesta = cifradoRespuesta;

            // Comprobamos validez contraseña
            if (_negocioUnificacion.UtilizarStrongPassword(ObtenerGrupoSeleccionado()))
                _negocioUnificacion._DatosUsuario._ValidezPass = Convert.ToInt32(nudNumDias.Value);

            // An account link is required unless the user configuration allows none (_SinCuenta)
            // or a cloud login has already been done (_lbLoginCloudId).
            if ((!_negocioUnificacion._ConfiguracionUsuario._SinCuenta) && (!_negocioUnificacion._lbLoginCloudId))
            {
                msgError += "- Indique y vincule Cuenta Sage para el usuario" + Environment.NewLine;
                lbError = true;
            }

            // Si hemos encontrado algun error lo mostramos
            if (lbError)
            {
                FUNCTIONS._MessageBox("Imposible avanzar al siguiente paso." + Environment.NewLine + Environment.NewLine + msgError
                                    , "Unificación de usuarios", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            return !(lbError);
        }

        #endregion

        #region FUNCIONES PRIVADAS

        /// <summary>
        /// The group always comes from FUNCTIONS._Grupo_Actual(), never from a control on this
        /// step.
        /// </summary>
        private string ObtenerGrupoSeleccionado()
        {
            return FUNCTIONS._Grupo_Actual();
        }

        #endregion

        #region Relleno DataBinding

        /// <summary>
        /// The combo is filled only in manual mode. In preselected mode it stays empty and hidden.
        /// </summary>
        private void InicializarDatos()
        {
            // Si no hemos seleccionado un usuario mostramos listado de usuarios no unificados
            if (string.IsNullOrWhiteSpace(_negocioUnificacion._Usuario))
            {
                CargarComboUsuarios();
            }
        }

        private void CargarComboUsuarios()
        {
            List<string> lListaUsuarios = _negocioUnificacion.GetUsuariosNoUnificados();

            // Binding the list makes the combo select its first item and raise
            // SelectedValueChanged, which sets _Usuario.
            cmbUsuario.DataSource = lListaUsuarios;
        }

        private void cmbUsuario_SelectedValueChanged(object sender, EventArgs e)
        {            
            // Convert.ToString of a null SelectedValue gives an empty string, so with no selection
            // _Usuario becomes "" and both panels are hidden.
            _negocioUnificacion._Usuario = Convert.ToString(cmbUsuario.SelectedValue).Trim();

            // Si el item no esta seleccionado hacemos el panel invisible
            if (string.IsNullOrWhiteSpace(Convert.ToString(cmbUsuario.SelectedValue)))
            {
                cuentaSageUsuario.Visible = false;
                panelPassword.Visible = false;
            }
            else
            {
                // Comprobamos si el usuario seleccionado tiene contraseña
                DatosUsuarioUnificacion lDatosUsuarioUnificacion;
                // _DatosUsuario is replaced only when MismoPasswordUsuario returns true. Otherwise
                // the previous data is kept.
                if (_negocioUnificacion.MismoPasswordUsuario(_negocioUnificacion._Usuario, false, out lDatosUsuarioUnificacion, false, ""))
                {
                    // Si tiene contraseña no actualizada del mismo usuario la guardamos
                    _negocioUnificacion._DatosUsuario = lDatosUsuarioUnificacion;
                }
                
                panelPassword.Visible = true;
                cuentaSageUsuario.Visible = true;
            }
        }

        #endregion

        #region Funciones comprobación de datos
        /// <summary>
        /// Builds a message-to-control map of current problems and marks each control. Returns true
        /// only when the map is empty.
        /// </summary>
        private bool CheckCampos()
        {
            Dictionary<string, Control> lcErrores = new Dictionary<string, Control>();



            if (string.IsNullOrWhiteSpace(txtPwd.Text))
                lcErrores.Add("Debe introducir la nueva contraseña.", txtPwd);

            if (string.IsNullOrWhiteSpace(txtPwd2.Text))
                lcErrores.Add("Debe confirmar la nueva contraseña.", txtPwd2);
            else if (!txtPwd.Text.Equals(txtPwd2.Text))
                lcErrores.Add("Las contraseñas no coinciden", txtPwd2);

            // The strength meter is refreshed first so it tracks each keystroke. The exact-match
            // test comes before Contains so an identical password gets the more specific message.
            if (_negocioUnificacion.UtilizarStrongPassword(ObtenerGrupoSeleccionado()))
            {
                Update_PwdStrength();


                if (txtPwd.Text.Equals(_negocioUnificacion._Usuario))
                    lcErrores.Add("La constraseña no puede ser igual que el nombre de usuario.", txtPwd);
                else if (txtPwd.Text.Contains(_negocioUnificacion._Usuario))
                    lcErrores.Add("La constraseña no puede contener el nombre de usuario.", txtPwd);

                string lsMotivo = string.Empty;
                if (!ExtensionesFUNCTIONS.__IsStrongPassword(txtPwd.Text, ref lsMotivo, Password._Longitud_Minima, Password._Longitud_Maxima, Password._Requerir_Especiales, true, true, false))
                    lcErrores.Add(lsMotivo, txtPwd);

                // An out-of-range value is reported and reset to lnNumDiasOld. An in-range value
                // becomes the new fallback. For example, with bounds 1–90 and a last good value of
                // 30, typing 120 restores 30.
                if ((nudNumDias.Value < Password._Validez_Minima) || (nudNumDias.Value > Password._Validez_Maxima))
                {
                    lcErrores.Add(string.Format("La validez debe ser un valor comprendido entre {0} y {1}", Password._Validez_Minima, Password._Validez_Maxima), nudNumDias);
                    nudNumDias.Value = lnNumDiasOld;
                }
                else
                    lnNumDiasOld = (int)nudNumDias.Value;

            }

            // The password boxes are cleared before the current set of errors is applied, so fixed
            // problems lose their icon.
            _oErrorProvider.SetError(txtPwd, "");
            _oErrorProvider.SetError(txtPwd2, "");
            foreach (KeyValuePair<string, Control> lkKeyValue in lcErrores)
            {
                _oErrorProvider.SetError(lkKeyValue.Value, lkKeyValue.Key);
                _oErrorProvider.SetIconAlignment(lkKeyValue.Value, ErrorIconAlignment.MiddleRight);
            }


            return lcErrores.Count.Equals(0);
        }

        /// <summary>
        /// Does nothing while the strength panel is hidden. Otherwise it asks
        /// Password._GetPasswordStrenght for points, a description and a colour and shows them in
        /// the meter.
        /// </summary>
        private void Update_PwdStrength()
        {
            if (oPanelStrenght.Visible)
            {
                int lnPoints;
                string lsDescrip;
                System.Drawing.Color oColor;

                Password._GetPasswordStrenght(txtPwd.Text, out lnPoints, out lsDescrip, out oColor);

                ewIntensityMeter1._SetValor(lnPoints, oColor, lsDescrip);
            }
        }

        #endregion

        /// <summary>
        /// Shows or hides the strength and validity panels according to the policy for the current
        /// group.
        /// </summary>
        private void cmbSelGrupo_SelectedValueChanged(object sender, EventArgs e)
        {
            // Si no utilizamos strong_password no visualizamos el control
            if (!_negocioUnificacion.UtilizarStrongPassword(ObtenerGrupoSeleccionado()))
            {
                // No visualizamos la ayuda visual de contraseña Strong
                oPanelStrenght.Visible = false;
                oPanelValidez.Visible = false;
                return;
            }

            oPanelStrenght.Visible = true;
            oPanelValidez.Visible = true;
        }

        #region Diseñador
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose() and when the container
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The only handler attached here is the combo's SelectedValueChanged; the
        /// password handlers are added in InicializacionControles.
        /// </summary>
        private void InitializeComponent()
        {
            this.cuentaSageUsuario = new CuentaSageUsuario();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.panelPassword = new brinoria.objetos.ewpanel();
            this.oPanelStrenght = new brinoria.objetos.ewpanel();
            this.ewlbl_strenght = new brinoria.objetos.ewlabel();
            this.ewIntensityMeter1 = new ewIntensityMeter();
            this.oPanelValidez = new brinoria.objetos.ewpanel();
            this.lbldias = new brinoria.objetos.ewlabel();
            this.nudNumDias = new brinoria.objetos.ewnumericupdown();
            this.lblValidez = new brinoria.objetos.ewlabel();
            this.tituloPassword = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tituloPregunta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelPwd = new brinoria.objetos.ewpanel();
            this.txtPwd2 = new brinoria.objetos.ewtextbox();
            this.txtPwd = new brinoria.objetos.ewtextbox();
            this.lblPwd2 = new brinoria.objetos.ewlabel();
            this.lblPwd = new brinoria.objetos.ewlabel();
            this.panelRecuperacion = new brinoria.objetos.ewpanel();
            this.txtRespuesta = new brinoria.objetos.ewtextbox();
            this.txtPregunta = new brinoria.objetos.ewtextbox();
            this.lblRespuesta = new brinoria.objetos.ewlabel();
            this.lblOperativa = new brinoria.objetos.ewlabel();
            this.lblPregunta = new brinoria.objetos.ewlabel();
            this.panelSeleccion = new brinoria.objetos.ewpanel();
            this.lblSelUsuario2 = new brinoria.objetos.ewlabel();
            this.lblSelUsuario = new brinoria.objetos.ewlabel();
            this.cmbUsuario = new brinoria.objetos.ewcombobox();
            this.panelPassword.SuspendLayout();
            this.oPanelStrenght.SuspendLayout();
            this.oPanelValidez.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumDias)).BeginInit();
            this.tituloPassword.SuspendLayout();
            this.tituloPregunta.SuspendLayout();
            this.panelPwd.SuspendLayout();
            this.panelRecuperacion.SuspendLayout();
            this.panelSeleccion.SuspendLayout();
            this.SuspendLayout();
            // 
            // cuentaSageUsuario
            // 
            this.cuentaSageUsuario._CodigoCargadoVisual = "";
            this.cuentaSageUsuario._ewMante = null;
            this.cuentaSageUsuario.Location = new System.Drawing.Point(16, 133);
            this.cuentaSageUsuario.Name = "cuentaSageUsuario";
            this.cuentaSageUsuario.Size = new System.Drawing.Size(735, 133);
            this.cuentaSageUsuario.TabIndex = 2;
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.lblTitulo.Location = new System.Drawing.Point(15, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(145, 32);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Inicio sesión";
            // 
            // panelPassword
            // 
            this.panelPassword.Controls.Add(this.oPanelStrenght);
            this.panelPassword.Controls.Add(this.oPanelValidez);
            this.panelPassword.Controls.Add(this.tituloPassword);
            this.panelPassword.Controls.Add(this.tituloPregunta);
            this.panelPassword.Controls.Add(this.panelPwd);
            this.panelPassword.Controls.Add(this.panelRecuperacion);
            this.panelPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPassword.Location = new System.Drawing.Point(16, 319);
            this.panelPassword.Name = "panelPassword";
            this.panelPassword.Size = new System.Drawing.Size(740, 270);
            this.panelPassword.TabIndex = 3;
            // 
            // oPanelStrenght
            // 
            this.oPanelStrenght.Controls.Add(this.ewlbl_strenght);
            this.oPanelStrenght.Controls.Add(this.ewIntensityMeter1);
            this.oPanelStrenght.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelStrenght.Location = new System.Drawing.Point(63, 89);
            this.oPanelStrenght.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelStrenght.Name = "oPanelStrenght";
            this.oPanelStrenght.Size = new System.Drawing.Size(611, 31);
            this.oPanelStrenght.TabIndex = 3;
            // 
            // ewlbl_strenght
            // 
            this.ewlbl_strenght._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbl_strenght.AutoSize = true;
            this.ewlbl_strenght.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlbl_strenght.Location = new System.Drawing.Point(13, 7);
            this.ewlbl_strenght.Name = "ewlbl_strenght";
            this.ewlbl_strenght.Size = new System.Drawing.Size(154, 16);
            this.ewlbl_strenght.TabIndex = 1;
            this.ewlbl_strenght.Text = "Solidez de la contraseña:";
            // 
            // ewIntensityMeter1
            // 
            this.ewIntensityMeter1._ColorBarra = System.Drawing.Color.Green;
            this.ewIntensityMeter1._Definicion = "";
            this.ewIntensityMeter1._MostrarValoracion = true;
            this.ewIntensityMeter1._Valor = 0;
            this.ewIntensityMeter1.AutoSize = true;
            this.ewIntensityMeter1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewIntensityMeter1.Location = new System.Drawing.Point(177, -2);
            this.ewIntensityMeter1.Margin = new System.Windows.Forms.Padding(3, 48, 3, 48);
            this.ewIntensityMeter1.Name = "ewIntensityMeter1";
            this.ewIntensityMeter1.Size = new System.Drawing.Size(141, 33);
            this.ewIntensityMeter1.TabIndex = 0;
            // 
            // oPanelValidez
            // 
            this.oPanelValidez.Controls.Add(this.lbldias);
            this.oPanelValidez.Controls.Add(this.nudNumDias);
            this.oPanelValidez.Controls.Add(this.lblValidez);
            this.oPanelValidez.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelValidez.Location = new System.Drawing.Point(63, 122);
            this.oPanelValidez.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelValidez.Name = "oPanelValidez";
            this.oPanelValidez.Size = new System.Drawing.Size(611, 29);
            this.oPanelValidez.TabIndex = 4;
            // 
            // lbldias
            // 
            this.lbldias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbldias.AutoSize = true;
            this.lbldias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lbldias.Location = new System.Drawing.Point(258, 6);
            this.lbldias.Name = "lbldias";
            this.lbldias.Size = new System.Drawing.Size(33, 16);
            this.lbldias.TabIndex = 3;
            this.lbldias.Text = "Días";
            // 
            // nudNumDias
            // 
            this.nudNumDias._DescripcionError = "";
            this.nudNumDias._DescripcionOpcional = null;
            this.nudNumDias._EditMode = false;
            this.nudNumDias._ErrorValidation = false;
            this.nudNumDias._EsOpcionalConfigUser = false;
            this.nudNumDias._PermitirConfigUser = true;
            this.nudNumDias._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.nudNumDias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.nudNumDias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.nudNumDias._ReadOnly = false;
            this.nudNumDias._SelectOnEntry = false;
            this.nudNumDias._Tooltip = "";
            this.nudNumDias._UsuarioPermiteConfigUser = false;
            this.nudNumDias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.nudNumDias.Location = new System.Drawing.Point(177, 4);
            this.nudNumDias.Name = "nudNumDias";
            this.nudNumDias.Size = new System.Drawing.Size(75, 22);
            this.nudNumDias.TabIndex = 2;
            this.nudNumDias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNumDias.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // lblValidez
            // 
            this.lblValidez._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblValidez.AutoSize = true;
            this.lblValidez.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblValidez.Location = new System.Drawing.Point(13, 6);
            this.lblValidez.Name = "lblValidez";
            this.lblValidez.Size = new System.Drawing.Size(153, 16);
            this.lblValidez.TabIndex = 1;
            this.lblValidez.Text = "Validez de la contraseña:";
            // 
            // tituloPassword
            // 
            // 
            // tituloPassword._Panel
            // 
            this.tituloPassword._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloPassword._Panel.Name = "_Panel";
            this.tituloPassword._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloPassword._Panel.TabIndex = 1;
            this.tituloPassword._Titulo = "Contraseña de acceso a Sage 50";
            this.tituloPassword.AllowDrop = true;
            this.tituloPassword.BackColor = System.Drawing.SystemColors.Control;
            this.tituloPassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloPassword.Location = new System.Drawing.Point(63, 4);
            this.tituloPassword.Margin = new System.Windows.Forms.Padding(0);
            this.tituloPassword.Name = "tituloPassword";
            this.tituloPassword.Size = new System.Drawing.Size(656, 22);
            this.tituloPassword.TabIndex = 0;
            this.tituloPassword.TabStop = false;
            // 
            // tituloPregunta
            // 
            // 
            // tituloPregunta._Panel
            // 
            this.tituloPregunta._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloPregunta._Panel.Name = "_Panel";
            this.tituloPregunta._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloPregunta._Panel.TabIndex = 1;
            this.tituloPregunta._Titulo = "Recuperación de contraseña";
            this.tituloPregunta.AllowDrop = true;
            this.tituloPregunta.BackColor = System.Drawing.SystemColors.Control;
            this.tituloPregunta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloPregunta.Location = new System.Drawing.Point(63, 154);
            this.tituloPregunta.Margin = new System.Windows.Forms.Padding(0);
            this.tituloPregunta.Name = "tituloPregunta";
            this.tituloPregunta.Size = new System.Drawing.Size(656, 21);
            this.tituloPregunta.TabIndex = 5;
            this.tituloPregunta.TabStop = false;
            // 
            // panelPwd
            // 
            this.panelPwd.Controls.Add(this.txtPwd2);
            this.panelPwd.Controls.Add(this.txtPwd);
            this.panelPwd.Controls.Add(this.lblPwd2);
            this.panelPwd.Controls.Add(this.lblPwd);
            this.panelPwd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPwd.Location = new System.Drawing.Point(63, 29);
            this.panelPwd.Name = "panelPwd";
            this.panelPwd.Size = new System.Drawing.Size(608, 63);
            this.panelPwd.TabIndex = 1;
            // 
            // txtPwd2
            // 
            this.txtPwd2._CanChangeStyle = false;
            this.txtPwd2._DescripcionError = "";
            this.txtPwd2._DescripcionOpcional = null;
            this.txtPwd2._EditMode = false;
            this.txtPwd2._ErrorValidation = false;
            this.txtPwd2._EsOpcionalConfigUser = false;
            this.txtPwd2._NoMostrarTecladoTactil = false;
            this.txtPwd2._PasswordChar = '●';
            this.txtPwd2._PermitirConfigUser = true;
            this.txtPwd2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPwd2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPwd2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPwd2._SoloNumeros = false;
            this.txtPwd2._Tactil_Teclat_Numeric = false;
            this.txtPwd2._Tooltip = "";
            this.txtPwd2._UsuarioPermiteConfigUser = false;
            this.txtPwd2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPwd2.Location = new System.Drawing.Point(177, 33);
            this.txtPwd2.Name = "txtPwd2";
            this.txtPwd2.PasswordChar = '●';
            this.txtPwd2.Size = new System.Drawing.Size(152, 24);
            this.txtPwd2.TabIndex = 1;
            // 
            // txtPwd
            // 
            this.txtPwd._CanChangeStyle = false;
            this.txtPwd._DescripcionError = "";
            this.txtPwd._DescripcionOpcional = null;
            this.txtPwd._EditMode = false;
            this.txtPwd._ErrorValidation = false;
            this.txtPwd._EsOpcionalConfigUser = false;
            this.txtPwd._NoMostrarTecladoTactil = false;
            this.txtPwd._PasswordChar = '●';
            this.txtPwd._PermitirConfigUser = true;
            this.txtPwd._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPwd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPwd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPwd._SoloNumeros = false;
            this.txtPwd._Tactil_Teclat_Numeric = false;
            this.txtPwd._Tooltip = "";
            this.txtPwd._UsuarioPermiteConfigUser = false;
            this.txtPwd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPwd.Location = new System.Drawing.Point(177, 6);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '●';
            this.txtPwd.Size = new System.Drawing.Size(152, 24);
            this.txtPwd.TabIndex = 0;
            // 
            // lblPwd2
            // 
            this.lblPwd2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPwd2.AutoSize = true;
            this.lblPwd2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPwd2.Location = new System.Drawing.Point(13, 35);
            this.lblPwd2.Name = "lblPwd2";
            this.lblPwd2.Size = new System.Drawing.Size(137, 17);
            this.lblPwd2.TabIndex = 0;
            this.lblPwd2.Text = "Confirmar contraseña:";
            // 
            // lblPwd
            // 
            this.lblPwd._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPwd.AutoSize = true;
            this.lblPwd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPwd.Location = new System.Drawing.Point(13, 7);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(77, 17);
            this.lblPwd.TabIndex = 0;
            this.lblPwd.Text = "Contraseña:";
            // 
            // panelRecuperacion
            // 
            this.panelRecuperacion.Controls.Add(this.txtRespuesta);
            this.panelRecuperacion.Controls.Add(this.txtPregunta);
            this.panelRecuperacion.Controls.Add(this.lblRespuesta);
            this.panelRecuperacion.Controls.Add(this.lblOperativa);
            this.panelRecuperacion.Controls.Add(this.lblPregunta);
            this.panelRecuperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelRecuperacion.Location = new System.Drawing.Point(63, 178);
            this.panelRecuperacion.Name = "panelRecuperacion";
            this.panelRecuperacion.Size = new System.Drawing.Size(656, 89);
            this.panelRecuperacion.TabIndex = 6;
            // 
            // txtRespuesta
            // 
            this.txtRespuesta._CanChangeStyle = false;
            this.txtRespuesta._DescripcionError = "";
            this.txtRespuesta._DescripcionOpcional = null;
            this.txtRespuesta._EditMode = false;
            this.txtRespuesta._ErrorValidation = false;
            this.txtRespuesta._EsOpcionalConfigUser = false;
            this.txtRespuesta._NoMostrarTecladoTactil = false;
            this.txtRespuesta._PasswordChar = '\0';
            this.txtRespuesta._PermitirConfigUser = true;
            this.txtRespuesta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtRespuesta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtRespuesta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtRespuesta._SoloNumeros = false;
            this.txtRespuesta._Tactil_Teclat_Numeric = false;
            this.txtRespuesta._Tooltip = "";
            this.txtRespuesta._UsuarioPermiteConfigUser = false;
            this.txtRespuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRespuesta.Location = new System.Drawing.Point(177, 53);
            this.txtRespuesta.Name = "txtRespuesta";
            this.txtRespuesta.Size = new System.Drawing.Size(461, 24);
            this.txtRespuesta.TabIndex = 2;
            // 
            // txtPregunta
            // 
            this.txtPregunta._CanChangeStyle = false;
            this.txtPregunta._DescripcionError = "";
            this.txtPregunta._DescripcionOpcional = null;
            this.txtPregunta._EditMode = false;
            this.txtPregunta._ErrorValidation = false;
            this.txtPregunta._EsOpcionalConfigUser = false;
            this.txtPregunta._NoMostrarTecladoTactil = false;
            this.txtPregunta._PasswordChar = '\0';
            this.txtPregunta._PermitirConfigUser = true;
            this.txtPregunta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPregunta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPregunta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPregunta._SoloNumeros = false;
            this.txtPregunta._Tactil_Teclat_Numeric = false;
            this.txtPregunta._Tooltip = "";
            this.txtPregunta._UsuarioPermiteConfigUser = false;
            this.txtPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPregunta.Location = new System.Drawing.Point(177, 26);
            this.txtPregunta.Name = "txtPregunta";
            this.txtPregunta.Size = new System.Drawing.Size(461, 24);
            this.txtPregunta.TabIndex = 1;
            // 
            // lblRespuesta
            // 
            this.lblRespuesta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRespuesta.AutoSize = true;
            this.lblRespuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRespuesta.Location = new System.Drawing.Point(13, 56);
            this.lblRespuesta.Name = "lblRespuesta";
            this.lblRespuesta.Size = new System.Drawing.Size(71, 17);
            this.lblRespuesta.TabIndex = 0;
            this.lblRespuesta.Text = "Respuesta:";
            // 
            // lblOperativa
            // 
            this.lblOperativa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOperativa.AutoSize = true;
            this.lblOperativa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOperativa.Location = new System.Drawing.Point(13, 5);
            this.lblOperativa.Name = "lblOperativa";
            this.lblOperativa.Size = new System.Drawing.Size(608, 17);
            this.lblOperativa.TabIndex = 0;
            this.lblOperativa.Text = "Define pregunta y respuesta de control para recuperar la contraseña de acceso a Sa" +
    "ge 50 del usuario:";
            // 
            // lblPregunta
            // 
            this.lblPregunta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPregunta.AutoSize = true;
            this.lblPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPregunta.Location = new System.Drawing.Point(13, 29);
            this.lblPregunta.Name = "lblPregunta";
            this.lblPregunta.Size = new System.Drawing.Size(63, 17);
            this.lblPregunta.TabIndex = 0;
            this.lblPregunta.Text = "Pregunta:";
            // 
            // panelSeleccion
            // 
            this.panelSeleccion.Controls.Add(this.lblSelUsuario2);
            this.panelSeleccion.Controls.Add(this.lblSelUsuario);
            this.panelSeleccion.Controls.Add(this.cmbUsuario);
            this.panelSeleccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelSeleccion.Location = new System.Drawing.Point(16, 51);
            this.panelSeleccion.Name = "panelSeleccion";
            this.panelSeleccion.Size = new System.Drawing.Size(740, 58);
            this.panelSeleccion.TabIndex = 1;
            // 
            // lblSelUsuario2
            // 
            this.lblSelUsuario2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSelUsuario2.AutoSize = true;
            this.lblSelUsuario2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSelUsuario2.Location = new System.Drawing.Point(42, 34);
            this.lblSelUsuario2.Name = "lblSelUsuario2";
            this.lblSelUsuario2.Size = new System.Drawing.Size(113, 17);
            this.lblSelUsuario2.TabIndex = 2;
            this.lblSelUsuario2.Text = "Usuario a unificar:";
            // 
            // lblSelUsuario
            // 
            this.lblSelUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSelUsuario.AutoSize = true;
            this.lblSelUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSelUsuario.Location = new System.Drawing.Point(15, 5);
            this.lblSelUsuario.Name = "lblSelUsuario";
            this.lblSelUsuario.Size = new System.Drawing.Size(308, 17);
            this.lblSelUsuario.TabIndex = 1;
            this.lblSelUsuario.Text = "Selecciona que usuario de Sage 50 quieres unificar:";
            // 
            // cmbUsuario
            // 
            this.cmbUsuario._DescripcionError = "";
            this.cmbUsuario._DescripcionOpcional = null;
            this.cmbUsuario._EditMode = false;
            this.cmbUsuario._ErrorValidation = false;
            this.cmbUsuario._EsOpcionalConfigUser = false;
            this.cmbUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbUsuario._PermitirConfigUser = true;
            this.cmbUsuario._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbUsuario._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbUsuario._UsuarioPermiteConfigUser = false;
            this.cmbUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUsuario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbUsuario.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbUsuario.FormattingEnabled = true;
            this.cmbUsuario.Location = new System.Drawing.Point(218, 31);
            this.cmbUsuario.Name = "cmbUsuario";
            this.cmbUsuario.Size = new System.Drawing.Size(121, 24);
            this.cmbUsuario.TabIndex = 0;
            this.cmbUsuario.SelectedValueChanged += new System.EventHandler(this.cmbUsuario_SelectedValueChanged);
            // 
            // AsistenteUnificacionUsuarios
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cuentaSageUsuario);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.panelPassword);
            this.Controls.Add(this.panelSeleccion);
            this.Name = "AsistenteUnificacionUsuarios";
            this.Size = new System.Drawing.Size(773, 605);
            this.panelPassword.ResumeLayout(false);
            this.oPanelStrenght.ResumeLayout(false);
            this.oPanelStrenght.PerformLayout();
            this.oPanelValidez.ResumeLayout(false);
            this.oPanelValidez.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumDias)).EndInit();
            this.tituloPassword.ResumeLayout(false);
            this.tituloPregunta.ResumeLayout(false);
            this.panelPwd.ResumeLayout(false);
            this.panelPwd.PerformLayout();
            this.panelRecuperacion.ResumeLayout(false);
            this.panelRecuperacion.PerformLayout();
            this.panelSeleccion.ResumeLayout(false);
            this.panelSeleccion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Diseñador

        /// <summary>
        /// Never created in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;
        private ewpanel panelSeleccion;
        private ewcombobox cmbUsuario;        
        private ewlabel lblSelUsuario2;
        private ewlabel lblSelUsuario;
        private ewpanel panelPassword;
        private ewpanel oPanelStrenght;
        private ewlabel ewlbl_strenght;
        private ewIntensityMeter ewIntensityMeter1;
        private ewpanel oPanelValidez;
        private ewlabel lbldias;
        private ewnumericupdown nudNumDias;
        private ewlabel lblValidez;
        private brinoria.objetos.UserControls.ewPanelTitulo tituloPassword;
        private ewtextbox txtRespuesta;
        private ewlabel lblRespuesta;
        private brinoria.objetos.UserControls.ewPanelTitulo tituloPregunta;
        private ewtextbox txtPregunta;
        private ewlabel lblPregunta;
        private ewpanel panelPwd;
        private ewtextbox txtPwd;
        private ewlabel lblPwd;        
        private ewtextbox txtPwd2;
        private ewlabel lblPwd2;
        private ewpanel panelRecuperacion;
        private ewlabel lblOperativa;
        private ewlabel lblTitulo;
        private CuentaSageUsuario cuentaSageUsuario;       
        #endregion
    }
}
