namespace gardenix.offline.Visual.UserControls
{
    partial class FtpConfigUC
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

        private void InitializeComponent()
        {
            this.nudPuerto = new brinoria.objetos.ewnumericupdown();
            this.btProbarConfiguracion = new brinoria.objetos.ewbutton();
            this.txtCarpeta = new brinoria.objetos.ewtextbox();
            this.txtPassword = new brinoria.objetos.ewtextbox();
            this.txtUsuario = new brinoria.objetos.ewtextbox();
            this.txtProxi = new brinoria.objetos.ewtextbox();
            this.lblPassword = new brinoria.objetos.ewlabel();
            this.lblProxi = new brinoria.objetos.ewlabel();
            this.lblServidor = new brinoria.objetos.ewlabel();
            this.lblPuerto = new brinoria.objetos.ewlabel();
            this.lblUsuario = new brinoria.objetos.ewlabel();
            this.lblCarpeta = new brinoria.objetos.ewlabel();
            this.txtServidor = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtSelDirectorioOneDrive = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.btLiberarCuenta = new brinoria.objetos.ewbutton();
            this.btAsociarCuenta = new brinoria.objetos.ewbutton();
            this.ewradiobutton2 = new brinoria.objetos.ewradiobutton();
            this.ewradiobutton1 = new brinoria.objetos.ewradiobutton();
            this.txtCuentaOneDrive = new brinoria.objetos.ewtextbox();
            this.ewradiobuttonGroup1 = new ewradiobuttonGroupEx();
            this.chkUseSSL = new brinoria.objetos.ewcheckbox();
            this.chkValidateFTPSCert = new brinoria.objetos.ewcheckbox();
            this.chkActivo = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this.nudPuerto)).BeginInit();
            this.ewradiobuttonGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nudPuerto
            // 
            this.nudPuerto._DescripcionError = "";
            this.nudPuerto._DescripcionOpcional = null;
            this.nudPuerto._EditMode = false;
            this.nudPuerto._ErrorValidation = false;
            this.nudPuerto._EsOpcionalConfigUser = false;
            this.nudPuerto._PermitirConfigUser = true;
            this.nudPuerto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.nudPuerto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.nudPuerto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.nudPuerto._ReadOnly = false;
            this.nudPuerto._SelectOnEntry = false;
            this.nudPuerto._Tooltip = "";
            this.nudPuerto._UsuarioPermiteConfigUser = false;
            this.nudPuerto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.nudPuerto.Location = new System.Drawing.Point(231, 59);
            this.nudPuerto.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudPuerto.Name = "nudPuerto";
            this.nudPuerto.Size = new System.Drawing.Size(101, 24);
            this.nudPuerto.TabIndex = 4;
            this.nudPuerto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPuerto.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // btProbarConfiguracion
            // 
            this.btProbarConfiguracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btProbarConfiguracion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btProbarConfiguracion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btProbarConfiguracion._Tooltip = "";
            this.btProbarConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btProbarConfiguracion.Location = new System.Drawing.Point(158, 148);
            this.btProbarConfiguracion.Name = "btProbarConfiguracion";
            this.btProbarConfiguracion.Size = new System.Drawing.Size(217, 30);
            this.btProbarConfiguracion.TabIndex = 11;
            this.btProbarConfiguracion.Text = "Probar configuración FTP";
            this.btProbarConfiguracion.UseVisualStyleBackColor = true;
            this.btProbarConfiguracion.Click += new System.EventHandler(this.BtProbarConfiguracion_Click);
            // 
            // txtCarpeta
            // 
            this.txtCarpeta._CanChangeStyle = false;
            this.txtCarpeta._DescripcionError = "";
            this.txtCarpeta._DescripcionOpcional = null;
            this.txtCarpeta._EditMode = false;
            this.txtCarpeta._ErrorValidation = false;
            this.txtCarpeta._EsOpcionalConfigUser = false;
            this.txtCarpeta._NoMostrarTecladoTactil = false;
            this.txtCarpeta._PasswordChar = '\0';
            this.txtCarpeta._PermitirConfigUser = true;
            this.txtCarpeta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCarpeta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCarpeta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtCarpeta._SoloNumeros = false;
            this.txtCarpeta._Tactil_Teclat_Numeric = false;
            this.txtCarpeta._Tooltip = "";
            this.txtCarpeta._UsuarioPermiteConfigUser = false;
            this.txtCarpeta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCarpeta.Location = new System.Drawing.Point(231, 119);
            this.txtCarpeta.Name = "txtCarpeta";
            this.txtCarpeta.Size = new System.Drawing.Size(573, 24);
            this.txtCarpeta.TabIndex = 10;
            this.txtCarpeta.Validating += new System.ComponentModel.CancelEventHandler(this.txtCarpeta_Validating);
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
            this.txtPassword._PasswordChar = '●';
            this.txtPassword._PermitirConfigUser = true;
            this.txtPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPassword._SoloNumeros = false;
            this.txtPassword._Tactil_Teclat_Numeric = false;
            this.txtPassword._Tooltip = "";
            this.txtPassword._UsuarioPermiteConfigUser = false;
            this.txtPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPassword.Location = new System.Drawing.Point(579, 90);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(225, 24);
            this.txtPassword.TabIndex = 9;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUsuario
            // 
            this.txtUsuario._CanChangeStyle = false;
            this.txtUsuario._DescripcionError = "";
            this.txtUsuario._DescripcionOpcional = null;
            this.txtUsuario._EditMode = false;
            this.txtUsuario._ErrorValidation = false;
            this.txtUsuario._EsOpcionalConfigUser = false;
            this.txtUsuario._NoMostrarTecladoTactil = false;
            this.txtUsuario._PasswordChar = '\0';
            this.txtUsuario._PermitirConfigUser = true;
            this.txtUsuario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtUsuario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtUsuario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtUsuario._SoloNumeros = false;
            this.txtUsuario._Tactil_Teclat_Numeric = false;
            this.txtUsuario._Tooltip = "";
            this.txtUsuario._UsuarioPermiteConfigUser = false;
            this.txtUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsuario.Location = new System.Drawing.Point(231, 89);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(262, 24);
            this.txtUsuario.TabIndex = 7;
            // 
            // txtProxi
            // 
            this.txtProxi._CanChangeStyle = false;
            this.txtProxi._DescripcionError = "";
            this.txtProxi._DescripcionOpcional = null;
            this.txtProxi._EditMode = false;
            this.txtProxi._ErrorValidation = false;
            this.txtProxi._EsOpcionalConfigUser = false;
            this.txtProxi._NoMostrarTecladoTactil = false;
            this.txtProxi._PasswordChar = '\0';
            this.txtProxi._PermitirConfigUser = true;
            this.txtProxi._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtProxi._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtProxi._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtProxi._SoloNumeros = false;
            this.txtProxi._Tactil_Teclat_Numeric = false;
            this.txtProxi._Tooltip = "";
            this.txtProxi._UsuarioPermiteConfigUser = false;
            this.txtProxi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProxi.Location = new System.Drawing.Point(579, 59);
            this.txtProxi.Name = "txtProxi";
            this.txtProxi.Size = new System.Drawing.Size(225, 24);
            this.txtProxi.TabIndex = 6;
            // 
            // lblPassword
            // 
            this.lblPassword._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPassword.Location = new System.Drawing.Point(501, 88);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblPassword.Size = new System.Drawing.Size(77, 22);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "Contraseña:";
            // 
            // lblProxi
            // 
            this.lblProxi._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblProxi.AutoSize = true;
            this.lblProxi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProxi.Location = new System.Drawing.Point(501, 58);
            this.lblProxi.Name = "lblProxi";
            this.lblProxi.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblProxi.Size = new System.Drawing.Size(43, 22);
            this.lblProxi.TabIndex = 5;
            this.lblProxi.Text = "Proxy:";
            // 
            // lblServidor
            // 
            this.lblServidor._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblServidor.AutoSize = true;
            this.lblServidor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblServidor.Location = new System.Drawing.Point(151, 19);
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblServidor.Size = new System.Drawing.Size(60, 22);
            this.lblServidor.TabIndex = 2;
            this.lblServidor.Text = "Servidor:";
            // 
            // lblPuerto
            // 
            this.lblPuerto._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblPuerto.AutoSize = true;
            this.lblPuerto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPuerto.Location = new System.Drawing.Point(151, 51);
            this.lblPuerto.Name = "lblPuerto";
            this.lblPuerto.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblPuerto.Size = new System.Drawing.Size(49, 22);
            this.lblPuerto.TabIndex = 3;
            this.lblPuerto.Text = "Puerto:";
            // 
            // lblUsuario
            // 
            this.lblUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUsuario.Location = new System.Drawing.Point(151, 81);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblUsuario.Size = new System.Drawing.Size(56, 22);
            this.lblUsuario.TabIndex = 4;
            this.lblUsuario.Text = "Usuario:";
            // 
            // lblCarpeta
            // 
            this.lblCarpeta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblCarpeta.AutoSize = true;
            this.lblCarpeta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCarpeta.Location = new System.Drawing.Point(151, 111);
            this.lblCarpeta.Name = "lblCarpeta";
            this.lblCarpeta.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblCarpeta.Size = new System.Drawing.Size(57, 22);
            this.lblCarpeta.TabIndex = 5;
            this.lblCarpeta.Text = "Carpeta:";
            // 
            // txtServidor
            // 
            this.txtServidor._CanChangeStyle = false;
            this.txtServidor._DescripcionError = "";
            this.txtServidor._DescripcionOpcional = null;
            this.txtServidor._EditMode = false;
            this.txtServidor._ErrorValidation = false;
            this.txtServidor._EsOpcionalConfigUser = false;
            this.txtServidor._NoMostrarTecladoTactil = false;
            this.txtServidor._PasswordChar = '\0';
            this.txtServidor._PermitirConfigUser = true;
            this.txtServidor._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtServidor._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtServidor._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtServidor._SoloNumeros = false;
            this.txtServidor._Tactil_Teclat_Numeric = false;
            this.txtServidor._Tooltip = "";
            this.txtServidor._UsuarioPermiteConfigUser = false;
            this.txtServidor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtServidor.Location = new System.Drawing.Point(231, 29);
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.Size = new System.Drawing.Size(262, 24);
            this.txtServidor.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(61, 464);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewlabel1.Size = new System.Drawing.Size(51, 22);
            this.ewlabel1.TabIndex = 12;
            this.ewlabel1.Text = "Cuenta:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(61, 494);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewlabel2.Size = new System.Drawing.Size(133, 22);
            this.ewlabel2.TabIndex = 14;
            this.ewlabel2.Text = "Carpeta en OneDrive:";
            // 
            // txtSelDirectorioOneDrive
            // 
            this.txtSelDirectorioOneDrive.AutoSize = true;
            this.txtSelDirectorioOneDrive.Location = new System.Drawing.Point(204, 494);
            this.txtSelDirectorioOneDrive.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.txtSelDirectorioOneDrive.Name = "txtSelDirectorioOneDrive";
            this.txtSelDirectorioOneDrive.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.txtSelDirectorioOneDrive.Size = new System.Drawing.Size(575, 28);
            this.txtSelDirectorioOneDrive.TabIndex = 15;
            // 
            // btLiberarCuenta
            // 
            this.btLiberarCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btLiberarCuenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btLiberarCuenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btLiberarCuenta._Tooltip = "";
            this.btLiberarCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btLiberarCuenta.Location = new System.Drawing.Point(335, 527);
            this.btLiberarCuenta.Name = "btLiberarCuenta";
            this.btLiberarCuenta.Size = new System.Drawing.Size(121, 24);
            this.btLiberarCuenta.TabIndex = 17;
            this.btLiberarCuenta.Text = "Liberar cuenta";
            this.btLiberarCuenta.UseVisualStyleBackColor = true;
            // 
            // btAsociarCuenta
            // 
            this.btAsociarCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btAsociarCuenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btAsociarCuenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btAsociarCuenta._Tooltip = "";
            this.btAsociarCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAsociarCuenta.Location = new System.Drawing.Point(208, 527);
            this.btAsociarCuenta.Name = "btAsociarCuenta";
            this.btAsociarCuenta.Size = new System.Drawing.Size(121, 24);
            this.btAsociarCuenta.TabIndex = 16;
            this.btAsociarCuenta.Text = "Asociar cuenta";
            this.btAsociarCuenta.UseVisualStyleBackColor = true;
            // 
            // ewradiobutton2
            // 
            this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobutton2.AutoSize = true;
            this.ewradiobutton2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobutton2.Location = new System.Drawing.Point(13, 172);
            this.ewradiobutton2.Name = "ewradiobutton2";
            this.ewradiobutton2.Size = new System.Drawing.Size(143, 21);
            this.ewradiobutton2.TabIndex = 1;
            this.ewradiobutton2.Text = "Cuenta de OneDrive";
            this.ewradiobutton2.UseVisualStyleBackColor = true;
            // 
            // ewradiobutton1
            // 
            this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobutton1.AutoSize = true;
            this.ewradiobutton1.Checked = true;
            this.ewradiobutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobutton1.Location = new System.Drawing.Point(13, 3);
            this.ewradiobutton1.Name = "ewradiobutton1";
            this.ewradiobutton1.Size = new System.Drawing.Size(99, 21);
            this.ewradiobutton1.TabIndex = 0;
            this.ewradiobutton1.TabStop = true;
            this.ewradiobutton1.Text = "Servidor FTP";
            this.ewradiobutton1.UseVisualStyleBackColor = true;
            // 
            // txtCuentaOneDrive
            // 
            this.txtCuentaOneDrive._CanChangeStyle = false;
            this.txtCuentaOneDrive._DescripcionError = "";
            this.txtCuentaOneDrive._DescripcionOpcional = null;
            this.txtCuentaOneDrive._EditMode = false;
            this.txtCuentaOneDrive._ErrorValidation = false;
            this.txtCuentaOneDrive._EsOpcionalConfigUser = false;
            this.txtCuentaOneDrive._NoMostrarTecladoTactil = false;
            this.txtCuentaOneDrive._PasswordChar = '\0';
            this.txtCuentaOneDrive._PermitirConfigUser = true;
            this.txtCuentaOneDrive._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCuentaOneDrive._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCuentaOneDrive._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtCuentaOneDrive._SoloNumeros = false;
            this.txtCuentaOneDrive._Tactil_Teclat_Numeric = false;
            this.txtCuentaOneDrive._Tooltip = "";
            this.txtCuentaOneDrive._UsuarioPermiteConfigUser = false;
            this.txtCuentaOneDrive.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaOneDrive.Location = new System.Drawing.Point(206, 461);
            this.txtCuentaOneDrive.Name = "txtCuentaOneDrive";
            this.txtCuentaOneDrive.Size = new System.Drawing.Size(573, 24);
            this.txtCuentaOneDrive.TabIndex = 13;
            // 
            // ewradiobuttonGroup1
            // 
            this.ewradiobuttonGroup1._DescripcionError = "";
            this.ewradiobuttonGroup1._DescripcionOpcional = null;
            this.ewradiobuttonGroup1._EditMode = false;
            this.ewradiobuttonGroup1._EsOpcionalConfigUser = false;
            this.ewradiobuttonGroup1._PermitirConfigUser = true;
            this.ewradiobuttonGroup1._SelectedItemIndex = 1;
            this.ewradiobuttonGroup1._SelectedItemIndexEx = 0;
            this.ewradiobuttonGroup1._Tooltip = "";
            this.ewradiobuttonGroup1._UsuarioPermiteConfigUser = false;
            this.ewradiobuttonGroup1.Controls.Add(this.ewradiobutton1);
            this.ewradiobuttonGroup1.Controls.Add(this.ewradiobutton2);
            this.ewradiobuttonGroup1.Controls.Add(this.lblCarpeta);
            this.ewradiobuttonGroup1.Controls.Add(this.lblServidor);
            this.ewradiobuttonGroup1.Controls.Add(this.lblPuerto);
            this.ewradiobuttonGroup1.Controls.Add(this.lblUsuario);
            this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonGroup1.Location = new System.Drawing.Point(7, 8);
            this.ewradiobuttonGroup1.Name = "ewradiobuttonGroup1";
            this.ewradiobuttonGroup1.Size = new System.Drawing.Size(218, 195);
            this.ewradiobuttonGroup1.TabIndex = 0;
            // 
            // chkUseSSL
            // 
            this.chkUseSSL._DescripcionError = "";
            this.chkUseSSL._DescripcionOpcional = null;
            this.chkUseSSL._EditMode = false;
            this.chkUseSSL._EsOpcionalConfigUser = false;
            this.chkUseSSL._GuardarEnSettings = false;
            this.chkUseSSL._OpcionConfiguracion = "";
            this.chkUseSSL._PermitirConfigUser = true;
            this.chkUseSSL._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkUseSSL._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkUseSSL._UsuarioPermiteConfigUser = false;
            this.chkUseSSL.AutoSize = true;
            this.chkUseSSL.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkUseSSL.Location = new System.Drawing.Point(504, 31);
            this.chkUseSSL.Name = "chkUseSSL";
            this.chkUseSSL.Size = new System.Drawing.Size(103, 21);
            this.chkUseSSL.TabIndex = 2;
            this.chkUseSSL.Text = "Usar SSL/TLS";
            this.chkUseSSL.UseVisualStyleBackColor = true;
            this.chkUseSSL.CheckedChanged += new System.EventHandler(this.chkUseSSL_CheckedChanged);
            // 
            // chkValidateFTPSCert
            // 
            this.chkValidateFTPSCert._DescripcionError = "";
            this.chkValidateFTPSCert._DescripcionOpcional = null;
            this.chkValidateFTPSCert._EditMode = false;
            this.chkValidateFTPSCert._EsOpcionalConfigUser = false;
            this.chkValidateFTPSCert._GuardarEnSettings = false;
            this.chkValidateFTPSCert._OpcionConfiguracion = "";
            this.chkValidateFTPSCert._PermitirConfigUser = true;
            this.chkValidateFTPSCert._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkValidateFTPSCert._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkValidateFTPSCert._UsuarioPermiteConfigUser = false;
            this.chkValidateFTPSCert.AutoSize = true;
            this.chkValidateFTPSCert.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkValidateFTPSCert.Location = new System.Drawing.Point(613, 31);
            this.chkValidateFTPSCert.Name = "chkValidateFTPSCert";
            this.chkValidateFTPSCert.Size = new System.Drawing.Size(184, 21);
            this.chkValidateFTPSCert.TabIndex = 3;
            this.chkValidateFTPSCert.Text = "Validar certificado servidor";
            this.chkValidateFTPSCert.UseVisualStyleBackColor = true;
            // 
            // chkActivo
            // 
            this.chkActivo._DescripcionError = "";
            this.chkActivo._DescripcionOpcional = null;
            this.chkActivo._EditMode = false;
            this.chkActivo._EsOpcionalConfigUser = false;
            this.chkActivo._GuardarEnSettings = false;
            this.chkActivo._OpcionConfiguracion = "";
            this.chkActivo._PermitirConfigUser = true;
            this.chkActivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkActivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkActivo._UsuarioPermiteConfigUser = false;
            this.chkActivo.AutoSize = true;
            this.chkActivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkActivo.Location = new System.Drawing.Point(353, 60);
            this.chkActivo.Name = "chkActivo";
            this.chkActivo.Size = new System.Drawing.Size(86, 21);
            this.chkActivo.TabIndex = 5;
            this.chkActivo.Text = "FTP Activo";
            this.chkActivo.UseVisualStyleBackColor = true;
            // 
            // FtpConfigUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.chkActivo);
            this.Controls.Add(this.chkValidateFTPSCert);
            this.Controls.Add(this.chkUseSSL);
            this.Controls.Add(this.btProbarConfiguracion);
            this.Controls.Add(this.txtProxi);
            this.Controls.Add(this.txtServidor);
            this.Controls.Add(this.txtSelDirectorioOneDrive);
            this.Controls.Add(this.nudPuerto);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtCarpeta);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.lblProxi);
            this.Controls.Add(this.txtCuentaOneDrive);
            this.Controls.Add(this.btLiberarCuenta);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.btAsociarCuenta);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewradiobuttonGroup1);
            this.Name = "FtpConfigUC";
            this.Size = new System.Drawing.Size(891, 563);
            ((System.ComponentModel.ISupportInitialize)(this.nudPuerto)).EndInit();
            this.ewradiobuttonGroup1.ResumeLayout(false);
            this.ewradiobuttonGroup1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel lblPassword;
        private brinoria.objetos.ewlabel lblProxi;
        private brinoria.objetos.ewlabel lblServidor;
        private brinoria.objetos.ewlabel lblPuerto;
        private brinoria.objetos.ewlabel lblUsuario;
        private brinoria.objetos.ewlabel lblCarpeta;
        private brinoria.objetos.ewnumericupdown nudPuerto;
        private brinoria.objetos.ewbutton btProbarConfiguracion;
        private brinoria.objetos.ewtextbox txtCarpeta;
        private brinoria.objetos.ewtextbox txtPassword;
        private brinoria.objetos.ewtextbox txtUsuario;
        private brinoria.objetos.ewtextbox txtProxi;
        private brinoria.objetos.ewtextbox txtServidor;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtSelDirectorioOneDrive;
        private brinoria.objetos.ewbutton btLiberarCuenta;
        private brinoria.objetos.ewbutton btAsociarCuenta;
        public brinoria.objetos.ewradiobutton ewradiobutton2;
        public brinoria.objetos.ewradiobutton ewradiobutton1;
        private brinoria.objetos.ewtextbox txtCuentaOneDrive;
        private ewradiobuttonGroupEx ewradiobuttonGroup1;
        private brinoria.objetos.ewcheckbox chkUseSSL;
        private brinoria.objetos.ewcheckbox chkValidateFTPSCert;
        private brinoria.objetos.ewcheckbox chkActivo;
    }
}
