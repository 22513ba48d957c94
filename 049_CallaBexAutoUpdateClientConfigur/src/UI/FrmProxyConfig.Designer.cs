using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class FrmProxyConfig
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            
            base.Dispose(disposing);
        }


        private IContainer components = null;
        private Label lblText;
        private CheckBox chkProxyUse;
        private Label lblAddress;
        private TextBox txtAddress;
        private Label lblPort;
        private MaskedTextBox txtPort;
        private TextBox txtDomain;
        private Label lblDomain;
        private TextBox txtUser;
        private Label lblUser;
        private TextBox txtPassword;
        private Label lblPassword;
        private CheckBox chkShowPassword;
        private Button btnAccept;
        private Button btnCancel;


        /// <summary>
        /// Designer generated code. Do not change.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmProxyConfig));
            this.lblText = new Label();
            this.chkProxyUse = new CheckBox();
            this.lblAddress = new Label();
            this.txtAddress = new TextBox();
            this.lblPort = new Label();
            this.txtPort = new MaskedTextBox();
            this.txtDomain = new TextBox();
            this.lblDomain = new Label();
            this.txtUser = new TextBox();
            this.lblUser = new Label();
            this.txtPassword = new TextBox();
            this.lblPassword = new Label();
            this.chkShowPassword = new CheckBox();
            this.btnAccept = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblText.AutoSize = true;
            this.lblText.Location = new Point(12, 9);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(390, 26);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Por favor, establece los parámetros de configuración necesarios para un correcto\r\nacceso a Internet de tus aplicaciones.";

            this.chkProxyUse.AutoSize = true;
            this.chkProxyUse.Location = new Point(15, 54);
            this.chkProxyUse.Name = "chkProxyUse";
            this.chkProxyUse.Size = new Size(279, 17);
            this.chkProxyUse.TabIndex = 0;
            this.chkProxyUse.Text = "Utilizar un servidor proxy  para realizar las conexiones.";
            this.chkProxyUse.UseVisualStyleBackColor = true;
            this.chkProxyUse.CheckedChanged += new System.EventHandler(this.chkProxyUse_CheckedChanged);

            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new Point(12, 80);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(55, 13);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "Dirección:";

            this.txtAddress.Location = new Point(87, 77);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(207, 20);
            this.txtAddress.TabIndex = 1;

            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(306, 81);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(41, 13);
            this.lblPort.TabIndex = 4;
            this.lblPort.Text = "Puerto:";

            this.txtPort.Location = new Point(353, 77);
            this.txtPort.Mask = "99999";
            this.txtPort.Name = "txtPort";
            this.txtPort.PromptChar = ' ';
            this.txtPort.Size = new Size(66, 20);
            this.txtPort.TabIndex = 2;
            this.txtPort.ValidatingType = typeof(int);

            this.txtDomain.Location = new Point(87, 103);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new Size(332, 20);
            this.txtDomain.TabIndex = 3;

            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new Point(12, 106);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new Size(48, 13);
            this.lblDomain.TabIndex = 6;
            this.lblDomain.Text = "Dominio:";

            this.txtUser.Location = new Point(87, 129);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(332, 20);
            this.txtUser.TabIndex = 4;

            this.lblUser.AutoSize = true;
            this.lblUser.Location = new Point(12, 132);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(46, 13);
            this.lblUser.TabIndex = 8;
            this.lblUser.Text = "Usuario:";
            
            this.txtPassword.Location = new Point(87, 155);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(332, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;

            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 158);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(64, 13);
            this.lblPassword.TabIndex = 10;
            this.lblPassword.Text = "Contraseña:";

            this.chkShowPassword.AutoSize = true;
            this.chkShowPassword.Location = new Point(223, 181);
            this.chkShowPassword.Name = "chkShowPassword";
            this.chkShowPassword.Size = new Size(196, 17);
            this.chkShowPassword.TabIndex = 6;
            this.chkShowPassword.Text = "Mostrar caracteres de la contaseña.";
            this.chkShowPassword.UseVisualStyleBackColor = true;
            this.chkShowPassword.CheckedChanged += new System.EventHandler(this.chkShowPassword_CheckedChanged);

            this.btnAccept.DialogResult = DialogResult.OK;
            this.btnAccept.Location = new Point(263, 231);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new Size(75, 23);
            this.btnAccept.TabIndex = 7;
            this.btnAccept.Text = "&Aceptar";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(344, 231);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(436, 267);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.chkShowPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.chkProxyUse);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProxyConfig";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Configuración del proxy";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
