/*
 * Password prompt: on accept it rejects blank input with a warning and otherwise stores the
 * trimmed text in _Password, which the caller reads after the dialog returns.
 */
using Instalador.Forms;
using System;
using System.Windows.Forms;

namespace Instalador.DTS.Forms
{
    public partial class frmRestorePass : FormDialog
    {
        public string _Password = string.Empty;

        public frmRestorePass()
        {
            InitializeComponent();
            ewPanelTitulo1.BackColor = System.Drawing.Color.White;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Focus is given here rather than in the constructor because the control must exist
            // before it can take focus.
            this.txtPassword.Focus();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtPassword.Text.Trim()))
            {
                MessageBox.Show("No se ha introducido la contraseña",
                    "Contraseña vacía", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Resetting DialogResult to None keeps a modal form open, so the user can type a
                // password and accept again.
                DialogResult = DialogResult.None;
                return;
            }
            _Password = this.txtPassword.Text.Trim();
        }
    }
}
