/*
 * Prompts for the SQL Server connection password after a failed connection and passes what the
 * user types to a shared PasswordSql object for checking. The constructor stores that object and
 * fills in the explanation text. OnCreateControl then styles the buttons and wires their clicks.
 * Accept closes the dialog with OK only when the check passes, otherwise it shows the object's
 * error text and keeps the dialog open. Cancel always closes with Cancel, and the eye button shows
 * or hides the typed text.
 */
namespace brinoria.formul.Forms
{
    using brinoria.@global;
    using brinoria.functions;
    using brinoria.images.Properties;
    using brinoria.formul.Clases;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmPasswordSqlEntrar : Form
    {
        private Label label3;
        /// <summary>
        /// Supplied by the caller and shared with it: Accept writes the typed password into it and
        /// reads back the check result and error text.
        /// </summary>
        private brinoria.formul.Clases.PasswordSql _oPasswordSql;
        private IContainer components = null;
        private CallaBex.Controls.Button btPasswordSage50;
        private brinoria.objetos.ewlabel lblDescripcion;
        private Button btDocAceptar1;
        private Button btDocCancelar1;
        private TextBox txtPassword;
        /// <summary>
        /// Fill colour for the Accept button, applied in OnCreateControl.
        /// </summary>
        private Color _colorVerde = Color.FromArgb(65, 169, 64);

        public frmPasswordSqlEntrar(brinoria.formul.Clases.PasswordSql toPasswordSql)
        {
            InitializeComponent();
            _oPasswordSql = toPasswordSql;
            // Replaces the designer placeholder text, so the label must already exist, which is
            // why InitializeComponent runs first.
            lblDescripcion.Text = "No se puede conectar con la base de datos de Sage 50."
            + "\r\n\r\nSe ha intentado la conexión usando la última contraseña conocida y la contraseña base de la instalación, pero ha sido imposible."
            + "\r\n\r\nIntroduce la contraseña de conexión con la base de datos si la conoces o contacta con un técnico o tu Partner para solucionar la incidencia.";
        }

        protected override void OnCreateControl()
        {
            // In the designer this returns before the base call, so no runtime styling or event
            // wiring happens there.
            if (DesignMode)
                return;

            base.OnCreateControl();
            this.BackColor = Color.FromArgb(255, 255, 255);

            btDocAceptar1.TextAlign = ContentAlignment.MiddleCenter;
            btDocAceptar1.FlatStyle = FlatStyle.Flat;
            btDocAceptar1.BackColor = _colorVerde;
            btDocAceptar1.ForeColor = Color.FromArgb(255, 255, 255);
            btDocAceptar1.FlatAppearance.BorderSize = 0;


            btDocCancelar1.FlatStyle = FlatStyle.Flat;
            btDocCancelar1.BackColor = Color.FromArgb(224, 224, 224);
            btDocCancelar1.FlatAppearance.BorderSize = 0;
            btDocCancelar1.TextAlign = ContentAlignment.MiddleCenter;

            btPasswordSage50.Image = Resources.icon_eye16;
            btPasswordSage50.Focus();
            // Clicks are wired here rather than in InitializeComponent, so the buttons react only
            // once the control has been created.
            Eventos();
        }

        private void Eventos()
        {
            // When this global flag is false no handler is attached, and all three buttons do
            // nothing.
            if (EW_GLOBAL._EsEjecutable)
            {
                btPasswordSage50.Click += new EventHandler(this.btPasswordSage50_Click);
                btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
                btDocCancelar1.Click += new EventHandler(this.btDocCancelar1_Click);
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The typed text must be stored before _CheckPassword runs, since the check is made on
            // the object rather than on the text box.
            _oPasswordSql._PasswordNew = txtPassword.Text;

            if (_oPasswordSql._CheckPassword())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                FUNCTIONS._MessageBox(_oPasswordSql._MsgError, "Conexión SQL Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // Resetting to None keeps a modal dialog open, so the user can try another
                // password after the message.
                DialogResult = DialogResult.None;
            }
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

        private void ControlButton(TextBox loTextBox)
        {

            // A PasswordChar of 0 means the text is shown in plain form, so this click masks it
            // again. The designer starts it at '*', so the first click reveals the text and the
            // second hides it.
            if (loTextBox.PasswordChar == 0)
            {
                loTextBox.PasswordChar = '*';
                return;
            }

            // '\0' turns masking off and shows the password as typed.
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
            label3 = new Label();
            btPasswordSage50 = new CallaBex.Controls.Button();
            txtPassword = new TextBox();
            btDocAceptar1 = new Button();
            btDocCancelar1 = new Button();
            lblDescripcion = new brinoria.objetos.ewlabel();
            SuspendLayout();
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 9.5F);
            label3.Location = new Point(28, 170);
            label3.Name = "label3";
            label3.Size = new Size(74, 17);
            label3.TabIndex = 58;
            label3.Text = "Contraseña";
            // 
            // btPasswordSage50
            // 
            btPasswordSage50.Location = new Point(267, 167);
            btPasswordSage50.Name = "btPasswordSage50";
            btPasswordSage50.Pressed = false;
            btPasswordSage50.Size = new Size(28, 24);
            btPasswordSage50.Style = "";
            btPasswordSage50.TabIndex = 60;
            btPasswordSage50.UseVisualStyleBackColor = true;
            // 
            // txtPassword
            // 
            txtPassword.Font = new Font("Segoe UI", 9.5F);
            txtPassword.Location = new Point(108, 167);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(156, 24);
            txtPassword.TabIndex = 1;
            // 
            // btDocAceptar1
            // 
            btDocAceptar1.Font = new Font("Segoe UI", 9.5F);
            btDocAceptar1.Location = new Point(210, 207);
            btDocAceptar1.Name = "btDocAceptar1";
            btDocAceptar1.Size = new Size(120, 44);
            btDocAceptar1.TabIndex = 61;
            btDocAceptar1.Text = "&Aceptar";
            btDocAceptar1.UseVisualStyleBackColor = true;
            // 
            // btDocCancelar1
            // 
            btDocCancelar1.Font = new Font("Segoe UI", 9.5F);
            btDocCancelar1.Location = new Point(336, 207);
            btDocCancelar1.Name = "btDocCancelar1";
            btDocCancelar1.Size = new Size(120, 44);
            btDocCancelar1.TabIndex = 62;
            btDocCancelar1.Text = "&Cancelar";
            btDocCancelar1.UseVisualStyleBackColor = true;
            // 
            // lblDescripcion
            // 
            lblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblDescripcion.Font = new Font("Segoe UI", 9.5F);
            lblDescripcion.Location = new Point(28, 9);
            lblDescripcion.Name = "lblDescripcion";
            lblDescripcion.Size = new Size(428, 149);
            lblDescripcion.TabIndex = 63;
            lblDescripcion.Text = "lblDescripcion";
            // 
            // frmPasswordSqlEntrar
            // 
            ClientSize = new Size(490, 269);
            ControlBox = false;
            Controls.Add(lblDescripcion);
            Controls.Add(btDocCancelar1);
            Controls.Add(btDocAceptar1);
            Controls.Add(txtPassword);
            Controls.Add(btPasswordSage50);
            Controls.Add(label3);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(496, 275);
            Name = "frmPasswordSqlEntrar";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Conexión SQL Server";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
