using brinoria.interficies;
using brinoria.txtbox.UserControls;

namespace brinoria.objetos.UserControls
{
    partial class EmailConfig
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelEmail = new ewPanelTitulo();
            this.ewpanel1 = new ewpanel();
            this.lblTipo = new ewlabel();
            this.cmbTipo = new ewcombobox();
            this._oPanelEmail = new ewpanel();
            this.txtEmail = new ewtextbox();
            this._oPanelNombre = new ewpanel();
            this.txNombreSender = new ewtextbox();
            this._oPanelFirma = new ewpanel();
            this.txtSelFirma = new brinoria.txtbox.UserControls.txtSelFichero();
            this.btVerFirma = new ewbutton();
            this.PanelServidorSMTP = new ewPanelTitulo();
            this._oPanelSmtp = new ewpanel();
            this.chkSmtpSSL = new ewcheckbox();
            this.nudSmtpPuerto = new ewnumericupdown();
            this.txtSmtpServer = new ewtextbox();
            this._oFlowAutentificacion = new ewFlowLayoutPanel();
            this.chkAutentificacion = new ewcheckbox();
            this.ewpanelLogin = new ewpanel();
            this._oPanelUsuario = new ewpanel();
            this.txtSmtpUsuario = new ewtextbox();
            this._oPanelPassword = new ewpanel();
            this.btProbarConfiguracion = new ewbutton();
            this.txtSmtpPassword = new ewtextbox();
            this.tabEmail = new ewtabcontrol();
            this.tabDatos = new System.Windows.Forms.TabPage();
            this.tabSMTP = new System.Windows.Forms.TabPage();
            this.tabMicrosoft = new System.Windows.Forms.TabPage();
            this.panelTituloMicrosoft = new ewPanelTitulo();
            this.lblExpiracionFecha = new ewlabel();
            this.btnDesconectarMicrosoft = new ewbutton();
            this.lblExpiracion = new ewlabel();
            this.btnConectarMicrosoft = new ewbutton();
            this.tabGoogle = new System.Windows.Forms.TabPage();
            this.lblExpiracionFechaGoogle = new ewlabel();
            this.btnDesconectarGoogle = new ewbutton();
            this.lblExpiracionGoogle = new ewlabel();
            this.btnConectarGoogle = new ewbutton();
            this.lblGoogle = new ewlabel();
            ewlabel ewlabelEmail = new ewlabel();
            ewlabel ewlabelNombre = new ewlabel();
            ewlabel ewlabelFirma = new ewlabel();
            ewlabel ewlabelPuerto = new ewlabel();
            ewlabel ewlabelServidor = new ewlabel();
            ewlabel ewlabelUsuario = new ewlabel();
            ewlabel ewlabelPassword = new ewlabel();
            this.PanelEmail._Panel.SuspendLayout();
            this.PanelEmail.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this._oPanelEmail.SuspendLayout();
            this._oPanelNombre.SuspendLayout();
            this._oPanelFirma.SuspendLayout();
            this.PanelServidorSMTP._Panel.SuspendLayout();
            this.PanelServidorSMTP.SuspendLayout();
            this._oPanelSmtp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSmtpPuerto)).BeginInit();
            this._oFlowAutentificacion.SuspendLayout();
            this.ewpanelLogin.SuspendLayout();
            this._oPanelUsuario.SuspendLayout();
            this._oPanelPassword.SuspendLayout();
            this.tabEmail.SuspendLayout();
            this.tabDatos.SuspendLayout();
            this.tabSMTP.SuspendLayout();
            this.tabMicrosoft.SuspendLayout();
            this.panelTituloMicrosoft.SuspendLayout();
            this.tabGoogle.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelEmail
            // 
            ewlabelEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelEmail.AutoSize = true;
            ewlabelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelEmail.Location = new System.Drawing.Point(3, 6);
            ewlabelEmail.Name = "ewlabelEmail";
            ewlabelEmail.Size = new System.Drawing.Size(42, 17);
            ewlabelEmail.TabIndex = 0;
            ewlabelEmail.Text = "Email:";
            // 
            // ewlabelNombre
            // 
            ewlabelNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelNombre.AutoSize = true;
            ewlabelNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelNombre.Location = new System.Drawing.Point(3, 6);
            ewlabelNombre.Name = "ewlabelNombre";
            ewlabelNombre.Size = new System.Drawing.Size(121, 17);
            ewlabelNombre.TabIndex = 0;
            ewlabelNombre.Text = "Nombre a mostrar:";
            // 
            // ewlabelFirma
            // 
            ewlabelFirma._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelFirma.AutoSize = true;
            ewlabelFirma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelFirma.Location = new System.Drawing.Point(3, 8);
            ewlabelFirma.Name = "ewlabelFirma";
            ewlabelFirma.Size = new System.Drawing.Size(107, 17);
            ewlabelFirma.TabIndex = 0;
            ewlabelFirma.Text = "Archivo de firma:";
            // 
            // ewlabelPuerto
            // 
            ewlabelPuerto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelPuerto.AutoSize = true;
            ewlabelPuerto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelPuerto.Location = new System.Drawing.Point(3, 38);
            ewlabelPuerto.Name = "ewlabelPuerto";
            ewlabelPuerto.Size = new System.Drawing.Size(49, 17);
            ewlabelPuerto.TabIndex = 2;
            ewlabelPuerto.Text = "Puerto:";
            // 
            // ewlabelServidor
            // 
            ewlabelServidor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelServidor.AutoSize = true;
            ewlabelServidor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelServidor.Location = new System.Drawing.Point(3, 5);
            ewlabelServidor.Name = "ewlabelServidor";
            ewlabelServidor.Size = new System.Drawing.Size(97, 17);
            ewlabelServidor.TabIndex = 0;
            ewlabelServidor.Text = "Servidor SMTP:";
            // 
            // ewlabelUsuario
            // 
            ewlabelUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelUsuario.AutoSize = true;
            ewlabelUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelUsuario.Location = new System.Drawing.Point(1, 4);
            ewlabelUsuario.Name = "ewlabelUsuario";
            ewlabelUsuario.Size = new System.Drawing.Size(56, 17);
            ewlabelUsuario.TabIndex = 0;
            ewlabelUsuario.Text = "Usuario:";
            // 
            // ewlabelPassword
            // 
            ewlabelPassword._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelPassword.AutoSize = true;
            ewlabelPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelPassword.Location = new System.Drawing.Point(1, 8);
            ewlabelPassword.Name = "ewlabelPassword";
            ewlabelPassword.Size = new System.Drawing.Size(77, 17);
            ewlabelPassword.TabIndex = 0;
            ewlabelPassword.Text = "Contraseña:";
            // 
            // PanelEmail
            // 
            this.PanelEmail._Panel.AllowDrop = true;
            this.PanelEmail._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelEmail._Panel.Controls.Add(this.ewpanel1);
            this.PanelEmail._Panel.Controls.Add(this._oPanelEmail);
            this.PanelEmail._Panel.Controls.Add(this._oPanelNombre);
            this.PanelEmail._Panel.Controls.Add(this._oPanelFirma);
            this.PanelEmail._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEmail._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.PanelEmail._Panel.Location = new System.Drawing.Point(0, 0);
            this.PanelEmail._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.PanelEmail._Panel.Name = "_Panel";
            this.PanelEmail._Panel.Size = new System.Drawing.Size(547, 283);
            this.PanelEmail._Panel.TabIndex = 1;
            this.PanelEmail._Titulo = "Configuración Email";
            this.PanelEmail.AllowDrop = true;
            this.PanelEmail.BackColor = System.Drawing.SystemColors.Control;
            this.PanelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelEmail.Location = new System.Drawing.Point(3, 3);
            this.PanelEmail.Margin = new System.Windows.Forms.Padding(0);
            this.PanelEmail.Name = "PanelEmail";
            this.PanelEmail.Size = new System.Drawing.Size(547, 283);
            this.PanelEmail.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanel1.Controls.Add(this.lblTipo);
            this.ewpanel1.Controls.Add(this.cmbTipo);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 167);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(538, 53);
            this.ewpanel1.TabIndex = 5;
            // 
            // lblTipo
            // 
            this.lblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipo.AutoSize = true;
            this.lblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipo.Location = new System.Drawing.Point(3, 19);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(112, 17);
            this.lblTipo.TabIndex = 4;
            this.lblTipo.Text = "Tipo de conexión:";
            // 
            // cmbTipo
            // 
            this.cmbTipo._DescripcionError = "";
            this.cmbTipo._DescripcionOpcional = null;
            this.cmbTipo._EditMode = false;
            this.cmbTipo._ErrorValidation = false;
            this.cmbTipo._EsOpcionalConfigUser = false;
            this.cmbTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipo._PermitirConfigUser = true;
            this.cmbTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipo._UsuarioPermiteConfigUser = false;
            this.cmbTipo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTipo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipo.FormattingEnabled = true;
            this.cmbTipo.Location = new System.Drawing.Point(131, 13);
            this.cmbTipo.Name = "cmbTipo";
            this.cmbTipo.Size = new System.Drawing.Size(223, 24);
            this.cmbTipo.TabIndex = 3;
            this.cmbTipo.SelectedIndexChanged += new System.EventHandler(this.cmbTipo_SelectedIndexChanged);
            // 
            // _oPanelEmail
            // 
            this._oPanelEmail.AutoSize = true;
            this._oPanelEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelEmail.Controls.Add(ewlabelEmail);
            this._oPanelEmail.Controls.Add(this.txtEmail);
            this._oPanelEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelEmail.Location = new System.Drawing.Point(3, 32);
            this._oPanelEmail.Name = "_oPanelEmail";
            this._oPanelEmail.Padding = new System.Windows.Forms.Padding(0, 0, 18, 0);
            this._oPanelEmail.Size = new System.Drawing.Size(542, 30);
            this._oPanelEmail.TabIndex = 0;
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
            this.txtEmail._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtEmail._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtEmail._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtEmail._SoloNumeros = false;
            this.txtEmail._Tactil_Teclat_Numeric = false;
            this.txtEmail._Tooltip = "";
            this.txtEmail._UsuarioPermiteConfigUser = false;
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmail.Location = new System.Drawing.Point(131, 3);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(390, 24);
            this.txtEmail.TabIndex = 1;
            // 
            // _oPanelNombre
            // 
            this._oPanelNombre.AutoSize = true;
            this._oPanelNombre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelNombre.Controls.Add(ewlabelNombre);
            this._oPanelNombre.Controls.Add(this.txNombreSender);
            this._oPanelNombre.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelNombre.Location = new System.Drawing.Point(3, 67);
            this._oPanelNombre.Name = "_oPanelNombre";
            this._oPanelNombre.Padding = new System.Windows.Forms.Padding(0, 0, 18, 0);
            this._oPanelNombre.Size = new System.Drawing.Size(542, 30);
            this._oPanelNombre.TabIndex = 1;
            // 
            // txNombreSender
            // 
            this.txNombreSender._CanChangeStyle = false;
            this.txNombreSender._DescripcionError = "";
            this.txNombreSender._DescripcionOpcional = null;
            this.txNombreSender._EditMode = false;
            this.txNombreSender._ErrorValidation = false;
            this.txNombreSender._EsOpcionalConfigUser = false;
            this.txNombreSender._NoMostrarTecladoTactil = false;
            this.txNombreSender._PasswordChar = '\0';
            this.txNombreSender._PermitirConfigUser = true;
            this.txNombreSender._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txNombreSender._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txNombreSender._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txNombreSender._SoloNumeros = false;
            this.txNombreSender._Tactil_Teclat_Numeric = false;
            this.txNombreSender._Tooltip = "";
            this.txNombreSender._UsuarioPermiteConfigUser = false;
            this.txNombreSender.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txNombreSender.Location = new System.Drawing.Point(131, 3);
            this.txNombreSender.Name = "txNombreSender";
            this.txNombreSender.Size = new System.Drawing.Size(390, 24);
            this.txNombreSender.TabIndex = 1;
            // 
            // _oPanelFirma
            // 
            this._oPanelFirma.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelFirma.Controls.Add(ewlabelFirma);
            this._oPanelFirma.Controls.Add(this.txtSelFirma);
            this._oPanelFirma.Controls.Add(this.btVerFirma);
            this._oPanelFirma.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelFirma.Location = new System.Drawing.Point(3, 101);
            this._oPanelFirma.Name = "_oPanelFirma";
            this._oPanelFirma.Size = new System.Drawing.Size(530, 58);
            this._oPanelFirma.TabIndex = 2;
            // 
            // txtSelFirma
            // 
            this.txtSelFirma._EsconderBotonBorrar = false;
            this.txtSelFirma._FromDialog = false;
            this.txtSelFirma._PathDestino = null;
            this.txtSelFirma._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.todos;
            this.txtSelFirma._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelFirma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelFirma.Location = new System.Drawing.Point(128, 3);
            this.txtSelFirma.Name = "txtSelFirma";
            this.txtSelFirma.Size = new System.Drawing.Size(372, 26);
            this.txtSelFirma.TabIndex = 1;
            // 
            // btVerFirma
            // 
            this.btVerFirma._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerFirma._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerFirma._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerFirma._Tooltip = "";
            this.btVerFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btVerFirma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerFirma.Location = new System.Drawing.Point(503, 3);
            this.btVerFirma.Name = "btVerFirma";
            this.btVerFirma.Size = new System.Drawing.Size(24, 32);
            this.btVerFirma.TabIndex = 2;
            this.btVerFirma.TabStop = false;
            this.btVerFirma.UseVisualStyleBackColor = true;
            this.btVerFirma.Click += new System.EventHandler(this.btVerFirma_Click);
            // 
            // PanelServidorSMTP
            // 
            this.PanelServidorSMTP._Panel.AllowDrop = true;
            this.PanelServidorSMTP._Panel.Controls.Add(this._oPanelSmtp);
            this.PanelServidorSMTP._Panel.Controls.Add(this._oFlowAutentificacion);
            this.PanelServidorSMTP._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelServidorSMTP._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.PanelServidorSMTP._Panel.Location = new System.Drawing.Point(0, 0);
            this.PanelServidorSMTP._Panel.Name = "_Panel";
            this.PanelServidorSMTP._Panel.Size = new System.Drawing.Size(557, 292);
            this.PanelServidorSMTP._Panel.TabIndex = 1;
            this.PanelServidorSMTP._Titulo = "Configuración servidor SMTP";
            this.PanelServidorSMTP.AllowDrop = true;
            this.PanelServidorSMTP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelServidorSMTP.BackColor = System.Drawing.SystemColors.Control;
            this.PanelServidorSMTP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelServidorSMTP.Location = new System.Drawing.Point(0, 0);
            this.PanelServidorSMTP.Margin = new System.Windows.Forms.Padding(0);
            this.PanelServidorSMTP.Name = "PanelServidorSMTP";
            this.PanelServidorSMTP.Size = new System.Drawing.Size(557, 292);
            this.PanelServidorSMTP.TabIndex = 1;
            // 
            // _oPanelSmtp
            // 
            this._oPanelSmtp.AutoSize = true;
            this._oPanelSmtp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelSmtp.Controls.Add(ewlabelPuerto);
            this._oPanelSmtp.Controls.Add(this.chkSmtpSSL);
            this._oPanelSmtp.Controls.Add(this.nudSmtpPuerto);
            this._oPanelSmtp.Controls.Add(this.txtSmtpServer);
            this._oPanelSmtp.Controls.Add(ewlabelServidor);
            this._oPanelSmtp.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelSmtp.Location = new System.Drawing.Point(0, 37);
            this._oPanelSmtp.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelSmtp.Name = "_oPanelSmtp";
            this._oPanelSmtp.Padding = new System.Windows.Forms.Padding(0, 0, 16, 0);
            this._oPanelSmtp.Size = new System.Drawing.Size(544, 95);
            this._oPanelSmtp.TabIndex = 0;
            // 
            // chkSmtpSSL
            // 
            this.chkSmtpSSL._DescripcionError = "";
            this.chkSmtpSSL._DescripcionOpcional = null;
            this.chkSmtpSSL._EditMode = false;
            this.chkSmtpSSL._EsOpcionalConfigUser = false;
            this.chkSmtpSSL._GuardarEnSettings = false;
            this.chkSmtpSSL._OpcionConfiguracion = "";
            this.chkSmtpSSL._PermitirConfigUser = true;
            this.chkSmtpSSL._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkSmtpSSL._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkSmtpSSL._UsuarioPermiteConfigUser = false;
            this.chkSmtpSSL.AutoSize = true;
            this.chkSmtpSSL.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkSmtpSSL.Location = new System.Drawing.Point(3, 71);
            this.chkSmtpSSL.Name = "chkSmtpSSL";
            this.chkSmtpSSL.Size = new System.Drawing.Size(156, 21);
            this.chkSmtpSSL.TabIndex = 4;
            this.chkSmtpSSL.Text = "Usar cifrado SSL / TLS";
            this.chkSmtpSSL.UseVisualStyleBackColor = true;
            // 
            // nudSmtpPuerto
            // 
            this.nudSmtpPuerto._DescripcionError = "";
            this.nudSmtpPuerto._DescripcionOpcional = null;
            this.nudSmtpPuerto._EditMode = false;
            this.nudSmtpPuerto._ErrorValidation = false;
            this.nudSmtpPuerto._EsOpcionalConfigUser = false;
            this.nudSmtpPuerto._PermitirConfigUser = true;
            this.nudSmtpPuerto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.nudSmtpPuerto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.nudSmtpPuerto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.nudSmtpPuerto._ReadOnly = false;
            this.nudSmtpPuerto._SelectOnEntry = false;
            this.nudSmtpPuerto._Tooltip = "";
            this.nudSmtpPuerto._UsuarioPermiteConfigUser = false;
            this.nudSmtpPuerto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.nudSmtpPuerto.Location = new System.Drawing.Point(135, 36);
            this.nudSmtpPuerto.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudSmtpPuerto.Name = "nudSmtpPuerto";
            this.nudSmtpPuerto.Size = new System.Drawing.Size(74, 24);
            this.nudSmtpPuerto.TabIndex = 3;
            this.nudSmtpPuerto.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtSmtpServer
            // 
            this.txtSmtpServer._CanChangeStyle = false;
            this.txtSmtpServer._DescripcionError = "";
            this.txtSmtpServer._DescripcionOpcional = null;
            this.txtSmtpServer._EditMode = false;
            this.txtSmtpServer._ErrorValidation = false;
            this.txtSmtpServer._EsOpcionalConfigUser = false;
            this.txtSmtpServer._NoMostrarTecladoTactil = false;
            this.txtSmtpServer._PasswordChar = '\0';
            this.txtSmtpServer._PermitirConfigUser = true;
            this.txtSmtpServer._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSmtpServer._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSmtpServer._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtSmtpServer._SoloNumeros = false;
            this.txtSmtpServer._Tactil_Teclat_Numeric = false;
            this.txtSmtpServer._Tooltip = "";
            this.txtSmtpServer._UsuarioPermiteConfigUser = false;
            this.txtSmtpServer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSmtpServer.Location = new System.Drawing.Point(135, 2);
            this.txtSmtpServer.Name = "txtSmtpServer";
            this.txtSmtpServer.Size = new System.Drawing.Size(390, 24);
            this.txtSmtpServer.TabIndex = 1;
            // 
            // _oFlowAutentificacion
            // 
            this._oFlowAutentificacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowAutentificacion.Controls.Add(this.chkAutentificacion);
            this._oFlowAutentificacion.Controls.Add(this.ewpanelLogin);
            this._oFlowAutentificacion.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowAutentificacion.Location = new System.Drawing.Point(1, 138);
            this._oFlowAutentificacion.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowAutentificacion.Name = "_oFlowAutentificacion";
            this._oFlowAutentificacion.Size = new System.Drawing.Size(552, 248);
            this._oFlowAutentificacion.TabIndex = 49;
            // 
            // chkAutentificacion
            // 
            this.chkAutentificacion._DescripcionError = "";
            this.chkAutentificacion._DescripcionOpcional = null;
            this.chkAutentificacion._EditMode = false;
            this.chkAutentificacion._EsOpcionalConfigUser = false;
            this.chkAutentificacion._GuardarEnSettings = false;
            this.chkAutentificacion._OpcionConfiguracion = "";
            this.chkAutentificacion._PermitirConfigUser = true;
            this.chkAutentificacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkAutentificacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkAutentificacion._UsuarioPermiteConfigUser = false;
            this.chkAutentificacion.AutoSize = true;
            this.chkAutentificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkAutentificacion.Location = new System.Drawing.Point(3, 3);
            this.chkAutentificacion.Name = "chkAutentificacion";
            this.chkAutentificacion.Size = new System.Drawing.Size(111, 21);
            this.chkAutentificacion.TabIndex = 1;
            this.chkAutentificacion.Text = "Autentificación";
            this.chkAutentificacion.UseVisualStyleBackColor = true;
            this.chkAutentificacion.Click += new System.EventHandler(this.chkAutentificacion_Click);
            // 
            // ewpanelLogin
            // 
            this.ewpanelLogin.AutoSize = true;
            this.ewpanelLogin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelLogin.Controls.Add(this._oPanelUsuario);
            this.ewpanelLogin.Controls.Add(this._oPanelPassword);
            this.ewpanelLogin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLogin.Location = new System.Drawing.Point(3, 30);
            this.ewpanelLogin.Name = "ewpanelLogin";
            this.ewpanelLogin.Size = new System.Drawing.Size(546, 192);
            this.ewpanelLogin.TabIndex = 48;
            // 
            // _oPanelUsuario
            // 
            this._oPanelUsuario.AutoSize = true;
            this._oPanelUsuario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelUsuario.Controls.Add(ewlabelUsuario);
            this._oPanelUsuario.Controls.Add(this.txtSmtpUsuario);
            this._oPanelUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelUsuario.Location = new System.Drawing.Point(0, -3);
            this._oPanelUsuario.Name = "_oPanelUsuario";
            this._oPanelUsuario.Padding = new System.Windows.Forms.Padding(0, 0, 18, 0);
            this._oPanelUsuario.Size = new System.Drawing.Size(360, 30);
            this._oPanelUsuario.TabIndex = 0;
            // 
            // txtSmtpUsuario
            // 
            this.txtSmtpUsuario._CanChangeStyle = false;
            this.txtSmtpUsuario._DescripcionError = "";
            this.txtSmtpUsuario._DescripcionOpcional = null;
            this.txtSmtpUsuario._EditMode = false;
            this.txtSmtpUsuario._ErrorValidation = false;
            this.txtSmtpUsuario._EsOpcionalConfigUser = false;
            this.txtSmtpUsuario._NoMostrarTecladoTactil = false;
            this.txtSmtpUsuario._PasswordChar = '\0';
            this.txtSmtpUsuario._PermitirConfigUser = true;
            this.txtSmtpUsuario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSmtpUsuario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSmtpUsuario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtSmtpUsuario._SoloNumeros = false;
            this.txtSmtpUsuario._Tactil_Teclat_Numeric = false;
            this.txtSmtpUsuario._Tooltip = "";
            this.txtSmtpUsuario._UsuarioPermiteConfigUser = false;
            this.txtSmtpUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSmtpUsuario.Location = new System.Drawing.Point(132, 3);
            this.txtSmtpUsuario.Name = "txtSmtpUsuario";
            this.txtSmtpUsuario.Size = new System.Drawing.Size(207, 24);
            this.txtSmtpUsuario.TabIndex = 1;
            // 
            // _oPanelPassword
            // 
            this._oPanelPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._oPanelPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelPassword.Controls.Add(this.btProbarConfiguracion);
            this._oPanelPassword.Controls.Add(ewlabelPassword);
            this._oPanelPassword.Controls.Add(this.txtSmtpPassword);
            this._oPanelPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelPassword.Location = new System.Drawing.Point(0, 33);
            this._oPanelPassword.Name = "_oPanelPassword";
            this._oPanelPassword.Padding = new System.Windows.Forms.Padding(0, 0, 18, 0);
            this._oPanelPassword.Size = new System.Drawing.Size(543, 109);
            this._oPanelPassword.TabIndex = 1;
            // 
            // btProbarConfiguracion
            // 
            this.btProbarConfiguracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btProbarConfiguracion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btProbarConfiguracion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btProbarConfiguracion._Tooltip = "";
            this.btProbarConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btProbarConfiguracion.Location = new System.Drawing.Point(372, 2);
            this.btProbarConfiguracion.Name = "btProbarConfiguracion";
            this.btProbarConfiguracion.Size = new System.Drawing.Size(150, 88);
            this.btProbarConfiguracion.TabIndex = 2;
            this.btProbarConfiguracion.Text = "Probar configuración";
            this.btProbarConfiguracion.UseVisualStyleBackColor = true;
            this.btProbarConfiguracion.Click += new System.EventHandler(this.btProbarConfiguracion_Click);
            // 
            // txtSmtpPassword
            // 
            this.txtSmtpPassword._CanChangeStyle = false;
            this.txtSmtpPassword._DescripcionError = "";
            this.txtSmtpPassword._DescripcionOpcional = null;
            this.txtSmtpPassword._EditMode = false;
            this.txtSmtpPassword._ErrorValidation = false;
            this.txtSmtpPassword._EsOpcionalConfigUser = false;
            this.txtSmtpPassword._NoMostrarTecladoTactil = false;
            this.txtSmtpPassword._PasswordChar = '●';
            this.txtSmtpPassword._PermitirConfigUser = true;
            this.txtSmtpPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSmtpPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSmtpPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtSmtpPassword._SoloNumeros = false;
            this.txtSmtpPassword._Tactil_Teclat_Numeric = false;
            this.txtSmtpPassword._Tooltip = "";
            this.txtSmtpPassword._UsuarioPermiteConfigUser = false;
            this.txtSmtpPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSmtpPassword.Location = new System.Drawing.Point(132, 5);
            this.txtSmtpPassword.MaxLength = 50;
            this.txtSmtpPassword.Name = "txtSmtpPassword";
            this.txtSmtpPassword.PasswordChar = '●';
            this.txtSmtpPassword.Size = new System.Drawing.Size(207, 24);
            this.txtSmtpPassword.TabIndex = 1;
            // 
            // tabEmail
            // 
            this.tabEmail._NavegacionTeclasEspeciales = false;
            this.tabEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.tabEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.tabEmail.Controls.Add(this.tabDatos);
            this.tabEmail.Controls.Add(this.tabSMTP);
            this.tabEmail.Controls.Add(this.tabMicrosoft);
            this.tabEmail.Controls.Add(this.tabGoogle);
            this.tabEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tabEmail.Location = new System.Drawing.Point(0, 0);
            this.tabEmail.Name = "tabEmail";
            this.tabEmail.SelectedIndex = 0;
            this.tabEmail.Size = new System.Drawing.Size(561, 348);
            this.tabEmail.TabIndex = 2;
            this.tabEmail.SelectedIndexChanged += new System.EventHandler(this.tabEmail_SelectedIndexChanged);
            // 
            // tabDatos
            // 
            this.tabDatos.BackColor = System.Drawing.SystemColors.Control;
            this.tabDatos.Controls.Add(this.PanelEmail);
            this.tabDatos.Location = new System.Drawing.Point(4, 25);
            this.tabDatos.Name = "tabDatos";
            this.tabDatos.Padding = new System.Windows.Forms.Padding(3);
            this.tabDatos.Size = new System.Drawing.Size(553, 319);
            this.tabDatos.TabIndex = 0;
            this.tabDatos.Text = "Datos";
            // 
            // tabSMTP
            // 
            this.tabSMTP.BackColor = System.Drawing.SystemColors.Control;
            this.tabSMTP.Controls.Add(this.PanelServidorSMTP);
            this.tabSMTP.Location = new System.Drawing.Point(4, 25);
            this.tabSMTP.Name = "tabSMTP";
            this.tabSMTP.Padding = new System.Windows.Forms.Padding(3);
            this.tabSMTP.Size = new System.Drawing.Size(553, 319);
            this.tabSMTP.TabIndex = 1;
            this.tabSMTP.Text = "Configuración";
            // 
            // tabMicrosoft
            // 
            this.tabMicrosoft.BackColor = System.Drawing.SystemColors.Control;
            this.tabMicrosoft.Controls.Add(this.panelTituloMicrosoft);
            this.tabMicrosoft.Controls.Add(this.lblExpiracionFecha);
            this.tabMicrosoft.Controls.Add(this.btnDesconectarMicrosoft);
            this.tabMicrosoft.Controls.Add(this.lblExpiracion);
            this.tabMicrosoft.Controls.Add(this.btnConectarMicrosoft);
            this.tabMicrosoft.Location = new System.Drawing.Point(4, 25);
            this.tabMicrosoft.Name = "tabMicrosoft";
            this.tabMicrosoft.Size = new System.Drawing.Size(553, 319);
            this.tabMicrosoft.TabIndex = 2;
            this.tabMicrosoft.Text = "Configuración";
            // 
            // panelTituloMicrosoft
            // 
            this.panelTituloMicrosoft._Panel.AllowDrop = true;
            this.panelTituloMicrosoft._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloMicrosoft._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloMicrosoft._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTituloMicrosoft._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelTituloMicrosoft._Panel.Name = "_Panel";
            this.panelTituloMicrosoft._Panel.Size = new System.Drawing.Size(553, 31);
            this.panelTituloMicrosoft._Panel.TabIndex = 1;
            this.panelTituloMicrosoft._Titulo = "Configuración Microsoft";
            this.panelTituloMicrosoft.AllowDrop = true;
            this.panelTituloMicrosoft.BackColor = System.Drawing.SystemColors.Control;
            this.panelTituloMicrosoft.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloMicrosoft.Location = new System.Drawing.Point(0, 12);
            this.panelTituloMicrosoft.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloMicrosoft.Name = "panelTituloMicrosoft";
            this.panelTituloMicrosoft.Size = new System.Drawing.Size(553, 31);
            this.panelTituloMicrosoft.TabIndex = 5;
            // 
            // lblExpiracionFecha
            // 
            this.lblExpiracionFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblExpiracionFecha.AutoSize = true;
            this.lblExpiracionFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblExpiracionFecha.Location = new System.Drawing.Point(304, 54);
            this.lblExpiracionFecha.Name = "lblExpiracionFecha";
            this.lblExpiracionFecha.Size = new System.Drawing.Size(60, 17);
            this.lblExpiracionFecha.TabIndex = 4;
            this.lblExpiracionFecha.Text = "00/00/00";
            // 
            // btnDesconectarMicrosoft
            // 
            this.btnDesconectarMicrosoft._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnDesconectarMicrosoft._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnDesconectarMicrosoft._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnDesconectarMicrosoft._Tooltip = "";
            this.btnDesconectarMicrosoft.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnDesconectarMicrosoft.Location = new System.Drawing.Point(137, 110);
            this.btnDesconectarMicrosoft.Name = "btnDesconectarMicrosoft";
            this.btnDesconectarMicrosoft.Size = new System.Drawing.Size(99, 34);
            this.btnDesconectarMicrosoft.TabIndex = 3;
            this.btnDesconectarMicrosoft.Text = "Desconectar";
            this.btnDesconectarMicrosoft.UseVisualStyleBackColor = true;
            this.btnDesconectarMicrosoft.Click += new System.EventHandler(this.btnDesconectarMicrosoft_Click);
            // 
            // lblExpiracion
            // 
            this.lblExpiracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblExpiracion.AutoSize = true;
            this.lblExpiracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblExpiracion.Location = new System.Drawing.Point(29, 54);
            this.lblExpiracion.Name = "lblExpiracion";
            this.lblExpiracion.Size = new System.Drawing.Size(265, 17);
            this.lblExpiracion.TabIndex = 2;
            this.lblExpiracion.Text = "Fecha expiración del token de autenticación:";
            // 
            // btnConectarMicrosoft
            // 
            this.btnConectarMicrosoft._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnConectarMicrosoft._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnConectarMicrosoft._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnConectarMicrosoft._Tooltip = "";
            this.btnConectarMicrosoft.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnConectarMicrosoft.Location = new System.Drawing.Point(32, 110);
            this.btnConectarMicrosoft.Name = "btnConectarMicrosoft";
            this.btnConectarMicrosoft.Size = new System.Drawing.Size(99, 34);
            this.btnConectarMicrosoft.TabIndex = 1;
            this.btnConectarMicrosoft.Text = "Conectar";
            this.btnConectarMicrosoft.UseVisualStyleBackColor = true;
            this.btnConectarMicrosoft.Click += new System.EventHandler(this.btnConectarMicrosoft_Click);
            // 
            // tabGoogle
            // 
            this.tabGoogle.BackColor = System.Drawing.SystemColors.Control;
            this.tabGoogle.Controls.Add(this.lblExpiracionFechaGoogle);
            this.tabGoogle.Controls.Add(this.btnDesconectarGoogle);
            this.tabGoogle.Controls.Add(this.lblExpiracionGoogle);
            this.tabGoogle.Controls.Add(this.btnConectarGoogle);
            this.tabGoogle.Controls.Add(this.lblGoogle);
            this.tabGoogle.Location = new System.Drawing.Point(4, 25);
            this.tabGoogle.Name = "tabGoogle";
            this.tabGoogle.Size = new System.Drawing.Size(553, 319);
            this.tabGoogle.TabIndex = 3;
            this.tabGoogle.Text = "Configuración";
            // 
            // lblExpiracionFechaGoogle
            // 
            this.lblExpiracionFechaGoogle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblExpiracionFechaGoogle.AutoSize = true;
            this.lblExpiracionFechaGoogle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblExpiracionFechaGoogle.Location = new System.Drawing.Point(196, 54);
            this.lblExpiracionFechaGoogle.Name = "lblExpiracionFechaGoogle";
            this.lblExpiracionFechaGoogle.Size = new System.Drawing.Size(60, 17);
            this.lblExpiracionFechaGoogle.TabIndex = 9;
            this.lblExpiracionFechaGoogle.Text = "00/00/00";
            // 
            // btnDesconectarGoogle
            // 
            this.btnDesconectarGoogle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnDesconectarGoogle._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnDesconectarGoogle._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnDesconectarGoogle._Tooltip = "";
            this.btnDesconectarGoogle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnDesconectarGoogle.Location = new System.Drawing.Point(137, 110);
            this.btnDesconectarGoogle.Name = "btnDesconectarGoogle";
            this.btnDesconectarGoogle.Size = new System.Drawing.Size(99, 34);
            this.btnDesconectarGoogle.TabIndex = 8;
            this.btnDesconectarGoogle.Text = "Desconectar";
            this.btnDesconectarGoogle.UseVisualStyleBackColor = true;
            this.btnDesconectarGoogle.Click += new System.EventHandler(this.btnDesconectarGoogle_Click);
            // 
            // lblExpiracionGoogle
            // 
            this.lblExpiracionGoogle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblExpiracionGoogle.AutoSize = true;
            this.lblExpiracionGoogle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblExpiracionGoogle.Location = new System.Drawing.Point(29, 54);
            this.lblExpiracionGoogle.Name = "lblExpiracionGoogle";
            this.lblExpiracionGoogle.Size = new System.Drawing.Size(144, 17);
            this.lblExpiracionGoogle.TabIndex = 7;
            this.lblExpiracionGoogle.Text = "Fecha expiración token:";
            // 
            // btnConectarGoogle
            // 
            this.btnConectarGoogle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnConectarGoogle._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnConectarGoogle._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnConectarGoogle._Tooltip = "";
            this.btnConectarGoogle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnConectarGoogle.Location = new System.Drawing.Point(32, 110);
            this.btnConectarGoogle.Name = "btnConectarGoogle";
            this.btnConectarGoogle.Size = new System.Drawing.Size(99, 34);
            this.btnConectarGoogle.TabIndex = 6;
            this.btnConectarGoogle.Text = "Conectar";
            this.btnConectarGoogle.UseVisualStyleBackColor = true;
            this.btnConectarGoogle.Click += new System.EventHandler(this.btnConectarGoogle_Click);
            // 
            // lblGoogle
            // 
            this.lblGoogle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblGoogle.AutoSize = true;
            this.lblGoogle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblGoogle.Location = new System.Drawing.Point(29, 18);
            this.lblGoogle.Name = "lblGoogle";
            this.lblGoogle.Size = new System.Drawing.Size(127, 17);
            this.lblGoogle.TabIndex = 5;
            this.lblGoogle.Text = "Configuración GMail";
            // 
            // EmailConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tabEmail);
            this.MinimumSize = new System.Drawing.Size(550, 318);
            this.Name = "EmailConfig";
            this.Size = new System.Drawing.Size(561, 348);
            this.PanelEmail._Panel.ResumeLayout(false);
            this.PanelEmail._Panel.PerformLayout();
            this.PanelEmail.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this._oPanelEmail.ResumeLayout(false);
            this._oPanelEmail.PerformLayout();
            this._oPanelNombre.ResumeLayout(false);
            this._oPanelNombre.PerformLayout();
            this._oPanelFirma.ResumeLayout(false);
            this._oPanelFirma.PerformLayout();
            this.PanelServidorSMTP._Panel.ResumeLayout(false);
            this.PanelServidorSMTP._Panel.PerformLayout();
            this.PanelServidorSMTP.ResumeLayout(false);
            this._oPanelSmtp.ResumeLayout(false);
            this._oPanelSmtp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSmtpPuerto)).EndInit();
            this._oFlowAutentificacion.ResumeLayout(false);
            this._oFlowAutentificacion.PerformLayout();
            this.ewpanelLogin.ResumeLayout(false);
            this.ewpanelLogin.PerformLayout();
            this._oPanelUsuario.ResumeLayout(false);
            this._oPanelUsuario.PerformLayout();
            this._oPanelPassword.ResumeLayout(false);
            this._oPanelPassword.PerformLayout();
            this.tabEmail.ResumeLayout(false);
            this.tabDatos.ResumeLayout(false);
            this.tabSMTP.ResumeLayout(false);
            this.tabMicrosoft.ResumeLayout(false);
            this.tabMicrosoft.PerformLayout();
            this.panelTituloMicrosoft.ResumeLayout(false);
            this.tabGoogle.ResumeLayout(false);
            this.tabGoogle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewtextbox txtEmail;
        private ewtextbox txNombreSender;
        private ewtextbox txtSmtpPassword;
        private ewtextbox txtSmtpUsuario;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFirma;
        private ewbutton btVerFirma;
        private ewnumericupdown nudSmtpPuerto;
        private ewtextbox txtSmtpServer;
        private ewcheckbox chkSmtpSSL;
        private ewpanel _oPanelNombre;
        private ewpanel _oPanelEmail;
        private ewpanel _oPanelSmtp;
        private ewFlowLayoutPanel _oFlowAutentificacion;
        private ewcheckbox chkAutentificacion;
        private ewpanel _oPanelUsuario;
        private ewpanel _oPanelPassword;
        private ewpanel _oPanelFirma;
        private ewbutton btProbarConfiguracion;
        private ewPanelTitulo PanelEmail;
        private ewPanelTitulo PanelServidorSMTP;
        private ewpanel ewpanelLogin;
        private ewtabcontrol tabEmail;
        private System.Windows.Forms.TabPage tabDatos;
        private System.Windows.Forms.TabPage tabSMTP;
        private System.Windows.Forms.TabPage tabMicrosoft;
        private System.Windows.Forms.TabPage tabGoogle;
        private ewcombobox cmbTipo;
        private ewpanel ewpanel1;
        private ewlabel lblTipo;
        private ewbutton btnConectarMicrosoft;
        private ewlabel lblExpiracion;
        private ewbutton btnDesconectarMicrosoft;
        private ewlabel lblExpiracionFecha;
        private ewlabel lblExpiracionFechaGoogle;
        private ewbutton btnDesconectarGoogle;
        private ewlabel lblExpiracionGoogle;
        private ewbutton btnConectarGoogle;
        private ewlabel lblGoogle;
        private ewPanelTitulo panelTituloMicrosoft;
    }
}
