/*
 * Dialog that changes the cloud account email and the company role of a given `Usuario`. The
 * explanatory text is rendered when the form is first shown. The accept handler runs a chain of
 * checks, each gated on the one before: email present, valid format, not already linked, and role
 * set. It then awaits `UsoApi`, and `inAuthentication` is held true for the length of that call. A
 * close not started by the user waits for the flag to clear. On success the user object is
 * updated, the form closes, and the desktop controller held in a global variable switches user.
 */
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.usuario
{
    public class frmCambiarCuentaSage : FormDialog
    {
        /// <summary>
        /// True only while `UsoApi` is awaited; `frmCambiarCuentaSage_FormClosing` spins until it
        /// clears.
        /// </summary>
        bool inAuthentication;

        internal brinoria.usuario.Clases.UnificacionUsuariosTextos _unificacionTextos;
        private brinoria.usuario.Clases.UnificacionUsuarios _unificacionUsuarios = new brinoria.usuario.Clases.UnificacionUsuarios();
        private string _Error_Message = String.Empty;

        /// <summary>
        /// `OnShown` reads `_Nombre` from it, so it must be set before the form is shown.
        /// </summary>
        internal Usuario _Usuario;             

        public frmCambiarCuentaSage()
        {
            InitializeComponent();
            prepararFormulario();
        }

        public frmCambiarCuentaSage(Usuario _oUsuario)
        {
            InitializeComponent();
            // Assigned before `prepararFormulario` so that the role combo starts with the user's
            // role rather than the designer's 0.
            _Usuario = _oUsuario;
            prepararFormulario();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if(!DesignMode)
            {

                string sCuentaSage = "";
                if(!String.IsNullOrWhiteSpace(_Usuario._Nombre))
                {
                    sCuentaSage = _unificacionTextos.TextoCambiarCuentaSage(_Usuario._Nombre.ToString().Trim());
                }
                // With no name, an empty string is rendered.
                ewViewCambiarCuentaSage.NavigateToString(sCuentaSage);

                ewViewCambiarCuentaSage.Focus();
                Application.DoEvents();

                // Attached only once the form has been shown, so closings before that never wait.
                FormClosing += frmCambiarCuentaSage_FormClosing;
            }
        }

        private void prepararFormulario()
        {
            _Pantalla = "CUENTASAGE";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = true;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            _unificacionTextos = new brinoria.usuario.Clases.UnificacionUsuariosTextos();

            // Skipped with the parameterless constructor, leaving the role at the 0 set in
            // `InitializeComponent`.
            if(_Usuario != null)
            {
                cmbTipoUsuario1._Rol = _Usuario._Rol;
            }
        }

        private async void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string nuevoEmail = "";

            // Whitespace-only input passes this check and is left to the format check that
            // follows.
            bool bContinuar = !String.IsNullOrEmpty(txtEmail.Text);

            if(!bContinuar)
            {
                FUNCTIONS._MessageBox("Para poder cambiar la Cuenta Sage del usuario debe informar casilla Email con un email válido.",
                                                    "Mantenimento de usuarios",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Exclamation,
                                                    MessageBoxDefaultButton.Button1);
            }

            if(bContinuar)
            {
                bContinuar = FUNCTIONS._Validar_Email(txtEmail.Text, true);
                if(!bContinuar)
                {
                    FUNCTIONS._MessageBox("El valor introducido en casilla Email no tiene un formato que se corresponde con una cuenta de email xxxxxxxxxxx@xxxxxxxxxxxx.xxx.",
                                          "Mantenimento de usuarios",
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Exclamation,
                                          MessageBoxDefaultButton.Button1);
                }
            }

            if(bContinuar)
            {
                bContinuar = !_unificacionUsuarios.ExisteCuentaSageVinculada(txtEmail.Text);
                if(!bContinuar)
                {
                    FUNCTIONS._MessageBox("La Cuenta Sage del Email " + txtEmail.Text + " ya está vinculada a un usuario de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + ", " + Environment.NewLine +
                                           "no puede asignar una misma Cuenta Sage a varios usuarios.",
                                          "Mantenimento de usuarios",
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Exclamation,
                                          MessageBoxDefaultButton.Button1);
                }
            }
            if (bContinuar)
            {
                // A role of 0 counts as not chosen.
                bContinuar = cmbTipoUsuario1._Rol != 0;
                if (!bContinuar)
                {
                    FUNCTIONS._MessageBox(
                        "Es necesario asignar función en la empresa al usuario para poder vincularle una Cuenta Sage.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult, true);
                }
            }
            // ASKBOX --- Fin Validaciones email usuario mantenimiento ----------------


            if (bContinuar)
            {
                nuevoEmail = txtEmail.Text.Trim();
                // Set before the await so that a close not started by the user spins in
                // `frmCambiarCuentaSage_FormClosing` until the call finishes.
                inAuthentication = true;                

                bContinuar = await _unificacionUsuarios.UsoApi(txtEmail.Text.Trim(), _Usuario);
                inAuthentication = false;

                // Only this exact error text gets the connectivity message; other failures get no
                // message from this handler.
                if (!bContinuar && _unificacionUsuarios._Error_Message == "Imposible conectar con los servidores de CloudId. Compruebe su conexión a Internet.")
                {
                    FUNCTIONS._MessageBox("No se puede cambiar Cuenta Sage en estos momentos. Revise su conexión a internet y vuelva a intentarlo más tarde.",
                                        "Mantenimento de usuarios",                                        
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1);
                }
            }

            if (!bContinuar)
            {
                // Resetting the result to None keeps the form from closing with a result, so the
                // user can correct the input.
                DialogResult = DialogResult.None;
            }
            else
            {
                inAuthentication = false;
                _Usuario._EmailCuentaSage = nuevoEmail;
                _Usuario._Rol = cmbTipoUsuario1._Rol;                
                txtEmail.Text = nuevoEmail;
                                
                // The form closes before the controller switches user. The cast fails if the
                // global holds another type.
                Close();                

                ControladorDesktop _ControladorDesktop;
                _ControladorDesktop = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
                _ControladorDesktop._ChangeUser();
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Only closes not started by the user wait. `Application.DoEvents` keeps processing
        /// messages so the pending `UsoApi` can complete and clear the flag.
        /// </summary>
        private void frmCambiarCuentaSage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
            {
                while (inAuthentication)
                {
                    Application.DoEvents();
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The form disposes itself once closed; `!IsDisposed` avoids a second managed dispose.
            Dispose(!IsDisposed);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCambiarCuentaSage));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtEmail = new brinoria.objetos.ewtextbox();
            this.ewViewCambiarCuentaSage = new brinoria.objetos.WebView();
            this.cmbTipoUsuario1 = new brinoria.txtbox.UserControls.cmbTipoUsuario();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(704, 184);
            this.btDocCancelar1.TabIndex = 6;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(741, 185);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(579, 184);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(25, 107);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(42, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail._CanChangeStyle = false;
            this.txtEmail._DescripcionError = "";
            this.txtEmail._DescripcionOpcional = null;
            this.txtEmail._EditMode = false;
            this.txtEmail._ErrorValidation = false;
            this.txtEmail._EsOpcionalConfigUser = false;
            this.txtEmail._NoMostrarTecladoTactil = false;
            this.txtEmail._PasswordChar = '\0';
            this.txtEmail._PermitirConfigUser = true;
            this.txtEmail._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtEmail._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtEmail._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtEmail._SoloNumeros = false;
            this.txtEmail._Tactil_Teclat_Numeric = false;
            this.txtEmail._Tooltip = "";
            this.txtEmail._UsuarioPermiteConfigUser = false;
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmail.Location = new System.Drawing.Point(178, 104);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(521, 24);
            this.txtEmail.TabIndex = 2;
            // 
            // ewViewCambiarCuentaSage
            // 
            this.ewViewCambiarCuentaSage.Location = new System.Drawing.Point(12, 1);
            this.ewViewCambiarCuentaSage.Name = "ewViewCambiarCuentaSage";
            this.ewViewCambiarCuentaSage.Size = new System.Drawing.Size(819, 100);
            this.ewViewCambiarCuentaSage.TabIndex = 0;
            // 
            // cmbTipoUsuario1
            // 
            this.cmbTipoUsuario1._Rol = 0;
            this.cmbTipoUsuario1.Location = new System.Drawing.Point(167, 133);
            this.cmbTipoUsuario1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbTipoUsuario1.Name = "cmbTipoUsuario1";
            this.cmbTipoUsuario1.Size = new System.Drawing.Size(281, 35);
            this.cmbTipoUsuario1.TabIndex = 4;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(25, 141);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(142, 17);
            this.ewlabel5.TabIndex = 3;
            this.ewlabel5.Text = "Función en la empresa:";
            // 
            // frmCambiarCuentaSage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 240);
            this.Controls.Add(this.cmbTipoUsuario1);
            this.Controls.Add(this.ewlabel5);
            this.Controls.Add(this.ewViewCambiarCuentaSage);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.ewlabel1);
            this.Name = "frmCambiarCuentaSage";
            this.Text = "Cambiar Cuenta Sage";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.txtEmail, 0);
            this.Controls.SetChildIndex(this.ewViewCambiarCuentaSage, 0);
            this.Controls.SetChildIndex(this.ewlabel5, 0);
            this.Controls.SetChildIndex(this.cmbTipoUsuario1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        private System.ComponentModel.IContainer components;
        private ewlabel ewlabel1;
        private ewtextbox txtEmail;
        private WebView ewViewCambiarCuentaSage;
        private brinoria.txtbox.UserControls.cmbTipoUsuario cmbTipoUsuario1;
        private brinoria.objetos.ewlabel ewlabel5;

        #endregion
    }
}
