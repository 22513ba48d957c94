/*
 * Modal prompt for the SQL Server "sa" password needed to go on with a restore. On accept it
 * rejects blank input; otherwise it stores the text in _Password for the caller.
 */
using brinoria.functions;
using System;

namespace brinoria.formul.Forms
{
    public partial class frmRestorePass : FormDialog
    {
        public string _Password = string.Empty;

        public frmRestorePass()
        {
            InitializeComponent();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtPassword.Text.Trim()))
            {
                FUNCTIONS._MessageBox("No se ha introducido la contraseña", "Contraseña vacía", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // Leading and trailing spaces are dropped from the stored password.
            _Password = txtPassword.Text.Trim();
        }
    }
}
