/*
 * Modal dialog that asks again for the customer-portal password and, on Accept, retries the
 * Alvilia login with the configured portal user and the typed password. The constructor stores the
 * Alvilia object and a refresh flag, and wires the Accept and Cancel handlers. The refresh flag
 * adds a prefix to the prompt and makes Cancel ask for confirmation. Each refusal, whether a blank
 * password, a failed login or a declined cancel, resets DialogResult to None so the modal dialog
 * stays open.
 */
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.portalcli.Visual.Forms
{
    /// <summary>
    /// Formulario para volver a introducir la contraseña del usuario del portal
    /// </summary>
    public class FormCredencialesS50 : FormDialog
    {
        private Negocio.Clases.Alvilia _oAlvilia;
        /// <summary>
        /// True when the dialog is opened from the export status check; drives both the prompt
        /// prefix and the Cancel confirmation.
        /// </summary>
        private Boolean _lRefrescarEstado;

        private IContainer components;
        private UserControls.UserUsuarioPortal userUsuarioPortal;
        private System.Windows.Forms.LinkLabel lklLostPwd;
        private ewlabel ewLblCredenciales;
        private ewtablelayoutpanel ewtablelayoutpanel1;

        /// <summary>
        /// Designer-time construction leaves the Alvilia object and the refresh flag unset. At
        /// runtime the Alvilia must be non-null, because loading and both buttons read it.
        /// </summary>
        public FormCredencialesS50(Negocio.Clases.Alvilia toAlvilia, Boolean tlRefrescarEstado)
        {
            InitializeComponent();

            // No se hace nada cuando en diseñador de Visual Studio
            if (!DesignMode)
            {

                // Propiedades de los botones no visibles en el formulario
                this._MostrarCrearAccesoDirecto = false;
                this._MostrarAccesoFavoritos = false;
                this._MostrarGestionAccesos = false;
                this._MostrarAyudaF1 = false;
                _MenuOpcionesBoton = false;

                // Handlers are attached only outside design mode, together with storing the
                // Alvilia object.
                SuscripcionEventos();

                _oAlvilia = toAlvilia;
                _lRefrescarEstado = tlRefrescarEstado;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ConfiguracionCredenciales();
        }

        /// <summary>
        /// The prompt is adjusted here, once the window handle exists, so the text is already set
        /// when the form is first laid out.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Si viene del proceso de comprobación del estado se añade delante del mensaje habitual que le estamos actualizando ese estado
            if (_lRefrescarEstado)
            {
                // Row 0 grows from its designer height of 46 to 56, and the form grows by 10
                // pixels, so the longer prefixed sentence fits without pushing the user control
                // down.
                ewtablelayoutpanel1.RowStyles[0].Height = 56.0F;
                Height += 10;
                ewLblCredenciales.Text = $"Se está comprobando el estado de los procesos de exportación a Sage Despachos. {ewLblCredenciales.Text}";
            }
        }

        private void ConfiguracionCredenciales()
        {
            userUsuarioPortal._LabelUsuario = "Usuario:";
            userUsuarioPortal._ModoRestablecer = true;
            // The control is loaded with the configured _Usuario, while Accept logs in with
            // _UsuarioPortal from the same configuration.
            userUsuarioPortal._Load(_oAlvilia._oCfgPortalCli._CfgUser._Usuario);
        }

        private void SuscripcionEventos()
        {
            btDocAceptar1.Click += new EventHandler(BtDocAceptar1_Click);
            btDocCancelar1.Click += new EventHandler(BtDocCancelar1_Click);
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            if (_lRefrescarEstado)
            {
                // Answering No resets DialogResult so the dialog stays open; answering Yes lets
                // the cancel close it without refreshing the status.
                if (FUNCTIONS._MessageBox("Si cancela no se actualizará el estado de los procesos de exportación hasta que vuelva a entrar en Sage 50." + Environment.NewLine + Environment.NewLine + "¿Está seguro que desea continuar?", "Recordar credenciales", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    DialogResult = DialogResult.None;
                }
            }
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Comprobación que se haya indicado la contraseña
            if (String.IsNullOrWhiteSpace(userUsuarioPortal._PasswordUsuarioPortal))
            {
                FUNCTIONS._MessageBox("Debe indicar la contraseña del portal del cliente.", "Recordar credenciales", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Resetting DialogResult to None stops the Accept click from closing the modal
                // dialog, so the user can type the password.
                DialogResult = DialogResult.None;
                return;
            }

            // Si hay error al obtener el token marcamos que se deben presentar las credenciales y generaremos el mensaje de error
            if (!_oAlvilia._Init(_oAlvilia._oCfgPortalCli._CfgUser._UsuarioPortal, userUsuarioPortal._PasswordUsuarioPortal))
            {
                _oAlvilia._PresentarCredencialesToken = true;
                // Starts from Alvilia's own error text, which the generic invalid-password message
                // below replaces.
                string _mensaje = _oAlvilia._MensajeError;

                // Si se ha indicado la contraseña es probable que el error sea por ella y generamos un mensaje genérico
                if (!String.IsNullOrWhiteSpace(userUsuarioPortal._PasswordUsuarioPortal))
                {
                    _mensaje = "La contraseña introducida no es válida, si no recuerda su contraseña pulse Restablecer contraseña para definir una contraseña nueva para el usuario.";
                }

                FUNCTIONS._MessageBox(_mensaje, "Recordar credenciales", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Keeps the dialog open after a failed login so another password can be tried or
                // reset through the link.
                DialogResult = DialogResult.None;
            }

        }

        private void lklLostPwd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the Alvilia credentials screen, where a new password can be defined.
            _oAlvilia._ShowCredencialesAlvilia();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCredencialesS50));
            userUsuarioPortal = new UserControls.UserUsuarioPortal();
            lklLostPwd = new System.Windows.Forms.LinkLabel();
            ewLblCredenciales = new ewlabel();
            ewtablelayoutpanel1 = new ewtablelayoutpanel();
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            ewtablelayoutpanel1.SuspendLayout();
            SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btDocCancelar1.Image = (System.Drawing.Image)resources.GetObject("btDocCancelar1.Image");
            btDocCancelar1.Location = new System.Drawing.Point(359, 169);
            // 
            // btSalir1
            // 
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btSalir1.Image = (System.Drawing.Image)resources.GetObject("btSalir1.Image");
            btSalir1.Location = new System.Drawing.Point(164, 243);
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btDocAceptar1.Image = (System.Drawing.Image)resources.GetObject("btDocAceptar1.Image");
            btDocAceptar1.Location = new System.Drawing.Point(232, 169);
            // 
            // userUsuarioPortal
            // 
            userUsuarioPortal._ModoAsistente = false;
            userUsuarioPortal._ModoRestablecer = false;
            userUsuarioPortal.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            userUsuarioPortal.Location = new System.Drawing.Point(3, 49);
            userUsuarioPortal.Name = "userUsuarioPortal";
            userUsuarioPortal.Size = new System.Drawing.Size(473, 75);
            userUsuarioPortal.TabIndex = 0;
            // 
            // lklLostPwd
            // 
            lklLostPwd.AutoSize = true;
            lklLostPwd.BackColor = System.Drawing.Color.Transparent;
            lklLostPwd.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            lklLostPwd.LinkColor = System.Drawing.Color.Blue;
            lklLostPwd.Location = new System.Drawing.Point(3, 127);
            lklLostPwd.Name = "lklLostPwd";
            lklLostPwd.Size = new System.Drawing.Size(144, 17);
            lklLostPwd.TabIndex = 5;
            lklLostPwd.TabStop = true;
            lklLostPwd.Text = "Restablecer contraseña";
            lklLostPwd.LinkClicked += lklLostPwd_LinkClicked;
            // 
            // ewLblCredenciales
            // 
            ewLblCredenciales._Localizacion = LocalizacionOpcion.ninguno;
            ewLblCredenciales.Dock = System.Windows.Forms.DockStyle.Fill;
            ewLblCredenciales.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            ewLblCredenciales.Location = new System.Drawing.Point(3, 0);
            ewLblCredenciales.Name = "ewLblCredenciales";
            ewLblCredenciales.Size = new System.Drawing.Size(473, 46);
            ewLblCredenciales.TabIndex = 6;
            ewLblCredenciales.Text = "Por seguridad es necesario que vuelvas a introducir la contraseña de usuario del Portal del cliente con Sage Despachos.";
            // 
            // ewtablelayoutpanel1
            // 
            ewtablelayoutpanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            ewtablelayoutpanel1.ColumnCount = 1;
            ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            ewtablelayoutpanel1.Controls.Add(ewLblCredenciales, 0, 0);
            ewtablelayoutpanel1.Controls.Add(lklLostPwd, 0, 2);
            ewtablelayoutpanel1.Controls.Add(userUsuarioPortal, 0, 1);
            ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtablelayoutpanel1.Location = new System.Drawing.Point(11, 12);
            ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            ewtablelayoutpanel1.RowCount = 3;
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            ewtablelayoutpanel1.Size = new System.Drawing.Size(479, 150);
            ewtablelayoutpanel1.TabIndex = 7;
            // 
            // FormCredencialesS50
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(495, 225);
            Controls.Add(ewtablelayoutpanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FormCredencialesS50";
            Text = "Recordar credenciales";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(btDocCancelar1, 0);
            Controls.SetChildIndex(btDocAceptar1, 0);
            Controls.SetChildIndex(ewtablelayoutpanel1, 0);
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ewtablelayoutpanel1.ResumeLayout(false);
            ewtablelayoutpanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
