namespace brinoria.usuario.UserControls {
    partial class CuentaSageMante {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ewPaneCuentaSage = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtCuentaSage = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.btnVincular = new brinoria.objetos.ewbutton();
            this.linkLabelAyuda = new System.Windows.Forms.LinkLabel();
            this.chkEstudiante = new brinoria.objetos.ewcheckbox();
            this.ewPaneCuentaSage.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPaneCuentaSage
            // 
            this.ewPaneCuentaSage.AllowDrop = true;
            this.ewPaneCuentaSage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPaneCuentaSage.BackColor = System.Drawing.SystemColors.Control;
            this.ewPaneCuentaSage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPaneCuentaSage.Location = new System.Drawing.Point(14, 12);
            this.ewPaneCuentaSage.Margin = new System.Windows.Forms.Padding(0);
            this.ewPaneCuentaSage.Name = "ewPaneCuentaSage";
            this.ewPaneCuentaSage.Size = new System.Drawing.Size(696, 27);
            this.ewPaneCuentaSage.TabIndex = 13;
            // 
            // 
            // 
            this.ewPaneCuentaSage._Panel.Location = new System.Drawing.Point(-9, 0);
            this.ewPaneCuentaSage._Panel.Name = "_Panel";
            this.ewPaneCuentaSage._Panel.Size = new System.Drawing.Size(209, 43);
            this.ewPaneCuentaSage._Panel.TabIndex = 1;
            this.ewPaneCuentaSage._Titulo = "Datos Cuenta Sage";
            // 
            // txtCuentaSage
            // 
            this.txtCuentaSage._CanChangeStyle = false;
            // 
            // 
            // 
            this.txtCuentaSage._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCuentaSage._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCuentaSage._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtCuentaSage.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaSage._PasswordChar = '\0';
            this.txtCuentaSage.Location = new System.Drawing.Point(183, 52);
            this.txtCuentaSage.Name = "txtCuentaSage";
            this.txtCuentaSage.ReadOnly = true;
            this.txtCuentaSage.Size = new System.Drawing.Size(338, 24);
            this.txtCuentaSage.TabIndex = 15;
            this.txtCuentaSage._Tooltip = "";
            this.txtCuentaSage._UsuarioPermiteConfigUser = false;
            this.txtCuentaSage._SoloNumeros = false;
            this.txtCuentaSage._NoMostrarTecladoTactil = false;
        this.txtCuentaSage._Tactil_Teclat_Numeric = false;
        this.txtCuentaSage._DescripcionOpcional = null;
        this.txtCuentaSage._PermitirConfigUser = true;
            this.txtCuentaSage._EditMode = false;
            this.txtCuentaSage._EsOpcionalConfigUser = false;
            this.txtCuentaSage._ErrorValidation = false;
        this.txtCuentaSage._DescripcionError = "";
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(19, 55);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(111, 17);
            this.ewlabel6.TabIndex = 14;
            this.ewlabel6.Text = "Email del usuario:";
            // 
            // btnVincular
            // 
            this.btnVincular._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnVincular._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.btnVincular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnVincular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnVincular._Tooltip = "";
            this.btnVincular.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            this.btnVincular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnVincular.ForeColor = System.Drawing.Color.White;
            this.btnVincular.Location = new System.Drawing.Point(531, 47);
            this.btnVincular.Name = "btnVincular";
            this.btnVincular.Size = new System.Drawing.Size(179, 32);
            this.btnVincular.TabIndex = 16;
            this.btnVincular.Text = "&Vincular Cuenta Sage";
            this.btnVincular.UseVisualStyleBackColor = false;
            // 
            // linkLabelAyuda
            // 
            this.linkLabelAyuda.AutoSize = true;
            this.linkLabelAyuda.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelAyuda.Location = new System.Drawing.Point(182, 106);
            this.linkLabelAyuda.Name = "linkLabelAyuda";
            this.linkLabelAyuda.Size = new System.Drawing.Size(166, 13);
            this.linkLabelAyuda.TabIndex = 35;
            this.linkLabelAyuda.TabStop = true;
            this.linkLabelAyuda.Text = "¿Tienes dudas? Mira este video";
            this.linkLabelAyuda.Visible = false;
            this.linkLabelAyuda.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAyuda_LinkClicked);
            // 
            // chkEstudiante
            // 
            this.chkEstudiante._DescripcionOpcional = null;
            this.chkEstudiante._EditMode = false;
            this.chkEstudiante._EsOpcionalConfigUser = false;
            this.chkEstudiante._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkEstudiante._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkEstudiante.AutoSize = true;
            this.chkEstudiante.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkEstudiante.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkEstudiante.Location = new System.Drawing.Point(183, 82);
            this.chkEstudiante.Name = "chkEstudiante";
            this.chkEstudiante.Size = new System.Drawing.Size(314, 20);
            this.chkEstudiante.TabIndex = 36;
            this.chkEstudiante.Text = "Soy un estudiante y no utilizaré una Cuenta Sage";
            this.chkEstudiante.UseVisualStyleBackColor = true;
            this.chkEstudiante.CheckedChanged += new System.EventHandler(this.chkEstudiante_CheckedChanged);
            this.chkEstudiante._DescripcionError = "";
            this.chkEstudiante._OpcionConfiguracion = "";
            this.chkEstudiante._GuardarEnSettings = false;
            this.chkEstudiante._PermitirConfigUser = true;
            this.chkEstudiante._UsuarioPermiteConfigUser = false;
            // 
            // CuentaSageMante
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chkEstudiante);
            this.Controls.Add(this.linkLabelAyuda);
            this.Controls.Add(this.btnVincular);
            this.Controls.Add(this.txtCuentaSage);
            this.Controls.Add(this.ewlabel6);
            this.Controls.Add(this.ewPaneCuentaSage);
            this.Name = "CuentaSageMante";
            this.Size = new System.Drawing.Size(735, 133);
            this.ewPaneCuentaSage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPaneCuentaSage;
        private brinoria.objetos.ewtextbox txtCuentaSage;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewbutton btnVincular;
        private System.Windows.Forms.LinkLabel linkLabelAyuda;
        private brinoria.objetos.ewcheckbox chkEstudiante;
    }
}
