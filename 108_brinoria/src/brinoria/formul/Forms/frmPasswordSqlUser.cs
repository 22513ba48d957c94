/*
 * Modal dialog that asks for the SQL Server 'sa' password and checks it by connecting before
 * accepting. On accept it trims the input, rejects blanks, and tries an 'sa' login against the
 * server taken from the current connection string. Only on success is _Password filled and the
 * dialog allowed to close. Otherwise DialogResult is reset to None to keep the dialog open, the
 * box is cleared and focus is returned. OnCreateControl resets the label texts and layout at run
 * time, and focus is pushed to the password box both there and on Shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

using brinoria.objetos;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.formul.Forms
{
    public partial class frmPasswordSqlUser : FormDialog
    {
        /// <summary>
        /// Holds the verified password after a successful accept; it stays empty when cancelled or
        /// never verified.
        /// </summary>
        public string _Password = string.Empty;
        public frmPasswordSqlUser()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            // Skips run-time layout and event wiring while the designer hosts the form.
            if (DesignMode)
            {
                return;
            }
            base.OnCreateControl();
            this.btPasswordSage50.Image = global::brinoria.images.Properties.Resources.icon_eye16;
            // AutoSize is turned off so the fixed sizes set below apply instead of the label
            // sizing to its text.
            this.lblDescripcion.AutoSize = false;
            this.lblDescripcion.Text = "Por motivos de seguridad es necesario cambiar la contraseña del usuario SQL Server 'Sage 50'. ";
            this.lblDescripcion.Size = new System.Drawing.Size(447, 47);
            this.lblDescripcion.Location = new System.Drawing.Point(4, 5);
            this.ewlabel1.AutoSize = false;
            this.ewlabel1.Text = "Para poder realizar este cambio es obligatorio indicar la contraseña del usuario SQL Server 'sa'. ";
            this.ewlabel1.Size = new System.Drawing.Size(447, 37);
            this.ewlabel1.Location = new System.Drawing.Point(4, 44);
            this.ewlabel2.AutoSize = false;
            this.ewlabel2.Text = "Contraseña usuario SQL Server 'sa'";
            this.ewlabel2.Size = new System.Drawing.Size(227, 20);
            this.ewlabel2.Location = new System.Drawing.Point(4, 92);
            this.EstablecerFocoPassword();
            this.Eventos();

            return;
        }


        protected void EstablecerFocoPassword()
        {
            // BeginInvoke defers focusing until queued messages run, when the box can accept
            // focus; the checks skip it if the box is hidden or disabled.
            this.BeginInvoke(new Action(() =>
            {
                if (this.txtPassword.CanFocus && this.txtPassword.Visible && this.txtPassword.Enabled)
                {
                    this.txtPassword.Focus();
                    this.txtPassword.Select();
                }
                return;
            }));
            return;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.EstablecerFocoPassword();
            return;
        }

        private void Eventos()
        {
            // The show/hide handler is attached only when this flag is set; otherwise the eye
            // button does nothing.
            if (EW_GLOBAL._EsEjecutable)
            {
                btPasswordSage50.Click += new System.EventHandler(btPasswordSage50_Click);
            }
            return;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty.
            if (string.IsNullOrWhiteSpace(this.txtPassword.Text.Trim()))
            {
                FUNCTIONS._MessageBox("No se ha introducido la contraseña", "Contraseña vacía", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting None cancels any pending close, so the user stays in the dialog.
                this.DialogResult = DialogResult.None;
                this.EstablecerFocoPassword();
                return;
            }
            // The trimmed text must log in as 'sa' before it is stored.
            if (this.ConectarUsuarioSA("sa", this.txtPassword.Text.Trim()))
            {
                _Password = this.txtPassword.Text.Trim();
            }
            else
            {
                FUNCTIONS._MessageBox("Contraseña del usuario sa incorrecta", "Contraseña SQL Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                this.txtPassword.Text = "";
                this.EstablecerFocoPassword();
            }
            return;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            _Password = "";
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private bool ConectarUsuarioSA(string tcUsuario = "sa", string tcPass = "")
        {
            // The server comes from the application's current connection string; its stored
            // password is only a fallback for a blank tcPass, which the accept handler never
            // sends.
            SqlConnectionStringBuilder loCadenaConexion = new SqlConnectionStringBuilder(DB.Conexion);

            string lcServer = loCadenaConexion.DataSource;
            string lcPass = loCadenaConexion.Password;

            string lcDataBase = DB.DbComunes;
            string lcUsuario = tcUsuario;
            string lcPassword = lcPass;

            if (!string.IsNullOrWhiteSpace(tcPass))
            {
                lcPassword = tcPass;
            }
            // The boolean result alone decides the outcome: true fills _Password, false clears the
            // box.
            bool llEjecucion = DB.SQLConnect(lcServer, lcUsuario, lcPassword, lcDataBase, "master", 0, "sqlserver", "", 1800, false);
            return llEjecucion;
        }

        private void btPasswordSage50_Click(object sender, EventArgs e)
        {
            this.ControlButton(this.txtPassword);
        }

        private void ControlButton(ewtextbox loTextBox)
        {
            // '\0' means no masking, so each click toggles between '*' and plain text.
            if (loTextBox.PasswordChar == '\0') { 
                loTextBox.PasswordChar = '*'; 
            } else {
                loTextBox.PasswordChar = '\0';
            }
            return;
        }
        // Funciones públicas
        public void ForzarFocoPassword()
        {
            this.EstablecerFocoPassword();
            return;
        }

    }
}
