/*
 * Shows the stored SQL password from a PasswordSql object in a read-only, masked box, with an eye
 * button that toggles the masking. It builds on the FormDialog layout, but OnCreateControl hides
 * the accept and cancel buttons and shows only the exit button, so the dialog is only for viewing.
 * Only the eye button is wired at runtime. The accept and cancel handlers are attached in
 * InitializeComponent, but their buttons stay hidden.
 */
namespace brinoria.formul.Forms
{
    using brinoria.@global;
    using brinoria.images.Properties;
    using brinoria.formul.Clases;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmPasswordSqlVisualizar : FormDialog
    {
        private brinoria.objetos.ewtextbox txtPassword;
        private brinoria.objetos.ewlabel ewlabel3;
        /// <summary>
        /// Only its _PasswordSql value is read, to fill the text box; this form never writes to it.
        /// </summary>
        private brinoria.formul.Clases.PasswordSql _oPasswordSql;
        private brinoria.objetos.ewbutton btPasswordSage50;
        private IContainer components = null;

        public frmPasswordSqlVisualizar(brinoria.formul.Clases.PasswordSql toPasswordSql)
        {
            InitializeComponent();
            _oPasswordSql = toPasswordSql;
        }

        protected override void OnCreateControl()
        {
            // In the designer this returns early, so the password is not loaded and the buttons
            // keep their designer state.
            if (DesignMode)
                return;

            base.OnCreateControl();

            btPasswordSage50.Image = Resources.icon_eye16;
            // The text is loaded here, after InitializeComponent has set masking to '*', so the
            // password appears masked until the eye button is clicked.
            txtPassword.Text = _oPasswordSql._PasswordSql;

            // Read-only because this dialog only displays the password and nothing typed here is
            // saved.
            txtPassword.ReadOnly = true;

            // btDocAceptar1, btDocCancelar1 and btSalir1 are not declared in this class, so they
            // come from the FormDialog base, and their visibility is set here at runtime.
            btDocAceptar1.Visible = false;
            btDocCancelar1.Visible = false;

            btSalir1.Location = new Point(200, 87);
            btSalir1.Visible = true;

            btPasswordSage50.Focus();

            Eventos();
        }

        private void Eventos()
        {
            // If this global flag is false, the eye button is never wired and the password cannot
            // be unmasked.
            if (EW_GLOBAL._EsEjecutable)
            {
                btPasswordSage50.Click += new EventHandler(this.btPasswordSage50_Click);
            }
        }

        /// <summary>
        /// Attached in InitializeComponent, but its button is hidden in OnCreateControl.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void btPasswordSage50_Click(object sender, EventArgs e)
        {
            ControlButton(txtPassword);
        }

        private void ControlButton(brinoria.objetos.ewtextbox loTextBox)
        {

            // A PasswordChar of 0 means the text is visible, so this click masks it again with
            // '*'.
            if (loTextBox.PasswordChar == 0)
            {
                loTextBox.PasswordChar = '*';
                return;
            }

            // Clearing the mask shows the stored password in plain text.
            loTextBox.PasswordChar = '\0';
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPasswordSqlVisualizar));
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtPassword = new brinoria.objetos.ewtextbox();
            this.btPasswordSage50 = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(169, 87);
            this.btDocCancelar1.TabIndex = 10;
            this.btDocCancelar1.Visible = false;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(200, 87);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Text = "&Salir";
            this.btSalir1.Visible = true;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(44, 87);
            this.btDocAceptar1.TabIndex = 9;
            this.btDocAceptar1.Visible = false;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(20, 30);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(106, 22);
            this.ewlabel3.TabIndex = 53;
            this.ewlabel3.Text = "Contraseña";
            // 
            // txtPassword
            // 
            this.txtPassword._CanChangeStyle = false;
            this.txtPassword._DescripcionError = "";
            this.txtPassword._DescripcionOpcional = null;
            this.txtPassword._EditMode = false;
            this.txtPassword._ErrorValidation = false;
            this.txtPassword._EsOpcionalConfigUser = false;
            this.txtPassword._NoMostrarTecladoTactil = false;
            this.txtPassword._PasswordChar = '*';
            this.txtPassword._PermitirConfigUser = true;
            this.txtPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPassword._SoloNumeros = false;
            this.txtPassword._Tactil_Teclat_Numeric = false;
            this.txtPassword._Tooltip = "";
            this.txtPassword._UsuarioPermiteConfigUser = false;
            this.txtPassword.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPassword.Location = new System.Drawing.Point(107, 30);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(136, 22);
            this.txtPassword.TabIndex = 10;
            // 
            // btPasswordSage50
            // 
            this.btPasswordSage50._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPasswordSage50._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPasswordSage50._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPasswordSage50._Tooltip = "";
            this.btPasswordSage50.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPasswordSage50.Location = new System.Drawing.Point(250, 30);
            this.btPasswordSage50.Name = "btPasswordSage50";
            this.btPasswordSage50.Size = new System.Drawing.Size(28, 24);
            this.btPasswordSage50.TabIndex = 1;
            this.btPasswordSage50.UseVisualStyleBackColor = true;
            // 
            // frmPasswordSqlVisualizar
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.ClientSize = new System.Drawing.Size(353, 159);
            this.ControlBox = false;
            this.Controls.Add(this.btPasswordSage50);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.ewlabel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximumSize = new System.Drawing.Size(369, 198);
            this.MinimumSize = new System.Drawing.Size(369, 198);
            this.Name = "frmPasswordSqlVisualizar";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Visualizar contraseña usuario SQL Server \'Sage50\'";
            this.Controls.SetChildIndex(this.ewlabel3, 0);
            this.Controls.SetChildIndex(this.txtPassword, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btPasswordSage50, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
