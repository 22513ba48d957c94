/*
 * Asks for the SQL Server 'sa' password; Accept refuses blank input and otherwise stores the
 * trimmed text in _Password for the caller to read.
 */
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio
{
    public partial class frmPassword : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Stays empty until Accept succeeds with non-blank text.
        /// </summary>
        public string _Password = string.Empty;
        public frmPassword()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Replaces the designer's resource text at control creation, switching AutoSize off
            // while the text is set and back on afterwards.
            this.lblDescripcion.AutoSize = false;
            this.lblDescripcion.Text = "Para completar este proceso es necesario acceder como administrador a la" + Environment.NewLine +
                "base de datos SQL Server." + Environment.NewLine +
                "Se ha detectado un cambio en la contraseña dada por defecto por Sage 50." + Environment.NewLine +
                "Indique la contraseña del usuario 'sa'.";
            this.lblDescripcion.AutoSize = true;
            this.txtPassword.Focus();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to None keeps the dialog open so the user can type a password.
            if (string.IsNullOrWhiteSpace(this.txtPassword.Text.Trim()))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha introducido la contraseña", "Contraseña vacía", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }
            else
            {
                // Trimmed, so leading and trailing spaces are never part of the stored password.
                _Password = this.txtPassword.Text.Trim();
            }
        }
    }
}
