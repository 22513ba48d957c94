namespace brinoria.usuario.UserControls
{
    partial class AsistenteNuevoUsuarioInicioAltaUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.panelCuentaSage = new brinoria.objetos.ewpanel();
            this.chkEstudiante = new brinoria.objetos.ewcheckbox();
            this.linkLabelAyuda = new System.Windows.Forms.LinkLabel();
            this.btnVincular = new brinoria.objetos.ewbutton();
            this.txtEmail = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewPaneCuentaSage = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelRespuesta = new brinoria.objetos.ewpanel();
            this.txtRespuesta = new brinoria.objetos.ewtextbox();
            this.lblRespuesta = new brinoria.objetos.ewlabel();
            this.panelPregunta = new brinoria.objetos.ewpanel();
            this.txtPregunta = new brinoria.objetos.ewtextbox();
            this.lblPregunta = new brinoria.objetos.ewlabel();
            this.panelPwd2 = new brinoria.objetos.ewpanel();
            this.txtPwd2 = new brinoria.objetos.ewtextbox();
            this.lblPwd2 = new brinoria.objetos.ewlabel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.lblOperativa = new brinoria.objetos.ewlabel();
            this.panelPwd = new brinoria.objetos.ewpanel();
            this.txtPwd = new brinoria.objetos.ewtextbox();
            this.lblPwd = new brinoria.objetos.ewlabel();
            this.tituloPregunta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tituloPassword = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelPassword = new brinoria.objetos.ewpanel();
            this.oPanelStrenght = new brinoria.objetos.ewpanel();
            this.ewlbl_strenght = new brinoria.objetos.ewlabel();
            this.ewIntensityMeter1 = new ewIntensityMeter();
            this.oPanelValidez = new brinoria.objetos.ewpanel();
            this.lbldias = new brinoria.objetos.ewlabel();
            this.nudNumDias = new brinoria.objetos.ewnumericupdown();
            this.lblValidez = new brinoria.objetos.ewlabel();
            this.panelCuentaSage.SuspendLayout();
            this.ewPaneCuentaSage.SuspendLayout();
            this.panelRespuesta.SuspendLayout();
            this.panelPregunta.SuspendLayout();
            this.panelPwd2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.panelPwd.SuspendLayout();
            this.tituloPregunta.SuspendLayout();
            this.tituloPassword.SuspendLayout();
            this.panelPassword.SuspendLayout();
            this.oPanelStrenght.SuspendLayout();
            this.oPanelValidez.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumDias)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(3, 6);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(439, 32);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Inicio de sesión usuario XXXXXXXXXXXX";
            // 
            // panelCuentaSage
            // 
            this.panelCuentaSage.Controls.Add(this.chkEstudiante);
            this.panelCuentaSage.Controls.Add(this.linkLabelAyuda);
            this.panelCuentaSage.Controls.Add(this.btnVincular);
            this.panelCuentaSage.Controls.Add(this.txtEmail);
            this.panelCuentaSage.Controls.Add(this.ewlabel6);
            this.panelCuentaSage.Controls.Add(this.ewPaneCuentaSage);
            this.panelCuentaSage.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelCuentaSage.Location = new System.Drawing.Point(3, 58);
            this.panelCuentaSage.Name = "panelCuentaSage";
            this.panelCuentaSage.Size = new System.Drawing.Size(714, 124);
            this.panelCuentaSage.TabIndex = 1;
            // 
            // chkEstudiante
            // 
            this.chkEstudiante._DescripcionError = "";
            this.chkEstudiante._DescripcionOpcional = null;
            this.chkEstudiante._EditMode = false;
            this.chkEstudiante._EsOpcionalConfigUser = false;
            this.chkEstudiante._GuardarEnSettings = false;
            this.chkEstudiante._OpcionConfiguracion = "";
            this.chkEstudiante._PermitirConfigUser = true;
            this.chkEstudiante._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkEstudiante._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkEstudiante._UsuarioPermiteConfigUser = false;
            this.chkEstudiante.AutoSize = true;
            this.chkEstudiante.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkEstudiante.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkEstudiante.Location = new System.Drawing.Point(178, 73);
            this.chkEstudiante.Name = "chkEstudiante";
            this.chkEstudiante.Size = new System.Drawing.Size(313, 20);
            this.chkEstudiante.TabIndex = 5;
            this.chkEstudiante.Text = "Soy un estudiante y no utilizaré una Cuenta Sage";
            this.chkEstudiante.UseVisualStyleBackColor = true;
            this.chkEstudiante.CheckedChanged += new System.EventHandler(this.chkEstudiante_CheckedChanged);
            // 
            // linkLabelAyuda
            // 
            this.linkLabelAyuda.AutoSize = true;
            this.linkLabelAyuda.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelAyuda.Location = new System.Drawing.Point(175, 98);
            this.linkLabelAyuda.Name = "linkLabelAyuda";
            this.linkLabelAyuda.Size = new System.Drawing.Size(165, 13);
            this.linkLabelAyuda.TabIndex = 4;
            this.linkLabelAyuda.TabStop = true;
            this.linkLabelAyuda.Text = "¿Tienes dudas? Mira este video";
            this.linkLabelAyuda.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelAyuda_LinkClicked);
            // 
            // btnVincular
            // 
            this.btnVincular._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnVincular._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btnVincular._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.btnVincular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnVincular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnVincular._Tooltip = "";
            this.btnVincular.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            this.btnVincular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnVincular.ForeColor = System.Drawing.Color.White;
            this.btnVincular.Location = new System.Drawing.Point(526, 38);
            this.btnVincular.Name = "btnVincular";
            this.btnVincular.Size = new System.Drawing.Size(179, 32);
            this.btnVincular.TabIndex = 3;
            this.btnVincular.Text = "&Vincular Cuenta Sage";
            this.btnVincular.UseVisualStyleBackColor = false;
            this.btnVincular.Click += new System.EventHandler(this.btnVincular_Click);
            // 
            // txtEmail
            // 
            this.txtEmail._CanChangeStyle = false;
            this.txtEmail._DescripcionError = "";
            this.txtEmail._DescripcionOpcional = null;
            this.txtEmail._EditMode = false;
            this.txtEmail._ErrorValidation = false;
            this.txtEmail._EsOpcionalConfigUser = false;
            this.txtEmail._NoMostrarTecladoTactil = false;
            this.txtEmail._PasswordChar = '\0';
            this.txtEmail._PermitirConfigUser = true;
            this.txtEmail._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtEmail._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtEmail._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtEmail._SoloNumeros = false;
            this.txtEmail._Tactil_Teclat_Numeric = false;
            this.txtEmail._Tooltip = "";
            this.txtEmail._UsuarioPermiteConfigUser = false;
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmail.Location = new System.Drawing.Point(178, 43);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(338, 24);
            this.txtEmail.TabIndex = 2;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(19, 46);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(111, 17);
            this.ewlabel6.TabIndex = 1;
            this.ewlabel6.Text = "Email del usuario:";
            // 
            // ewPaneCuentaSage
            // 
            this.ewPaneCuentaSage._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPaneCuentaSage._Panel.Name = "_Panel";
            this.ewPaneCuentaSage._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPaneCuentaSage._Panel.TabIndex = 1;
            this.ewPaneCuentaSage._Titulo = "Cuenta Sage del usuario";
            this.ewPaneCuentaSage.AllowDrop = true;
            this.ewPaneCuentaSage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPaneCuentaSage.BackColor = System.Drawing.SystemColors.Control;
            this.ewPaneCuentaSage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPaneCuentaSage.Location = new System.Drawing.Point(9, 7);
            this.ewPaneCuentaSage.Margin = new System.Windows.Forms.Padding(0);
            this.ewPaneCuentaSage.Name = "ewPaneCuentaSage";
            this.ewPaneCuentaSage.Size = new System.Drawing.Size(696, 27);
            this.ewPaneCuentaSage.TabIndex = 0;
            this.ewPaneCuentaSage.TabStop = false;
            // 
            // panelRespuesta
            // 
            this.panelRespuesta.Controls.Add(this.txtRespuesta);
            this.panelRespuesta.Controls.Add(this.lblRespuesta);
            this.panelRespuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelRespuesta.Location = new System.Drawing.Point(6, 253);
            this.panelRespuesta.Name = "panelRespuesta";
            this.panelRespuesta.Size = new System.Drawing.Size(668, 35);
            this.panelRespuesta.TabIndex = 8;
            // 
            // txtRespuesta
            // 
            this.txtRespuesta._CanChangeStyle = false;
            this.txtRespuesta._DescripcionError = "";
            this.txtRespuesta._DescripcionOpcional = null;
            this.txtRespuesta._EditMode = false;
            this.txtRespuesta._ErrorValidation = false;
            this.txtRespuesta._EsOpcionalConfigUser = false;
            this.txtRespuesta._NoMostrarTecladoTactil = false;
            this.txtRespuesta._PasswordChar = '\0';
            this.txtRespuesta._PermitirConfigUser = true;
            this.txtRespuesta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtRespuesta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtRespuesta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtRespuesta._SoloNumeros = false;
            this.txtRespuesta._Tactil_Teclat_Numeric = false;
            this.txtRespuesta._Tooltip = "";
            this.txtRespuesta._UsuarioPermiteConfigUser = false;
            this.txtRespuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRespuesta.Location = new System.Drawing.Point(177, 5);
            this.txtRespuesta.Name = "txtRespuesta";
            this.txtRespuesta.Size = new System.Drawing.Size(477, 24);
            this.txtRespuesta.TabIndex = 1;
            // 
            // lblRespuesta
            // 
            this.lblRespuesta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRespuesta.AutoSize = true;
            this.lblRespuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRespuesta.Location = new System.Drawing.Point(13, 8);
            this.lblRespuesta.Name = "lblRespuesta";
            this.lblRespuesta.Size = new System.Drawing.Size(71, 17);
            this.lblRespuesta.TabIndex = 0;
            this.lblRespuesta.Text = "Respuesta:";
            // 
            // panelPregunta
            // 
            this.panelPregunta.Controls.Add(this.txtPregunta);
            this.panelPregunta.Controls.Add(this.lblPregunta);
            this.panelPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPregunta.Location = new System.Drawing.Point(6, 219);
            this.panelPregunta.Name = "panelPregunta";
            this.panelPregunta.Size = new System.Drawing.Size(668, 35);
            this.panelPregunta.TabIndex = 7;
            // 
            // txtPregunta
            // 
            this.txtPregunta._CanChangeStyle = false;
            this.txtPregunta._DescripcionError = "";
            this.txtPregunta._DescripcionOpcional = null;
            this.txtPregunta._EditMode = false;
            this.txtPregunta._ErrorValidation = false;
            this.txtPregunta._EsOpcionalConfigUser = false;
            this.txtPregunta._NoMostrarTecladoTactil = false;
            this.txtPregunta._PasswordChar = '\0';
            this.txtPregunta._PermitirConfigUser = true;
            this.txtPregunta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPregunta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPregunta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPregunta._SoloNumeros = false;
            this.txtPregunta._Tactil_Teclat_Numeric = false;
            this.txtPregunta._Tooltip = "";
            this.txtPregunta._UsuarioPermiteConfigUser = false;
            this.txtPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPregunta.Location = new System.Drawing.Point(177, 5);
            this.txtPregunta.Name = "txtPregunta";
            this.txtPregunta.Size = new System.Drawing.Size(477, 24);
            this.txtPregunta.TabIndex = 1;
            // 
            // lblPregunta
            // 
            this.lblPregunta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPregunta.AutoSize = true;
            this.lblPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPregunta.Location = new System.Drawing.Point(13, 8);
            this.lblPregunta.Name = "lblPregunta";
            this.lblPregunta.Size = new System.Drawing.Size(63, 17);
            this.lblPregunta.TabIndex = 0;
            this.lblPregunta.Text = "Pregunta:";
            // 
            // panelPwd2
            // 
            this.panelPwd2.Controls.Add(this.txtPwd2);
            this.panelPwd2.Controls.Add(this.lblPwd2);
            this.panelPwd2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPwd2.Location = new System.Drawing.Point(6, 59);
            this.panelPwd2.Name = "panelPwd2";
            this.panelPwd2.Size = new System.Drawing.Size(668, 35);
            this.panelPwd2.TabIndex = 2;
            // 
            // txtPwd2
            // 
            this.txtPwd2._CanChangeStyle = false;
            this.txtPwd2._DescripcionError = "";
            this.txtPwd2._DescripcionOpcional = null;
            this.txtPwd2._EditMode = false;
            this.txtPwd2._ErrorValidation = false;
            this.txtPwd2._EsOpcionalConfigUser = false;
            this.txtPwd2._NoMostrarTecladoTactil = false;
            this.txtPwd2._PasswordChar = '●';
            this.txtPwd2._PermitirConfigUser = true;
            this.txtPwd2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPwd2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPwd2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPwd2._SoloNumeros = false;
            this.txtPwd2._Tactil_Teclat_Numeric = false;
            this.txtPwd2._Tooltip = "";
            this.txtPwd2._UsuarioPermiteConfigUser = false;
            this.txtPwd2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPwd2.Location = new System.Drawing.Point(177, 5);
            this.txtPwd2.Name = "txtPwd2";
            this.txtPwd2.PasswordChar = '●';
            this.txtPwd2.Size = new System.Drawing.Size(152, 24);
            this.txtPwd2.TabIndex = 1;
            // 
            // lblPwd2
            // 
            this.lblPwd2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPwd2.AutoSize = true;
            this.lblPwd2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPwd2.Location = new System.Drawing.Point(13, 8);
            this.lblPwd2.Name = "lblPwd2";
            this.lblPwd2.Size = new System.Drawing.Size(137, 17);
            this.lblPwd2.TabIndex = 0;
            this.lblPwd2.Text = "Confirmar contraseña:";
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.lblOperativa);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(6, 185);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(668, 35);
            this.ewpanel3.TabIndex = 6;
            // 
            // lblOperativa
            // 
            this.lblOperativa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOperativa.AutoSize = true;
            this.lblOperativa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOperativa.Location = new System.Drawing.Point(13, 9);
            this.lblOperativa.Name = "lblOperativa";
            this.lblOperativa.Size = new System.Drawing.Size(608, 17);
            this.lblOperativa.TabIndex = 0;
            this.lblOperativa.Text = "Define pregunta y respuesta de control para recuperar la contraseña de acceso a Sage 50 del usuario:";
            // 
            // panelPwd
            // 
            this.panelPwd.Controls.Add(this.txtPwd);
            this.panelPwd.Controls.Add(this.lblPwd);
            this.panelPwd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPwd.Location = new System.Drawing.Point(6, 27);
            this.panelPwd.Name = "panelPwd";
            this.panelPwd.Size = new System.Drawing.Size(668, 33);
            this.panelPwd.TabIndex = 1;
            // 
            // txtPwd
            // 
            this.txtPwd._CanChangeStyle = false;
            this.txtPwd._DescripcionError = "";
            this.txtPwd._DescripcionOpcional = null;
            this.txtPwd._EditMode = false;
            this.txtPwd._ErrorValidation = false;
            this.txtPwd._EsOpcionalConfigUser = false;
            this.txtPwd._NoMostrarTecladoTactil = false;
            this.txtPwd._PasswordChar = '●';
            this.txtPwd._PermitirConfigUser = true;
            this.txtPwd._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPwd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPwd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPwd._SoloNumeros = false;
            this.txtPwd._Tactil_Teclat_Numeric = false;
            this.txtPwd._Tooltip = "";
            this.txtPwd._UsuarioPermiteConfigUser = false;
            this.txtPwd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPwd.Location = new System.Drawing.Point(177, 5);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '●';
            this.txtPwd.Size = new System.Drawing.Size(152, 24);
            this.txtPwd.TabIndex = 1;
            // 
            // lblPwd
            // 
            this.lblPwd._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPwd.AutoSize = true;
            this.lblPwd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPwd.Location = new System.Drawing.Point(13, 8);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(77, 17);
            this.lblPwd.TabIndex = 0;
            this.lblPwd.Text = "Contraseña:";
            // 
            // tituloPregunta
            // 
            this.tituloPregunta._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloPregunta._Panel.Name = "_Panel";
            this.tituloPregunta._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloPregunta._Panel.TabIndex = 1;
            this.tituloPregunta._Titulo = "Recuperación de contraseña";
            this.tituloPregunta.AllowDrop = true;
            this.tituloPregunta.BackColor = System.Drawing.SystemColors.Control;
            this.tituloPregunta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloPregunta.Location = new System.Drawing.Point(6, 161);
            this.tituloPregunta.Margin = new System.Windows.Forms.Padding(0);
            this.tituloPregunta.Name = "tituloPregunta";
            this.tituloPregunta.Size = new System.Drawing.Size(699, 22);
            this.tituloPregunta.TabIndex = 5;
            this.tituloPregunta.TabStop = false;
            // 
            // tituloPassword
            // 
            this.tituloPassword._Panel.AllowDrop = true;
            this.tituloPassword._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloPassword._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloPassword._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloPassword._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.tituloPassword._Panel.Name = "_Panel";
            this.tituloPassword._Panel.Size = new System.Drawing.Size(699, 22);
            this.tituloPassword._Panel.TabIndex = 1;
            this.tituloPassword._Titulo = "Contraseña de acceso a Sage 50";
            this.tituloPassword.AllowDrop = true;
            this.tituloPassword.BackColor = System.Drawing.SystemColors.Control;
            this.tituloPassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloPassword.Location = new System.Drawing.Point(6, 3);
            this.tituloPassword.Margin = new System.Windows.Forms.Padding(0);
            this.tituloPassword.Name = "tituloPassword";
            this.tituloPassword.Size = new System.Drawing.Size(699, 22);
            this.tituloPassword.TabIndex = 0;
            this.tituloPassword.TabStop = false;
            // 
            // panelPassword
            // 
            this.panelPassword.Controls.Add(this.oPanelStrenght);
            this.panelPassword.Controls.Add(this.oPanelValidez);
            this.panelPassword.Controls.Add(this.tituloPassword);
            this.panelPassword.Controls.Add(this.panelRespuesta);
            this.panelPassword.Controls.Add(this.tituloPregunta);
            this.panelPassword.Controls.Add(this.panelPregunta);
            this.panelPassword.Controls.Add(this.panelPwd);
            this.panelPassword.Controls.Add(this.panelPwd2);
            this.panelPassword.Controls.Add(this.ewpanel3);
            this.panelPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPassword.Location = new System.Drawing.Point(3, 219);
            this.panelPassword.Name = "panelPassword";
            this.panelPassword.Size = new System.Drawing.Size(714, 292);
            this.panelPassword.TabIndex = 2;
            // 
            // oPanelStrenght
            // 
            this.oPanelStrenght.Controls.Add(this.ewlbl_strenght);
            this.oPanelStrenght.Controls.Add(this.ewIntensityMeter1);
            this.oPanelStrenght.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelStrenght.Location = new System.Drawing.Point(6, 93);
            this.oPanelStrenght.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelStrenght.Name = "oPanelStrenght";
            this.oPanelStrenght.Size = new System.Drawing.Size(668, 33);
            this.oPanelStrenght.TabIndex = 3;
            // 
            // ewlbl_strenght
            // 
            this.ewlbl_strenght._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbl_strenght.AutoSize = true;
            this.ewlbl_strenght.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlbl_strenght.Location = new System.Drawing.Point(13, 9);
            this.ewlbl_strenght.Name = "ewlbl_strenght";
            this.ewlbl_strenght.Size = new System.Drawing.Size(154, 16);
            this.ewlbl_strenght.TabIndex = 1;
            this.ewlbl_strenght.Text = "Solidez de la contraseña:";
            // 
            // ewIntensityMeter1
            // 
            this.ewIntensityMeter1._ColorBarra = System.Drawing.Color.Green;
            this.ewIntensityMeter1._Definicion = "";
            this.ewIntensityMeter1._MostrarValoracion = true;
            this.ewIntensityMeter1._Valor = 0;
            this.ewIntensityMeter1.AutoSize = true;
            this.ewIntensityMeter1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewIntensityMeter1.Location = new System.Drawing.Point(170, 0);
            this.ewIntensityMeter1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewIntensityMeter1.Name = "ewIntensityMeter1";
            this.ewIntensityMeter1.Size = new System.Drawing.Size(141, 33);
            this.ewIntensityMeter1.TabIndex = 0;
            // 
            // oPanelValidez
            // 
            this.oPanelValidez.Controls.Add(this.lbldias);
            this.oPanelValidez.Controls.Add(this.nudNumDias);
            this.oPanelValidez.Controls.Add(this.lblValidez);
            this.oPanelValidez.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelValidez.Location = new System.Drawing.Point(6, 125);
            this.oPanelValidez.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelValidez.Name = "oPanelValidez";
            this.oPanelValidez.Size = new System.Drawing.Size(668, 33);
            this.oPanelValidez.TabIndex = 4;
            // 
            // lbldias
            // 
            this.lbldias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbldias.AutoSize = true;
            this.lbldias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lbldias.Location = new System.Drawing.Point(258, 10);
            this.lbldias.Name = "lbldias";
            this.lbldias.Size = new System.Drawing.Size(33, 16);
            this.lbldias.TabIndex = 3;
            this.lbldias.Text = "Días";
            // 
            // nudNumDias
            // 
            this.nudNumDias._DescripcionError = "";
            this.nudNumDias._DescripcionOpcional = null;
            this.nudNumDias._EditMode = false;
            this.nudNumDias._ErrorValidation = false;
            this.nudNumDias._EsOpcionalConfigUser = false;
            this.nudNumDias._PermitirConfigUser = true;
            this.nudNumDias._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.nudNumDias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.nudNumDias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.nudNumDias._ReadOnly = false;
            this.nudNumDias._SelectOnEntry = false;
            this.nudNumDias._Tooltip = "";
            this.nudNumDias._UsuarioPermiteConfigUser = false;
            this.nudNumDias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.nudNumDias.Location = new System.Drawing.Point(177, 8);
            this.nudNumDias.Name = "nudNumDias";
            this.nudNumDias.Size = new System.Drawing.Size(75, 22);
            this.nudNumDias.TabIndex = 2;
            this.nudNumDias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNumDias.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // lblValidez
            // 
            this.lblValidez._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblValidez.AutoSize = true;
            this.lblValidez.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblValidez.Location = new System.Drawing.Point(13, 8);
            this.lblValidez.Name = "lblValidez";
            this.lblValidez.Size = new System.Drawing.Size(153, 16);
            this.lblValidez.TabIndex = 1;
            this.lblValidez.Text = "Validez de la contraseña:";
            // 
            // AsistenteNuevoUsuarioInicioAltaUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelCuentaSage);
            this.Controls.Add(this.panelPassword);
            this.Controls.Add(this.lblTitulo);
            this.Name = "AsistenteNuevoUsuarioInicioAltaUC";
            this.Size = new System.Drawing.Size(730, 642);
            this.panelCuentaSage.ResumeLayout(false);
            this.panelCuentaSage.PerformLayout();
            this.ewPaneCuentaSage.ResumeLayout(false);
            this.panelRespuesta.ResumeLayout(false);
            this.panelRespuesta.PerformLayout();
            this.panelPregunta.ResumeLayout(false);
            this.panelPregunta.PerformLayout();
            this.panelPwd2.ResumeLayout(false);
            this.panelPwd2.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.panelPwd.ResumeLayout(false);
            this.panelPwd.PerformLayout();
            this.tituloPregunta.ResumeLayout(false);
            this.tituloPassword.ResumeLayout(false);
            this.panelPassword.ResumeLayout(false);
            this.oPanelStrenght.ResumeLayout(false);
            this.oPanelStrenght.PerformLayout();
            this.oPanelValidez.ResumeLayout(false);
            this.oPanelValidez.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumDias)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel lblTitulo;
        private brinoria.objetos.ewpanel panelCuentaSage;
        private brinoria.objetos.ewbutton btnVincular;
        private brinoria.objetos.ewtextbox txtEmail;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPaneCuentaSage;
        private brinoria.objetos.ewpanel panelRespuesta;
        private brinoria.objetos.ewtextbox txtRespuesta;
        private brinoria.objetos.ewlabel lblRespuesta;
        private brinoria.objetos.ewpanel panelPregunta;
        private brinoria.objetos.ewtextbox txtPregunta;
        private brinoria.objetos.ewlabel lblPregunta;
        private brinoria.objetos.ewpanel panelPwd2;
        private brinoria.objetos.ewtextbox txtPwd2;
        private brinoria.objetos.ewlabel lblPwd2;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewlabel lblOperativa;
        private brinoria.objetos.ewpanel panelPwd;
        private brinoria.objetos.ewtextbox txtPwd;
        private brinoria.objetos.ewlabel lblPwd;
        private brinoria.objetos.UserControls.ewPanelTitulo tituloPregunta;
        private brinoria.objetos.UserControls.ewPanelTitulo tituloPassword;
        private brinoria.objetos.ewpanel panelPassword;
        private System.Windows.Forms.LinkLabel linkLabelAyuda;
        private brinoria.objetos.ewpanel oPanelStrenght;
        private brinoria.objetos.ewlabel ewlbl_strenght;
        private ewIntensityMeter ewIntensityMeter1;
        private brinoria.objetos.ewpanel oPanelValidez;
        private brinoria.objetos.ewlabel lbldias;
        private brinoria.objetos.ewnumericupdown nudNumDias;
        private brinoria.objetos.ewlabel lblValidez;
        private brinoria.objetos.ewcheckbox chkEstudiante;
    }
}
