/*
 * Runs one step of a new-user wizard. It binds the password, confirmation, recovery question and
 * answer, email, validity days and student checkbox to a `NuevoUsuarioBU`, and leaves step
 * validation to that object. `_Negocio` must be set before `_Load` runs. `_ErrorProvider` must be
 * assigned before any hooked password or validity event fires, because `CheckCampos` uses it
 * without a null check. `_Load` binds, hides or locks controls, and at runtime wires the live
 * field checks. The link button and the student checkbox then switch the account controls on or
 * off.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.usuario.Clases;
using brinoria.usuario.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.usuario.interficies;


namespace brinoria.usuario.UserControls
{
    public partial class AsistenteNuevoUsuarioInicioAltaUC : UserControl, INuevoUsuarioUC
    {
        #region Atributos

        private brinoria.objetos.ewErrorProvider _oErrorProvider;
        /// <summary>
        /// Last validity value that passed the range check in `CheckCampos`; it is 0 until one
        /// passes, and an out-of-range entry is rolled back to it.
        /// </summary>
        private int lnNumDiasOld;

        #endregion Atributos

        #region Propiedades

        public NuevoUsuarioBU _Negocio { get; set; }
        public string _Error_Message { get; set; }
        public brinoria.objetos.ewErrorProvider _ErrorProvider { get => _oErrorProvider; set => _oErrorProvider = value; }

        #endregion Propiedades

        #region Constructores

        public AsistenteNuevoUsuarioInicioAltaUC()
        {
            InitializeComponent();
        }

        public AsistenteNuevoUsuarioInicioAltaUC(NuevoUsuarioBU negocio) : this()
        {
            _Negocio = negocio;
        }

        #endregion Constructores

        /// <summary>
        /// Returns the business object's verdict unchanged; the callback receives whatever messages
        /// `EsValidoParaAltaInicio` reports.
        /// </summary>
        public bool _IsValid(Action<string> callback)
        {
            if (!_Negocio.EsValidoParaAltaInicio(callback))
            {
                return false;
            }
            return true;
        }

        public void _Load()
        {
            this.lblTitulo.Text = "Inicio sesión usuario " + _Negocio.Codigo;

            // Bindings are applied before locking, so the linked-account state read by
            // `EstaVinculadaLaCuenta` drives controls that already show bound values.
            Binding();
            VisibilidadControles();
            BloquearControles(this._Negocio.EstaVinculadaLaCuenta());
            // Live checks and licence-dependent titles are set up only when
            // `EW_GLOBAL._EsEjecutable` is true; otherwise the designer titles stay and no field
            // is checked as it is typed.
            if(EW_GLOBAL._EsEjecutable)
            {
                txtPwd.TextChanged += TxtPwd_TextChanged;
                txtPwd.Enter += TxtPwd_Enter;
                txtPwd.Leave += TxtPwd_Leave;
                txtPwd2.TextChanged += TxtPwd_TextChanged;
                txtPwd2.Enter += TxtPwd_Enter;
                txtPwd2.Leave += TxtPwd_Leave;
                nudNumDias.Enter += TxtPwd_Enter;
                nudNumDias.Leave += TxtPwd_Leave;
                if (!LICENCIAS._BajaSuscripcion("STUDENT"))
                {
                    this.tituloPassword._Titulo = "Contraseña de acceso a Sage 50";
                    this.tituloPregunta._Titulo= "Recuperación de contraseña";
                    this.ewPaneCuentaSage._Titulo = "Cuenta Sage del usuario";
                }
                else
                {
                    // When `_BajaSuscripcion("STUDENT")` is true, the three titles describe the
                    // password as the one for first login or login without an internet connection.
                    this.tituloPassword._Titulo = "Contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
                    this.tituloPregunta._Titulo= "Recuperación de contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
                    this.ewPaneCuentaSage._Titulo = "Cuenta Sage para inicio de sesión del usuario en Sage50";
                }
            }
        }

        /// <summary>
        /// Enter, Leave and TextChanged on both password boxes, and Enter and Leave on the validity
        /// box, all re-run `CheckCampos`; its boolean result is ignored here, so these handlers
        /// only update the error icons.
        /// </summary>
        private void TxtPwd_Leave(object sender, EventArgs e)
        {
            if (sender == null) return;
            this.CheckCampos();
        }

        private void TxtPwd_Enter(object sender, EventArgs e)
        {
            if (sender == null) return;
            this.CheckCampos();
        }

        private void TxtPwd_TextChanged(object sender, EventArgs e)
        {
            if (sender == null) return;
            this.CheckCampos();
        }

        /// <summary>
        /// Collects message-to-control pairs, clears the old icons on the three checked controls,
        /// then sets one icon per pair. The result is true only when nothing was collected. If
        /// several messages target `txtPwd`, the last one applied is the one shown.
        /// </summary>
        private bool CheckCampos()
        {
            bool bResult;
            Dictionary<string, Control> csError;
            csError = new Dictionary<string, Control>();
            if (string.IsNullOrWhiteSpace(this.txtPwd.Text))
                csError.Add("Debe introducir la nueva contraseña.", this.txtPwd);
            // The two passwords are compared only when the confirmation is not blank, using
            // ordinal, case-sensitive `Equals`, so "Abc" and "abc" count as a mismatch.
            if (string.IsNullOrWhiteSpace(this.txtPwd2.Text))
                csError.Add("Debe confirmar la nueva contraseña.", this.txtPwd2);
            else if (!this.txtPwd.Text.Equals(this.txtPwd2.Text))
                csError.Add("Las contraseñas no coinciden", this.txtPwd2);     
            
            // Without the strong-password policy only the emptiness and match rules apply; the
            // strength meter, user-name rules and validity range are skipped.
            if (_Negocio.UtilizarStrongPassword())
            {
                Update_PwdStrength();
                // Equality is tested before containment so each case gets its own message: with
                // code "ANA", the password "ANA" hits the first rule and "ANA123" hits the second.
                if (this.txtPwd.Text.Equals(this._Negocio.Codigo))
                    csError.Add("La constraseña no puede ser igual que el nombre de usuario.", this.txtPwd);
                else if (this.txtPwd.Text.Contains(this._Negocio.Codigo))
                    csError.Add("La constraseña no puede contener el nombre de usuario.", this.txtPwd);
                string _error = string.Empty;
                if (!this.txtPwd.Text.__IsStrongPassword(ref _error, Password._Longitud_Minima, Password._Longitud_Maxima, Password._Requerir_Especiales, true, true, false))
                {
                    csError.Add(_error, this.txtPwd);
                }
                // An out-of-range validity is reported and the box is reset to the last accepted
                // value; an in-range value becomes the new fallback.
                if (this.nudNumDias.Value < Password._Validez_Minima || this.nudNumDias.Value > Password._Validez_Maxima)
                {
                    csError.Add(string.Format("La validez debe ser un valor comprendido entre {0} y {1}", Password._Validez_Minima, Password._Validez_Maxima), this.nudNumDias);
                    this.nudNumDias.Value = this.lnNumDiasOld;
                }
                else
                {
                    lnNumDiasOld = (int)this.nudNumDias.Value;
                }
            }
            this._oErrorProvider.SetError(this.txtPwd, "");
            this._oErrorProvider.SetError(this.txtPwd2, "");
            this._oErrorProvider.SetError(this.nudNumDias, "");
            foreach (KeyValuePair<string, Control> item in csError)
            {
                this._oErrorProvider.SetError(item.Value, item.Key);
                this._oErrorProvider.SetIconAlignment(item.Value, ErrorIconAlignment.MiddleRight);
            }
            bResult=csError.Count.Equals(0);
            return bResult;
        }

        /// <summary>
        /// On the first call this adds one binding per control, with formatting enabled. Later
        /// calls only refresh the controls from the business object. `DataBindings[0]` relies on
        /// that binding being the control's only one.
        /// </summary>
        public void Binding()
        {
            if (this.txtPwd.DataBindings["Text"] != null)
                this.txtPwd.DataBindings[0].ReadValue();
            else
                this.txtPwd.DataBindings.Add("Text", this._Negocio, "Password", true);

            if (this.txtPwd2.DataBindings["Text"] != null)
                this.txtPwd2.DataBindings[0].ReadValue();
            else
                this.txtPwd2.DataBindings.Add("Text", this._Negocio, "Password2", true);

            if (this.txtPregunta.DataBindings["Text"] != null)
                this.txtPregunta.DataBindings[0].ReadValue();
            else
                this.txtPregunta.DataBindings.Add("Text", this._Negocio, "Pregunta", true);

            if (this.txtRespuesta.DataBindings["Text"] != null)
                this.txtRespuesta.DataBindings[0].ReadValue();
            else
                this.txtRespuesta.DataBindings.Add("Text", this._Negocio, "Respuesta", true);

            if (this.txtEmail.DataBindings["Text"] != null)
                this.txtEmail.DataBindings[0].ReadValue();
            else
                this.txtEmail.DataBindings.Add("Text", this._Negocio, "Email", true);

            if (this.nudNumDias.DataBindings["Value"] != null)
                this.nudNumDias.DataBindings[0].ReadValue();
            else
                this.nudNumDias.DataBindings.Add("Value", this._Negocio, "ValidezDias",true);
            
            if(this.chkEstudiante.DataBindings["Checked"]!=null)
                this.chkEstudiante.DataBindings[0].ReadValue();
            else
                this.chkEstudiante.DataBindings.Add("Checked", this._Negocio, "SinCuenta",true);
        }

        /// <summary>
        /// The click handler is `async void`, so an exception from `VincularCuenta` is not caught
        /// here. A true result locks the account controls. A false result shows a message box only
        /// when the business object supplied an error text; otherwise nothing visible happens.
        /// </summary>
        private async void btnVincular_Click(object sender, EventArgs e)
        {

            if (!(await this._Negocio.VincularCuenta()).Equals(false))
            {
                BloquearControles(true);
            }
            else if (!string.IsNullOrEmpty(this._Negocio._Error_Message))
            {
                FUNCTIONS._MessageBox(this._Negocio._Error_Message, "Alta de usuario de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            
        }

        /// <summary>
        /// `true` disables the email, link button, validity box and student checkbox; `false`
        /// re-enables all four. The password and recovery fields are never touched.
        /// </summary>
        private void BloquearControles(bool readOnly)
        {
            this.txtEmail.ReadOnly = readOnly;
            this.txtEmail.Enabled = !readOnly;
            this.btnVincular.Enabled = !readOnly;
            this.nudNumDias.Enabled = !readOnly;
            this.chkEstudiante.Enabled = !readOnly;
        }

        /// <summary>
        /// `CarenciaCuenta` is set to true at runtime regardless of the licence; the student
        /// checkbox is hidden when `_BajaSuscripcion("STUDENT")` is true.
        /// </summary>
        private void VisibilidadControles()
        {
            if(!_Negocio.UtilizarStrongPassword())
            {
                this.oPanelStrenght.Visible = false;
                this.oPanelValidez.Visible= false;
            }
            if (!DesignMode)
            {
                if(LICENCIAS._BajaSuscripcion("STUDENT"))
                {
                    this.chkEstudiante.Visible = false;
                }
                _Negocio.CarenciaCuenta = true;
            }
        }

        private void Update_PwdStrength()
        {
            // In WinForms, `Visible` reads false while any parent is hidden, so the meter is
            // refreshed only while the panel is actually on screen.
            if (this.oPanelStrenght.Visible)
            {
                int lPorciento;
                string sMensaje;
                Color cColorBarra;
                Password._GetPasswordStrenght(txtPwd.Text, out lPorciento, out sMensaje, out cColorBarra);
                this.ewIntensityMeter1._SetValor(lPorciento, cColorBarra, sMensaje);
            }
        }

        private void LinkLabelAyuda_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help video dialog modally, with a fixed title and address.
            frmAyudaUnificacion formularioVideoAyuda = new frmAyudaUnificacion();
            formularioVideoAyuda.Titulo = "Configura tu Cuenta Sage";
            formularioVideoAyuda.URL = "https://ayuda.example/comunicados/producto/S50/video-cuenta.html";
            formularioVideoAyuda._ShowDialog();
        }

        private void chkEstudiante_CheckedChanged(object sender, EventArgs e)
        {
            // `WriteValue` pushes the new state into `SinCuenta` at once, so the business object
            // sees it without waiting for the binding's normal update. When linking has disabled
            // the checkbox, this handler cannot be reached by a click.
            if (this.chkEstudiante.DataBindings["Checked"] != null)
                this.chkEstudiante.DataBindings[0].WriteValue();
            // Checked turns off the email box and link button, and unchecked turns them back on.
            // The validity box is left as it is.
            if (this.chkEstudiante.Checked)
            {
                this.txtEmail.ReadOnly = true;
                this.txtEmail.Enabled = false;
                this.btnVincular.Enabled = false;
            }
            else
            {
                this.txtEmail.ReadOnly = false;
                this.txtEmail.Enabled = true;
                this.btnVincular.Enabled = true;
            }
        }
    }
}
