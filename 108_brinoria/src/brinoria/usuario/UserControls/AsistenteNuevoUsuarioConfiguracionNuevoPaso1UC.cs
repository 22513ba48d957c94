/*
 * Step page of a new-user wizard that binds code, name, password and confirmation, recovery
 * question and answer, validity days, email and a no-account flag to the NuevoUsuarioBU held in
 * _Negocio. _Load must run after _Negocio and _ErrorProvider are assigned. It binds the fields,
 * hides the strength panel when strong passwords are not required, and locks or unlocks fields
 * depending on whether a user code already exists. Password and validity fields then re-run
 * CheckCampos, which posts messages to the shared error provider. A typed code is checked against
 * existing users on Validating, account linking is delegated to _Negocio asynchronously, and
 * _IsValid defers entirely to the business object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;
using brinoria.formul.UserControls;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.@global;
using System.ComponentModel;
using System.Drawing;
using brinoria.usuario.Forms;

namespace brinoria.usuario.UserControls
{
    public partial class AsistenteNuevoUsuarioConfiguracionNuevoPaso1UC : PaginaManteBase, ITabMante, INuevoUsuarioUC
    {
        /// <summary>
        /// Business object that every binding reads and writes; _Load and all handlers dereference
        /// it without a null check.
        /// </summary>
        public NuevoUsuarioBU _Negocio { get; set; }
        public string _Error_Message { get; set; }

        /// <summary>
        /// Backing field for _ErrorProvider; CheckCampos writes to it unguarded, so it must be set
        /// before any password handler fires.
        /// </summary>
        private ewErrorProvider _oErrorProvider;
        public ewErrorProvider _ErrorProvider { get => _oErrorProvider; set => _oErrorProvider = value; }


        /// <summary>
        /// Last validity-day count that passed the range check in CheckCampos, used to restore an
        /// out-of-range entry; it stays 0 until a value in range has been seen.
        /// </summary>
        private int lnNumDiasOld;
        /// <summary>
        /// Re-entrancy guard for TxtCodigo_Validating, which shows a message box and rewrites the
        /// text while it runs.
        /// </summary>
        private bool _validating;

        public AsistenteNuevoUsuarioConfiguracionNuevoPaso1UC()
        {
            InitializeComponent();
        }

        public void _Load()
        {
            lblTitulo.Text = "Inicio sesión usuario " + _Negocio.Codigo;
            // At design time the license query and CarenciaCuenta are skipped; at run time
            // CarenciaCuenta is set on every load, whichever license branch is taken.
            if (!DesignMode)
            {
                if (brinoria.ewbase.LICENCIAS._BajaSuscripcion("STUDENT"))
                {
                    chkEstudiante.Visible = false;
                }

                _Negocio.CarenciaCuenta = true;
            }
            // Binding runs first so the code checked below and the fields toggled by
            // ReadOnlyPorCodigoUsuario already hold the business object's values.
            Binding();
            VisibilidadControles();
            // An empty code means a brand-new user: the code stays editable and the other fields
            // stay locked until TxtCodigo_Validating accepts a free code. The Validating handler
            // is attached only in this branch.
            if (string.IsNullOrWhiteSpace(_Negocio.Codigo))
            {
                txtCodigo.Validating += new System.ComponentModel.CancelEventHandler(TxtCodigo_Validating);
                ReadOnlyPorCodigoUsuario(false);
            }
            else
            {
                ReadOnlyPorCodigoUsuario(true);
            }
           

            // Live password checking and the section titles are set up only when running as the
            // executable; otherwise the designer titles remain.
            if (EW_GLOBAL._EsEjecutable)
            {
                txtPwd.TextChanged += this.TxtPwd_TextChanged;
                txtPwd.Enter += this.TxtPwd_Enter;
                txtPwd.Leave += this.TxtPwd_Leave;

                txtPwd2.TextChanged += this.TxtPwd_TextChanged;
                txtPwd2.Enter += this.TxtPwd_Enter;
                txtPwd2.Leave += this.TxtPwd_Leave;

                nudNumDias.Enter += this.TxtPwd_Enter;
                nudNumDias.Leave += this.TxtPwd_Leave;

                if (!brinoria.ewbase.LICENCIAS._BajaSuscripcion("STUDENT"))
                {
                    tituloPassword._Titulo = @"Contraseña de acceso a Sage 50";
                    tituloPregunta._Titulo = @"Recuperación de contraseña";
                    ewPaneCuentaSage._Titulo = @"Cuenta Sage del usuario";
                }
                else
                {
                    tituloPassword._Titulo = @"Contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
                    tituloPregunta._Titulo = @"Recuperación de contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
                    ewPaneCuentaSage._Titulo = @"Cuenta Sage para inicio de sesión del usuario en Sage50";
                }
            }
        }

        /// <summary>
        /// Leave, Enter and TextChanged all funnel into CheckCampos and discard its result; only
        /// the error icons it sets are visible to the user.
        /// </summary>
        private void TxtPwd_Leave(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            CheckCampos();
        }

        private void TxtPwd_Enter(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            CheckCampos();
        }

        private void TxtPwd_TextChanged(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            CheckCampos();
        }

        /// <summary>
        /// Collects message-to-control pairs, shows them on the error provider and returns true
        /// only when none were collected. For example, password "abc" with an empty confirmation
        /// yields "Debe confirmar la nueva contraseña." on txtPwd2, plus any strength messages.
        /// </summary>
        private bool CheckCampos()
        {
            Dictionary<string, Control> errores = new Dictionary<string, Control>();

            if (string.IsNullOrWhiteSpace(txtPwd.Text))
            {
                errores.Add("Debe introducir la nueva contraseña.", txtPwd);
            }

            if (string.IsNullOrWhiteSpace(txtPwd2.Text))
            {
                errores.Add("Debe confirmar la nueva contraseña.", txtPwd2);
            }
            else if (!txtPwd.Text.Equals(txtPwd2.Text))
            {
                errores.Add("Las contraseñas no coinciden", txtPwd2);
            }

            // Strength, code-similarity and validity rules apply only when the business object
            // requires strong passwords; the meter is refreshed here as well.
            if (_Negocio.UtilizarStrongPassword())
            {
                Update_PwdStrength();

                // Equality is tested first so a password equal to the code reports only that
                // message. With an empty code, Contains("") is true, so any non-empty password
                // receives the second message.
                if (txtPwd.Text.Equals(txtCodigo.Text))
                {
                    errores.Add("La constraseña no puede ser igual que el nombre de usuario.", txtPwd);
                }
                else if(txtPwd.Text.Contains(txtCodigo.Text))
                {
                    errores.Add("La constraseña no puede contener el nombre de usuario.", txtPwd);
                }

                string descriptionRequerimientos = string.Empty;

                // The strength check fills descriptionRequerimientos by reference, and that text
                // becomes the error message shown on txtPwd.
                if (!functions.ExtensionesFUNCTIONS.__IsStrongPassword(txtPwd.Text, ref descriptionRequerimientos, Password._Longitud_Minima, Password._Longitud_Maxima, Password._Requerir_Especiales, true, true, false))
                {
                    errores.Add(descriptionRequerimientos, txtPwd);
                }

                // Validez
                if (nudNumDias.Value < Password._Validez_Minima || nudNumDias.Value > Password._Validez_Maxima)
                {
                    errores.Add(string.Format("La validez debe ser un valor comprendido entre {0} y {1}", Password._Validez_Minima, Password._Validez_Maxima), nudNumDias);
                    nudNumDias.Value = lnNumDiasOld;
                }
                else
                {
                    lnNumDiasOld = (int)nudNumDias.Value;
                }
            }

            // Only the two password boxes are reset before every collected error is set, each with
            // its icon at the middle right.
            _oErrorProvider.SetError(txtPwd, "");
            _oErrorProvider.SetError(txtPwd2, "");

            foreach (KeyValuePair<string, Control> error in errores)
            {
                _oErrorProvider.SetError(error.Value, error.Key);
                _oErrorProvider.SetIconAlignment(error.Value, ErrorIconAlignment.MiddleRight);
            }

            return (errores.Count.Equals(0));
        }

        /// <summary>
        /// tengoCodigo true locks the code and unlocks the remaining fields; false does the
        /// reverse. nudNumDias is toggled through Enabled rather than ReadOnly.
        /// </summary>
        private void ReadOnlyPorCodigoUsuario(bool tengoCodigo)
        {
            // habilitamos/deshabilitamos controles
            txtCodigo.ReadOnly = tengoCodigo;
            txtNombre.ReadOnly = !tengoCodigo;
            txtPwd.ReadOnly = !tengoCodigo;
            txtPwd2.ReadOnly = !tengoCodigo;
            txtPregunta.ReadOnly = !tengoCodigo;
            txtRespuesta.ReadOnly = !tengoCodigo;
            nudNumDias.Enabled = tengoCodigo;
        }

        /// <summary>
        /// Locks or unlocks the account-link controls; after linking it receives whether the
        /// account is now linked.
        /// </summary>
        public void BloquearControles(bool readOnly)
        {
            txtEmail.ReadOnly = readOnly;
            txtEmail.Enabled = !readOnly;
            btnVincular.Enabled = !readOnly;
            chkEstudiante.Enabled = !readOnly;
        }

        private async void btnVincular_Click(object sender, EventArgs e)
        {
            // The typed email is copied into the business object explicitly before the link call
            // reads it.
            _Negocio.Email = txtEmail.Text;
            if(await _Negocio.VincularCuenta())
            {
                BloquearControles(_Negocio.EstaVinculadaLaCuenta());
            }else if (!string.IsNullOrEmpty(_Negocio._Error_Message))
            {
                functions.FUNCTIONS._MessageBox(_Negocio._Error_Message,
                        "Alta de usuario de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Pushes the checkbox state into SinCuenta at once through the Checked binding added by
        /// Binding, which is taken as the first binding. A checked box then disables the email
        /// field and the link button.
        /// </summary>
        private void chkEstudiante_CheckedChanged(object sender, EventArgs e)
        {

            if (chkEstudiante.DataBindings["Checked"] != null)
            {
                chkEstudiante.DataBindings[0].WriteValue();
            }

            if (chkEstudiante.Checked)
            {
                txtEmail.ReadOnly = true;
                txtEmail.Enabled = false;
                btnVincular.Enabled = false;
            }
            else
            {
                txtEmail.ReadOnly = false;
                txtEmail.Enabled = true;
                btnVincular.Enabled = true;
            }
        }

        /// <summary>
        /// Hiding the panel here also turns off meter updates, because Update_PwdStrength checks
        /// its visibility.
        /// </summary>
        private void VisibilidadControles()
        {
            if (!_Negocio.UtilizarStrongPassword())
                oPanelStrenght.Visible = false;
        }

        /// <summary>
        /// _GetPasswordStrenght returns a score, a label and a colour for the current password, and
        /// these drive the intensity meter.
        /// </summary>
        private void Update_PwdStrength()
        {
            if (oPanelStrenght.Visible)
            {
                int numero;
                string definicion;
                Color color;

                Password._GetPasswordStrenght(txtPwd.Text, out numero, out definicion, out color);

                ewIntensityMeter1._SetValor(numero, color, definicion);
            }
        }

        /// <summary>
        /// A blank code leaves the other fields locked. Otherwise every user in every group is
        /// compared, exactly, with the code minus trailing spaces: "ANA  " matches an existing
        /// "ANA", but " ANA" does not. A match shows a message, cancels validation, clears the box
        /// and keeps the fields locked.
        /// </summary>
        private void TxtCodigo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(sender != null)
            {
                ewtextbox textBox = sender as ewtextbox;
                if (textBox != null && !_validating)
                {
                    _validating = true;
                    bool isCorrectCode = true;
                    string code = textBox.Text;
                    if (string.IsNullOrWhiteSpace(code))
                    {
                        ReadOnlyPorCodigoUsuario(false);
                    }
                    else
                    {
                        ArbolAgrupadoPorGrupoBU instanceLogic = new ArbolAgrupadoPorGrupoBU();
                        foreach (var userItem in instanceLogic.ObtenerUsuariosTodosLosGrupos())
                        {
                            if (userItem.Codigo.Equals(code.TrimEnd()))
                            {
                                string titulo_mensaje = "Alta de usuario";
                                string mensaje = "No se puede dar de alta el usuario " + code.TrimEnd() + ". Ya existe un usuario con dicho código, debe informar un código de usuario que no exista.";
                                functions.FUNCTIONS._MessageBox(mensaje, titulo_mensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Cancel = true;
                                isCorrectCode = false;
                                textBox.Text = string.Empty;
                            }
                        }

                        ReadOnlyPorCodigoUsuario(isCorrectCode);
                    }
                    _validating = false;
                }
            }
        }

        /// <summary>
        /// Each control either refreshes its existing binding from _Negocio with ReadValue or gets
        /// a new formatted binding, so repeated _Load calls refresh the values instead of adding
        /// duplicate bindings. The refresh path takes index 0 to be the bound property.
        /// </summary>
        public void Binding()
        {
            //  Codigo
            if (txtCodigo.DataBindings["Text"] != null)
            {
                this.txtCodigo.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtCodigo.DataBindings.Add("Text", _Negocio, "Codigo", true);
            }

            //  Nombre
            if (txtNombre.DataBindings["Text"] != null)
            {
                this.txtNombre.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtNombre.DataBindings.Add("Text", _Negocio, "Nombre", true);
            }

            //  Password
            if (txtPwd.DataBindings["Text"] != null)
            {
                this.txtPwd.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtPwd.DataBindings.Add("Text", _Negocio, "Password", true);
            }

            //  Password2
            if (txtPwd2.DataBindings["Text"] != null)
            {
                this.txtPwd2.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtPwd2.DataBindings.Add("Text", _Negocio, "Password2", true);
            }

            //  Pregunta
            if (txtPregunta.DataBindings["Text"] != null)
            {
                this.txtPregunta.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtPregunta.DataBindings.Add("Text", _Negocio, "Pregunta", true);
            }

            //  Respuesta
            if (txtRespuesta.DataBindings["Text"] != null)
            {
                this.txtRespuesta.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtRespuesta.DataBindings.Add("Text", _Negocio, "Respuesta", true);
            }

            //  ValidezDias
            if (nudNumDias.DataBindings["Value"] != null)
            {
                this.nudNumDias.DataBindings[0].ReadValue();
            }
            else
            {
                this.nudNumDias.DataBindings.Add("Value", _Negocio, "ValidezDias", true);
            }
            
            //Email
            if (txtEmail.DataBindings["Text"] != null)
            {
                this.txtEmail.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtEmail.DataBindings.Add("Text", _Negocio, "Email", true);
            }

            

            //Sin cuenta
            if (chkEstudiante.DataBindings["Checked"] != null)
            {
                this.chkEstudiante.DataBindings[0].ReadValue();
            }
            else
            {
                this.chkEstudiante.DataBindings.Add("Checked", _Negocio, "SinCuenta", true);
            }
        }

        /// <summary>
        /// Validity is decided only by the business object's user-data check, which reports
        /// problems through callback; CheckCampos is not consulted here.
        /// </summary>
        public bool _IsValid(System.Action<string> callback)
        {
            if (!_Negocio.EsValidoParaDatosUsuario(callback))
                return false;

            return true;
        }

        /// <summary>
        /// Opens the help form modally, titled for account setup and pointed at the video page.
        /// </summary>
        private void linkLabelAyuda_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var form = new frmAyudaUnificacion();
            form.Titulo = "Configura tu Cuenta Sage";
            form.URL = @"https://ayuda.example/comunicados/producto/cuenta-video.html";
            form._ShowDialog();
        }
    }
}
