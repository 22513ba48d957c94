/*
 * Asks for the SQL Server 'sa' password. The eye icon switches the box between masked and plain
 * text. On accept, a blank entry shows a warning and keeps the dialog open; otherwise the trimmed
 * text is stored in `_Password` for the caller.
 */
using System;
using System.Windows.Forms;

namespace Instalador.Forms {
    public partial class frmPassword : FormDialog {
        public string _Password = string.Empty;

        public frmPassword() {
            InitializeComponent();
        }

        protected override void OnCreateControl() {
            base.OnCreateControl();

            this.txtPassword.Focus();
            // Removing the handler before adding it keeps it attached only once if OnCreateControl
            // runs again.
            this.pictureBox1.Click -= new System.EventHandler(this.PictureBox1_Click);
            this.pictureBox1.Click += new System.EventHandler(this.PictureBox1_Click);
            this.txtPassword.PasswordChar = '*';
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Focus();
        }

        private void PictureBox1_Click(object sender, EventArgs e) {
            ControlButton(this.txtPassword);
        }

        private void ControlButton(TextBox loTextBox) {
            // '\0' turns masking off, so clicking the icon once shows the text and clicking again
            // hides it.
            if (loTextBox.PasswordChar != '\0')
                loTextBox.PasswordChar = '\0';
            else
                loTextBox.PasswordChar = '*';
        }

        private void btDocAceptar1_Click(object sender, EventArgs e) {
            if (string.IsNullOrWhiteSpace(this.txtPassword.Text.Trim())) {
                MessageBox.Show("No se ha introducido la contraseña", "Contraseña vacía", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Clearing DialogResult stops the dialog from being dismissed with an accepting
                // result while the password is empty.
                this.DialogResult = DialogResult.None;
            } else
                _Password = this.txtPassword.Text.Trim();
        }
    }
}
