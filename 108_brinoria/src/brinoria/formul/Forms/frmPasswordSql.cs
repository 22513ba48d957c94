/*
 * A dialog that collects the current database login password and a new password typed twice. If
 * the caller holds no preset value, it also collects the SQL Server 'sa' password. It then asks
 * the supplied PasswordSql object to apply the change. The form and that object share state: the
 * form reads the stored current password and any preset sa password from it. On accept it copies
 * the four text boxes into the object before calling _ChangePassword. CheckCampos runs on each
 * text change, focus entry and focus exit of the three main boxes, and again before accepting. It
 * marks each bad field through the base form's error provider. Cancelling asks the object to
 * restore its connection before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.@global;


namespace brinoria.formul.Forms {
    public class frmPasswordSql : FormDialog {
        /// <summary>
        /// The caller owns this object. It supplies _PasswordSql and _PasswordSaOrigin for
        /// validation and layout, and it receives the typed values in AsignarValores.
        /// </summary>
        private Clases.PasswordSql _oPasswordSql;

        private System.ComponentModel.IContainer components;
        private ewtextbox txtPassword;
        private ewtextbox txtNewPassword;
        private ewtextbox txtNewPassword2;
        private ewlabel ewlabel4;
        private ewlabel ewlabel3;
        private ewlabel ewlabel2;
        private ewpanel ewPanelPasswordSa;
        private ewpanel ewPanelPassword;
        private ewtextbox txtPasswordSa;
        private ewlabel ewlabel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private ewFlowLayoutPanel flowLayoutPanel1;
        private ewlabel ewlabel5;
        private brinoria.botones.UserControls.btInfo btInfo1;
        private ewlabel ewlabel6;
        private ewbutton btPasswordSa;
        private ewbutton btPassword2;
        private ewbutton btPasswordNew;
        private ewbutton btPasswordSage50;

        /// <summary>
        /// Only keeps a reference to the object; nothing reads it until OnCreateControl runs.
        /// </summary>
        public frmPasswordSql(Clases.PasswordSql toPasswordSql) : base() {
            InitializeComponent();
            _oPasswordSql = toPasswordSql;
        }

        protected override void OnCreateControl() {
            // In the designer this returns before the base call, so none of the runtime setup
            // below happens there.
            if (this.DesignMode) return;
            base.OnCreateControl();

            btInfo1._TextoInformacion = GetInfo();

            // The 15-character limit applies only to the two new-password boxes; the current and
            // sa boxes keep their designer length.
            txtNewPassword.MaxLength = 15;
            txtNewPassword2.MaxLength = 15;
            btPasswordSage50.Image = brinoria.images.Properties.Resources.icon_eye16;
            btPasswordNew.Image = brinoria.images.Properties.Resources.icon_eye16;
            btPassword2.Image = brinoria.images.Properties.Resources.icon_eye16;
            btPasswordSa.Image = brinoria.images.Properties.Resources.icon_eye16;

            Eventos();
            // When the caller already holds an sa password, the sa panel (92 pixels tall in the
            // designer) is collapsed and hidden. The form and the flow panel each lose 90 pixels
            // so no blank band remains.
            if (!String.IsNullOrWhiteSpace(_oPasswordSql._PasswordSaOrigin)) {
                ewPanelPasswordSa.Height = 0;
                ewPanelPasswordSa.Visible = false;
                this.Size = new Size(this.Width, this.Height - 90);
                flowLayoutPanel1.Size = new Size(flowLayoutPanel1.Width, flowLayoutPanel1.Height - 90);
            }
            txtPassword.Focus();
        }

        private void Eventos() {
            // Handlers are attached only when the global _EsEjecutable flag is set. Otherwise the
            // eye buttons do nothing and fields are checked only when the user accepts.
            if (EW_GLOBAL._EsEjecutable) {
                btPasswordSage50.Click += new EventHandler(btPasswordSage50_Click);
                btPasswordNew.Click += new EventHandler(btPasswordNew_Click);
                btPassword2.Click += new EventHandler(btPassword2_Click);
                btPasswordSa.Click += new EventHandler(btPasswordSa_Click);
                txtPassword.TextChanged += new EventHandler(txtPassword_TextChanged);
                txtPassword.Enter += new EventHandler(txtPassword_Enter);
                txtPassword.Leave += new EventHandler(txtPassword_Leave);
                txtNewPassword.TextChanged += new EventHandler(txtNewPassword_TextChanged);
                txtNewPassword.Enter += new EventHandler(txtNewPassword_Enter);
                txtNewPassword.Leave += new EventHandler(txtNewPassword_Leave);
                txtNewPassword2.TextChanged += new EventHandler(txtNewPassword2_TextChanged);
                txtNewPassword2.Enter += new EventHandler(txtNewPassword2_Enter);
                txtNewPassword2.Leave += new EventHandler(txtNewPassword2_Leave);
            }
        }

        private void AsignarValores() {
            // A non-blank _PasswordSaOrigin takes precedence over the hidden sa box, so a preset
            // sa password passes through unchanged. Otherwise whatever was typed in the sa box is
            // used, even an empty string.
            _oPasswordSql._PasswordSa = String.IsNullOrWhiteSpace(_oPasswordSql._PasswordSaOrigin) 
                ? txtPasswordSa.Text: _oPasswordSql._PasswordSaOrigin;
            _oPasswordSql._PasswordSage50 = txtPassword.Text;
            _oPasswordSql._PasswordNew = txtNewPassword.Text;
            _oPasswordSql._PasswordNew2 = txtNewPassword2.Text;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e) {
            if (!CheckCampos()) {
                // Resetting DialogResult to None keeps the dialog open so the user can correct the
                // flagged fields.
                DialogResult = DialogResult.None;
                return;
            }
            // Values are copied only after validation passes, so this path never hands rejected
            // input to the shared object.
            AsignarValores();
            if (_oPasswordSql._ChangePassword()) {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // On failure the object's _MsgError is shown as a warning, and the dialog stays open
            // for another attempt.
            _MessageBox(_oPasswordSql._MsgError,
                "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            DialogResult = DialogResult.None;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            // _RestablecerConexion runs on every cancel, before Close, whether or not a change was
            // attempted.
            _oPasswordSql._RestablecerConexion();
            Close();
        }

        #region Toltips
        /// <summary>
        /// Builds the help text for the info button. Each list entry becomes one paragraph, and the
        /// &lt;b&gt; markup is handed to the info control as written.
        /// </summary>
        private brinoria.ewbase.Clases.TextoInformacion GetInfo() {
            brinoria.ewbase.Clases.TextoInformacion oInformacion = new brinoria.ewbase.Clases.TextoInformacion();

            oInformacion._TextoParrafos = new List<string>();
            oInformacion._Titulo = "Cambiar contraseña de acceso a base de datos SQL Server";

            oInformacion._TextoParrafos.Add("<b>• Contraseña usuario SQL Server 'Sage50':</b> En esta casilla habrá que indicar la contraseña " +
                "que actualmente tiene el usuario 'Sage50' para acceder a la base de datos SQL.");

            oInformacion._TextoParrafos.Add("<b>• Nueva contraseña:</b> En esta casilla se rellenará el dato por el que se cambiará la " +
                "contraseña actual del usuario 'Sage50' que permite el acceso a la base de datos. En caso de haber informado la casilla de " +
                "'Contraseña usuario SQL Server 'Sage50' deberemos introducir la nueva contraseña, no podrá quedar vacía. " +
                "El dato de la contraseña se guardará en minúsculas.");

            oInformacion._TextoParrafos.Add("<b>• Repetir contraseña:</b> En esta casilla se rellenará el dato que confirma la contraseña " +
                "indicada en ‘Nueva contraseña’. Debe ser exactamente igual a la que informamos en la casilla anterior. ");

            oInformacion._TextoParrafos.Add("<b>• Contraseña usuario SQL Server 'sa':</b> Este apartado aparecerá en el caso de que la " +
                "contraseña del usuario administrador ‘sa’ de la base de datos de SQL tenga una contraseña diferente a la del usuario " +
                "'Sage50' que accede a dicha base de datos. Se refiere siempre a la contraseña de acceso a la base de datos.");

            return oInformacion;
        }
        #endregion

        private void btPasswordSage50_Click(Object sender, EventArgs e) { 
            ControlButton(txtPassword); 
        }

        private void btPasswordNew_Click(Object sender, EventArgs e) { 
            ControlButton(txtNewPassword); 
        }

        private void btPassword2_Click(Object sender, EventArgs e) { 
            ControlButton(txtNewPassword2); 
        }

        private void btPasswordSa_Click(Object sender, EventArgs e) { 
            ControlButton(txtPasswordSa); 
        }

        private void ControlButton(ewtextbox loTextBox) {
            // A PasswordChar of '\0' shows the text in clear. The first click on a masked box
            // therefore reveals it, and the next click masks it again with '*'.
            loTextBox.PasswordChar = loTextBox.PasswordChar == 0 ? '*' : '\0';
        }

        #region Eventos user
        /// <summary>
        /// Each of the nine handlers below revalidates the whole form, not just its own box. An
        /// error on another field therefore reappears or clears as the user moves around.
        /// </summary>
        private void txtPassword_Leave(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        private void txtPassword_Enter(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        private void txtNewPassword_Leave(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        private void txtNewPassword_Enter(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        private void txtNewPassword_TextChanged(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        private void txtNewPassword2_Leave(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        private void txtNewPassword2_Enter(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        private void txtNewPassword2_TextChanged(object sender, EventArgs e) {
            if (sender == null) return;
            CheckCampos();
        }

        /// <summary>
        /// Checks the three main boxes in a fixed order and returns true only when no rule failed;
        /// for each box only the first failing rule is recorded. Example: a current password of
        /// "Abc" yields only the uppercase message and is never compared with _PasswordSql.
        /// </summary>
        private bool CheckCampos() {
            Dictionary<string, Control> dcErrors = new Dictionary<string, Control>();
            if (string.IsNullOrWhiteSpace(txtPassword.Text))
                dcErrors.Add("Debe introducir la contraseña usuario SQL Server 'Sage50'.", txtPassword);
            else if (CheckUpper(txtPassword.Text))
                dcErrors.Add("La contraseña usuario SQL Server 'Sage50' no puede contener mayúsculas.", txtPassword);
            else if (txtPassword.Text != _oPasswordSql._PasswordSql)
                dcErrors.Add("La contraseña usuario SQL Server 'Sage50' no es correcta.", txtPassword);

            // The new password must be non-blank and contain no uppercase letters; its length is
            // already capped by the MaxLength set in OnCreateControl.
            if (String.IsNullOrWhiteSpace(txtNewPassword.Text))
                dcErrors.Add("Debe introducir la nueva contraseña.", txtNewPassword);
            else if (CheckUpper(txtNewPassword.Text))
                dcErrors.Add("La contraseña debe estar en minúsculas para asegurar la compatibilidad con la base de datos.", txtNewPassword);

            // The uppercase message here ends with a space, which keeps it distinct from the
            // identical text used for the new-password box. Messages are dictionary keys, so a
            // duplicate would make Add throw. The mismatch test runs only after both boxes pass
            // the blank and uppercase checks, for example "abc" against "abd".
            if (String.IsNullOrWhiteSpace(txtNewPassword2.Text))
                dcErrors.Add("Debe confirmar la nueva contraseña.", txtNewPassword2);
            else if (CheckUpper(txtNewPassword2.Text))
                dcErrors.Add("La contraseña debe estar en minúsculas para asegurar la compatibilidad con la base de datos. ", txtNewPassword2);
            else if (!txtNewPassword.Text.Equals(txtNewPassword2.Text))
                dcErrors.Add("Las contraseñas no coinciden", txtNewPassword2);

            // All three marks are cleared first, so fields fixed since the last check lose their
            // icon before the current errors are set.
            _oErrorProvider.SetError(txtPassword, "");
            _oErrorProvider.SetError(txtNewPassword, "");
            _oErrorProvider.SetError(txtNewPassword2, "");

            foreach (var error in dcErrors) {
                _oErrorProvider.SetError(error.Value, error.Key);
                _oErrorProvider.SetIconAlignment(error.Value, ErrorIconAlignment.MiddleRight);
            }
            return dcErrors.Count.Equals(0);
        }

        /// <summary>
        /// Any character that char.IsUpper accepts counts, including accented capitals such as 'Ñ';
        /// digits and symbols pass.
        /// </summary>
        private bool CheckUpper(string tcPassword) { return tcPassword.Any(char.IsUpper); }

        #endregion

        /// <summary>
        /// Disposes the designer components first, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two password panels sit top-down in flowLayoutPanel1, with the sa panel second, so
        /// hiding it only removes space at the bottom. The accept and cancel buttons come from the
        /// base dialog; their Click handlers are hooked here, whatever the value of _EsEjecutable.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.formul.Forms.frmPasswordSql));
            this.txtNewPassword2 = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtNewPassword = new brinoria.objetos.ewtextbox();
            this.txtPassword = new brinoria.objetos.ewtextbox();
            this.ewPanelPasswordSa = new brinoria.objetos.ewpanel();
            this.btPasswordSa = new brinoria.objetos.ewbutton();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtPasswordSa = new brinoria.objetos.ewtextbox();
            this.ewPanelPassword = new brinoria.objetos.ewpanel();
            this.btPassword2 = new brinoria.objetos.ewbutton();
            this.btPasswordNew = new brinoria.objetos.ewbutton();
            this.btPasswordSage50 = new brinoria.objetos.ewbutton();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.flowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.btInfo1 = new brinoria.botones.UserControls.btInfo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelPasswordSa.SuspendLayout();
            this.ewPanelPassword.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(316, 312);
            this.btDocCancelar1.TabIndex = 10;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(98, 59);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(191, 312);
            this.btDocAceptar1.TabIndex = 9;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtNewPassword2
            // 
            this.txtNewPassword2._CanChangeStyle = false;
            this.txtNewPassword2._DescripcionError = "";
            this.txtNewPassword2._DescripcionOpcional = null;
            this.txtNewPassword2._EditMode = false;
            this.txtNewPassword2._ErrorValidation = false;
            this.txtNewPassword2._EsOpcionalConfigUser = false;
            this.txtNewPassword2._NoMostrarTecladoTactil = false;
            this.txtNewPassword2._PasswordChar = '*';
            this.txtNewPassword2._PermitirConfigUser = true;
            this.txtNewPassword2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNewPassword2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNewPassword2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNewPassword2._SoloNumeros = false;
            this.txtNewPassword2._Tactil_Teclat_Numeric = false;
            this.txtNewPassword2._Tooltip = "";
            this.txtNewPassword2._UsuarioPermiteConfigUser = false;
            this.txtNewPassword2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNewPassword2.Location = new System.Drawing.Point(270, 61);
            this.txtNewPassword2.Name = "txtNewPassword2";
            this.txtNewPassword2.PasswordChar = '*';
            this.txtNewPassword2.Size = new System.Drawing.Size(136, 22);
            this.txtNewPassword2.TabIndex = 10;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(15, 63);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(133, 22);
            this.ewlabel4.TabIndex = 52;
            this.ewlabel4.Text = "Repetir contraseña";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(15, 33);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(125, 22);
            this.ewlabel3.TabIndex = 53;
            this.ewlabel3.Text = "Nueva contraseña";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(15, 61);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(224, 22);
            this.ewlabel2.TabIndex = 50;
            this.ewlabel2.Text = "Contraseña usuario SQL Server \'sa\'";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword._CanChangeStyle = false;
            this.txtNewPassword._DescripcionError = "";
            this.txtNewPassword._DescripcionOpcional = null;
            this.txtNewPassword._EditMode = false;
            this.txtNewPassword._ErrorValidation = false;
            this.txtNewPassword._EsOpcionalConfigUser = false;
            this.txtNewPassword._NoMostrarTecladoTactil = false;
            this.txtNewPassword._PasswordChar = '*';
            this.txtNewPassword._PermitirConfigUser = true;
            this.txtNewPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNewPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNewPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNewPassword._SoloNumeros = false;
            this.txtNewPassword._Tactil_Teclat_Numeric = false;
            this.txtNewPassword._Tooltip = "";
            this.txtNewPassword._UsuarioPermiteConfigUser = false;
            this.txtNewPassword.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNewPassword.Location = new System.Drawing.Point(270, 31);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(136, 22);
            this.txtNewPassword.TabIndex = 5;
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
            this.txtPassword.Location = new System.Drawing.Point(270, 1);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(136, 22);
            this.txtPassword.TabIndex = 1;
            // 
            // ewPanelPasswordSa
            // 
            this.ewPanelPasswordSa.Controls.Add(this.btPasswordSa);
            this.ewPanelPasswordSa.Controls.Add(this.ewlabel6);
            this.ewPanelPasswordSa.Controls.Add(this.txtPasswordSa);
            this.ewPanelPasswordSa.Controls.Add(this.ewlabel2);
            this.ewPanelPasswordSa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPasswordSa.Location = new System.Drawing.Point(3, 100);
            this.ewPanelPasswordSa.Name = "ewPanelPasswordSa";
            this.ewPanelPasswordSa.Size = new System.Drawing.Size(443, 92);
            this.ewPanelPasswordSa.TabIndex = 14;
            // 
            // btPasswordSa
            // 
            this.btPasswordSa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPasswordSa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPasswordSa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPasswordSa._Tooltip = "";
            this.btPasswordSa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPasswordSa.Location = new System.Drawing.Point(410, 56);
            this.btPasswordSa.Name = "btPasswordSa";
            this.btPasswordSa.Size = new System.Drawing.Size(28, 24);
            this.btPasswordSa.TabIndex = 34;
            this.btPasswordSa.UseVisualStyleBackColor = true;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(7, 9);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(403, 47);
            this.ewlabel6.TabIndex = 68;
            this.ewlabel6.Text = "Para poder cambiar la contraseña del usuario \'Sage50\' es necesario introducir la" +
    " contraseña del usuario \'sa\':";
            // 
            // txtPasswordSa
            // 
            this.txtPasswordSa._CanChangeStyle = false;
            this.txtPasswordSa._DescripcionError = "";
            this.txtPasswordSa._DescripcionOpcional = null;
            this.txtPasswordSa._EditMode = false;
            this.txtPasswordSa._ErrorValidation = false;
            this.txtPasswordSa._EsOpcionalConfigUser = false;
            this.txtPasswordSa._NoMostrarTecladoTactil = false;
            this.txtPasswordSa._PasswordChar = '*';
            this.txtPasswordSa._PermitirConfigUser = true;
            this.txtPasswordSa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPasswordSa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPasswordSa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPasswordSa._SoloNumeros = false;
            this.txtPasswordSa._Tactil_Teclat_Numeric = false;
            this.txtPasswordSa._Tooltip = "";
            this.txtPasswordSa._UsuarioPermiteConfigUser = false;
            this.txtPasswordSa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPasswordSa.Location = new System.Drawing.Point(270, 57);
            this.txtPasswordSa.Name = "txtPasswordSa";
            this.txtPasswordSa.PasswordChar = '*';
            this.txtPasswordSa.Size = new System.Drawing.Size(136, 22);
            this.txtPasswordSa.TabIndex = 15;
            // 
            // ewPanelPassword
            // 
            this.ewPanelPassword.Controls.Add(this.btPassword2);
            this.ewPanelPassword.Controls.Add(this.btPasswordNew);
            this.ewPanelPassword.Controls.Add(this.btPasswordSage50);
            this.ewPanelPassword.Controls.Add(this.txtPassword);
            this.ewPanelPassword.Controls.Add(this.ewlabel1);
            this.ewPanelPassword.Controls.Add(this.txtNewPassword2);
            this.ewPanelPassword.Controls.Add(this.txtNewPassword);
            this.ewPanelPassword.Controls.Add(this.ewlabel4);
            this.ewPanelPassword.Controls.Add(this.ewlabel3);
            this.ewPanelPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPassword.Location = new System.Drawing.Point(3, 3);
            this.ewPanelPassword.Name = "ewPanelPassword";
            this.ewPanelPassword.Size = new System.Drawing.Size(443, 91);
            this.ewPanelPassword.TabIndex = 0;
            // 
            // btPassword2
            // 
            this.btPassword2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPassword2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPassword2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPassword2._Tooltip = "";
            this.btPassword2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPassword2.Location = new System.Drawing.Point(410, 60);
            this.btPassword2.Name = "btPassword2";
            this.btPassword2.Size = new System.Drawing.Size(28, 24);
            this.btPassword2.TabIndex = 33;
            this.btPassword2.UseVisualStyleBackColor = true;
            // 
            // btPasswordNew
            // 
            this.btPasswordNew._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPasswordNew._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPasswordNew._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPasswordNew._Tooltip = "";
            this.btPasswordNew.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPasswordNew.Location = new System.Drawing.Point(410, 30);
            this.btPasswordNew.Name = "btPasswordNew";
            this.btPasswordNew.Size = new System.Drawing.Size(28, 24);
            this.btPasswordNew.TabIndex = 32;
            this.btPasswordNew.UseVisualStyleBackColor = true;
            // 
            // btPasswordSage50
            // 
            this.btPasswordSage50._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPasswordSage50._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPasswordSage50._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPasswordSage50._Tooltip = "";
            this.btPasswordSage50.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPasswordSage50.Location = new System.Drawing.Point(410, 0);
            this.btPasswordSage50.Name = "btPasswordSage50";
            this.btPasswordSage50.Size = new System.Drawing.Size(28, 24);
            this.btPasswordSage50.TabIndex = 31;
            this.btPasswordSage50.UseVisualStyleBackColor = true;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(15, 3);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(242, 22);
            this.ewlabel1.TabIndex = 54;
            this.ewlabel1.Text = "Contraseña usuario SQL Server \'Sage50\'";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(522, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Contraseña usuario \'Sage50\' de SQL Server";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(439, 30);
            this.ewPanelTitulo1.TabIndex = 65;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.ewPanelPassword);
            this.flowLayoutPanel1.Controls.Add(this.ewPanelPasswordSa);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 103);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(449, 206);
            this.flowLayoutPanel1.TabIndex = 66;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(12, 44);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(448, 54);
            this.ewlabel5.TabIndex = 67;
            this.ewlabel5.Text = "Esta opción permite cambiar la contraseña de acceso a la base de datos. Para ello" +
    " es necesario rellenar correctamente los datos que se piden a continuación:";
            // 
            // btInfo1
            // 
            this.btInfo1._NavegadorExterno = false;
            this.btInfo1._UrlMasInformacion = null;
            this.btInfo1._UrlWeb = null;
            this.btInfo1.Location = new System.Drawing.Point(96, 78);
            this.btInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo1.Name = "btInfo1";
            this.btInfo1.Size = new System.Drawing.Size(27, 27);
            this.btInfo1.TabIndex = 71;
            // 
            // frmPasswordSql
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.ClientSize = new System.Drawing.Size(455, 370);
            this.ControlBox = false;
            this.Controls.Add(this.btInfo1);
            this.Controls.Add(this.ewlabel5);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.ewPanelTitulo1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(391, 247);
            this.Name = "frmPasswordSql";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Cambiar contraseña de acceso a base de datos SQL Server";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ewlabel5, 0);
            this.Controls.SetChildIndex(this.btInfo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelPasswordSa.ResumeLayout(false);
            this.ewPanelPasswordSa.PerformLayout();
            this.ewPanelPassword.ResumeLayout(false);
            this.ewPanelPassword.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
