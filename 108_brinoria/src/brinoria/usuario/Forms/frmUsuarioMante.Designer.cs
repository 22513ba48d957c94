namespace brinoria.usuario.Forms
{
    partial class frmUsuarioMante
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsuarioMante));
            this.tpEmailDirecto = new System.Windows.Forms.TabPage();
            this._oEmailConfig = new brinoria.objetos.UserControls.EmailConfig();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTxtEmailsCC = new brinoria.objetos.ewtextbox();
            this.ewlabel13 = new brinoria.objetos.ewlabel();
            this.ewTxtEmailsCCO = new brinoria.objetos.ewtextbox();
            this.ewlabel12 = new brinoria.objetos.ewlabel();
            this.ewImage = new brinoria.objetos.ewpicturebox();
            this.btShowImg = new brinoria.objetos.ewbutton();
            this.btFileOpen = new brinoria.objetos.ewbutton();
            this.txtFoto = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtEmail = new brinoria.txtbox.UserControls.txtEmail();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.cmbTipoUsuario1 = new brinoria.txtbox.UserControls.cmbTipoUsuario();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.txtTelefonoPersona = new brinoria.objetos.ewtextbox();
            this.lblTelefono = new brinoria.objetos.ewlabel();
            this.txtNombrePersona = new brinoria.objetos.ewtextbox();
            this.txtApellidosPersona = new brinoria.objetos.ewtextbox();
            this.lblApellidos = new brinoria.objetos.ewlabel();
            this.lblNombrePersona = new brinoria.objetos.ewlabel();
            this.ewPanelGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.tpCuentaSage = new System.Windows.Forms.TabPage();
            this.TableLayoutGeneral = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelPassword = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelPregunta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oFlowPwd = new brinoria.usuario.UserControls.ewPasswordFlowPanel();
            this.PanelPregunta = new brinoria.objetos.ewpanel();
            this.ewlabelTituloPregunta = new brinoria.objetos.ewlabel();
            this.ewtbRespuestaControl = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewtbPreguntaControl = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.panelAdminCloud = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkIsAdmin = new brinoria.objetos.ewcheckbox();
            this.adminCloudServices1 = new CallaBex.S50.TalteTix.Visual.AdminCloudServices();
            this.cuentaSageMante = new brinoria.usuario.UserControls.CuentaSageMante();
            this.tpModulos = new System.Windows.Forms.TabPage();
            this.tpUsabilidad = new System.Windows.Forms.TabPage();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.btnGuardarPosicion = new brinoria.botones.UserControls.btInfo();
            this.chkGuardarPosicion = new brinoria.objetos.ewcheckbox();
            this.ewPanelDireccion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewlabel14 = new brinoria.objetos.ewlabel();
            this.txtPaises = new brinoria.txtbox.UserControls.txtPaises();
            this.ewlabel15 = new brinoria.objetos.ewlabel();
            this.ewlabel16 = new brinoria.objetos.ewlabel();
            this.ewlabel17 = new brinoria.objetos.ewlabel();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.txtDireccion = new brinoria.objetos.ewtextbox();
            this.ewlabel18 = new brinoria.objetos.ewlabel();
            this.txtProvincia = new brinoria.objetos.ewtextbox();
            this.txtPoblacion = new brinoria.objetos.ewtextbox();
            this.tpPreferencias = new System.Windows.Forms.TabPage();
            this.gridPreferenciasUsuarios = new brinoria.usuario.UserControls.GridPreferenciasUsuarios();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpEmailDirecto.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImage)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewPanelGeneral._Panel.SuspendLayout();
            this.ewPanelGeneral.SuspendLayout();
            this.tpCuentaSage.SuspendLayout();
            this.TableLayoutGeneral.SuspendLayout();
            this.ewPanelPassword.SuspendLayout();
            this.ewPanelPregunta.SuspendLayout();
            this.PanelPregunta.SuspendLayout();
            this.panelAdminCloud._Panel.SuspendLayout();
            this.panelAdminCloud.SuspendLayout();
            this.tpUsabilidad.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewPanelDireccion._Panel.SuspendLayout();
            this.ewPanelDireccion.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.tpPreferencias.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxNombre.Location = new System.Drawing.Point(99, 45);
            this.ewtextboxNombre.Size = new System.Drawing.Size(654, 24);
            this.ewtextboxNombre.TabIndex = 3;
            this.ewtextboxNombre.Enter += new System.EventHandler(this.EwtextboxNombre_Enter);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxCodigo.Location = new System.Drawing.Point(99, 12);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(37, 48);
            this.ewlabelNombre.TabIndex = 2;
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(37, 15);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(780, 101);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(772, 69);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Controls.Add(this.tpCuentaSage);
            this.ewtcPaginas.Controls.Add(this.tpEmailDirecto);
            this.ewtcPaginas.Controls.Add(this.tpUsabilidad);
            this.ewtcPaginas.Controls.Add(this.tpPreferencias);
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Size = new System.Drawing.Size(780, 585);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpPreferencias, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpUsabilidad, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpEmailDirecto, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCuentaSage, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewPanelDireccion);
            this.tpGeneral.Controls.Add(this.ewPanelGeneral);
            this.tpGeneral.Controls.Add(this.ewImage);
            this.tpGeneral.Size = new System.Drawing.Size(772, 553);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(780, 738);
            this._oToolStripContainer.Size = new System.Drawing.Size(780, 738);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(16357, 35);
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 80);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(16357, 35);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Location = new System.Drawing.Point(0, 81);
            this.ewLinea1.Size = new System.Drawing.Size(15489, 1);
            this.ewLinea1.TabIndex = 0;
            // 
            // tpEmailDirecto
            // 
            this.tpEmailDirecto.BackColor = System.Drawing.SystemColors.Control;
            this.tpEmailDirecto.Controls.Add(this._oEmailConfig);
            this.tpEmailDirecto.Controls.Add(this.ewPanelTitulo1);
            this.tpEmailDirecto.Location = new System.Drawing.Point(4, 28);
            this.tpEmailDirecto.Name = "tpEmailDirecto";
            this.tpEmailDirecto.Size = new System.Drawing.Size(772, 553);
            this.tpEmailDirecto.TabIndex = 1;
            this.tpEmailDirecto.Text = "Envío Email";
            // 
            // _oEmailConfig
            // 
            this._oEmailConfig._Email = "";
            this._oEmailConfig._Firma = "";
            this._oEmailConfig._Grupo = "";
            this._oEmailConfig._Nombre = "";
            this._oEmailConfig._Opcion = "Usuario";
            this._oEmailConfig._Password = "";
            this._oEmailConfig._ReadOnly = false;
            this._oEmailConfig._Requiere_Autentificacion = false;
            this._oEmailConfig._ServerPort = 0;
            this._oEmailConfig._Servidor_SMTP = "";
            this._oEmailConfig._SubRutaFirmas = "\\usuario";
            this._oEmailConfig._TipoConexion = 0;
            this._oEmailConfig._Usar_Cifrado = false;
            this._oEmailConfig._Usuario = "";
            this._oEmailConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oEmailConfig.Location = new System.Drawing.Point(4, 108);
            this._oEmailConfig.Margin = new System.Windows.Forms.Padding(4);
            this._oEmailConfig.MinimumSize = new System.Drawing.Size(642, 348);
            this._oEmailConfig.Name = "_oEmailConfig";
            this._oEmailConfig.Size = new System.Drawing.Size(642, 348);
            this._oEmailConfig.TabIndex = 3;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewTxtEmailsCC);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel13);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewTxtEmailsCCO);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel12);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(738, 100);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Enviar copia Email";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(5, 4);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(738, 100);
            this.ewPanelTitulo1.TabIndex = 2;
            // 
            // ewTxtEmailsCC
            // 
            this.ewTxtEmailsCC._CanChangeStyle = false;
            this.ewTxtEmailsCC._DescripcionError = "";
            this.ewTxtEmailsCC._DescripcionOpcional = null;
            this.ewTxtEmailsCC._EditMode = false;
            this.ewTxtEmailsCC._ErrorValidation = false;
            this.ewTxtEmailsCC._EsOpcionalConfigUser = false;
            this.ewTxtEmailsCC._NoMostrarTecladoTactil = false;
            this.ewTxtEmailsCC._PasswordChar = '\0';
            this.ewTxtEmailsCC._PermitirConfigUser = true;
            this.ewTxtEmailsCC._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtEmailsCC._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtEmailsCC._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtEmailsCC._SoloNumeros = false;
            this.ewTxtEmailsCC._Tactil_Teclat_Numeric = false;
            this.ewTxtEmailsCC._Tooltip = "";
            this.ewTxtEmailsCC._UsuarioPermiteConfigUser = false;
            this.ewTxtEmailsCC.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtEmailsCC.Location = new System.Drawing.Point(131, 36);
            this.ewTxtEmailsCC.MaxLength = 150;
            this.ewTxtEmailsCC.Name = "ewTxtEmailsCC";
            this.ewTxtEmailsCC.Size = new System.Drawing.Size(595, 22);
            this.ewTxtEmailsCC.TabIndex = 3;
            this.ewTxtEmailsCC.Leave += new System.EventHandler(this.EwTxtEmailsCC_Leave);
            // 
            // ewlabel13
            // 
            this.ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel13.AutoSize = true;
            this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel13.Location = new System.Drawing.Point(4, 39);
            this.ewlabel13.Name = "ewlabel13";
            this.ewlabel13.Size = new System.Drawing.Size(73, 17);
            this.ewlabel13.TabIndex = 4;
            this.ewlabel13.Text = "Copia (CC):";
            // 
            // ewTxtEmailsCCO
            // 
            this.ewTxtEmailsCCO._CanChangeStyle = false;
            this.ewTxtEmailsCCO._DescripcionError = "";
            this.ewTxtEmailsCCO._DescripcionOpcional = null;
            this.ewTxtEmailsCCO._EditMode = false;
            this.ewTxtEmailsCCO._ErrorValidation = false;
            this.ewTxtEmailsCCO._EsOpcionalConfigUser = false;
            this.ewTxtEmailsCCO._NoMostrarTecladoTactil = false;
            this.ewTxtEmailsCCO._PasswordChar = '\0';
            this.ewTxtEmailsCCO._PermitirConfigUser = true;
            this.ewTxtEmailsCCO._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtEmailsCCO._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtEmailsCCO._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtEmailsCCO._SoloNumeros = false;
            this.ewTxtEmailsCCO._Tactil_Teclat_Numeric = false;
            this.ewTxtEmailsCCO._Tooltip = "";
            this.ewTxtEmailsCCO._UsuarioPermiteConfigUser = false;
            this.ewTxtEmailsCCO.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtEmailsCCO.Location = new System.Drawing.Point(132, 69);
            this.ewTxtEmailsCCO.MaxLength = 150;
            this.ewTxtEmailsCCO.Name = "ewTxtEmailsCCO";
            this.ewTxtEmailsCCO.Size = new System.Drawing.Size(595, 22);
            this.ewTxtEmailsCCO.TabIndex = 5;
            this.ewTxtEmailsCCO.Leave += new System.EventHandler(this.EwTxtEmailsCCO_Leave);
            // 
            // ewlabel12
            // 
            this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel12.Location = new System.Drawing.Point(4, 68);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new System.Drawing.Size(83, 17);
            this.ewlabel12.TabIndex = 2;
            this.ewlabel12.Text = "Copia (CCO):";
            // 
            // ewImage
            // 
            this.ewImage.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImage.Location = new System.Drawing.Point(600, 24);
            this.ewImage.Name = "ewImage";
            this.ewImage.Size = new System.Drawing.Size(162, 157);
            this.ewImage.TabIndex = 3;
            this.ewImage.TabStop = false;
            // 
            // btShowImg
            // 
            this.btShowImg._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btShowImg._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btShowImg._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btShowImg._Tooltip = "";
            this.btShowImg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btShowImg.Location = new System.Drawing.Point(541, 169);
            this.btShowImg.Name = "btShowImg";
            this.btShowImg.Size = new System.Drawing.Size(25, 24);
            this.btShowImg.TabIndex = 11;
            this.btShowImg.TabStop = false;
            this.btShowImg.UseVisualStyleBackColor = true;
            this.btShowImg.Click += new System.EventHandler(this.EwShowImage_Click);
            // 
            // btFileOpen
            // 
            this.btFileOpen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btFileOpen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btFileOpen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btFileOpen._Tooltip = "";
            this.btFileOpen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btFileOpen.Location = new System.Drawing.Point(514, 169);
            this.btFileOpen.Name = "btFileOpen";
            this.btFileOpen.Size = new System.Drawing.Size(25, 24);
            this.btFileOpen.TabIndex = 10;
            this.btFileOpen.TabStop = false;
            this.btFileOpen.Text = "...";
            this.btFileOpen.UseVisualStyleBackColor = true;
            this.btFileOpen.Click += new System.EventHandler(this.BtFileOpen_Click);
            // 
            // txtFoto
            // 
            this.txtFoto._CanChangeStyle = false;
            this.txtFoto._DescripcionError = "";
            this.txtFoto._DescripcionOpcional = null;
            this.txtFoto._EditMode = false;
            this.txtFoto._ErrorValidation = false;
            this.txtFoto._EsOpcionalConfigUser = false;
            this.txtFoto._NoMostrarTecladoTactil = false;
            this.txtFoto._PasswordChar = '\0';
            this.txtFoto._PermitirConfigUser = true;
            this.txtFoto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtFoto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtFoto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtFoto._SoloNumeros = false;
            this.txtFoto._Tactil_Teclat_Numeric = false;
            this.txtFoto._Tooltip = "";
            this.txtFoto._UsuarioPermiteConfigUser = false;
            this.txtFoto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFoto.Location = new System.Drawing.Point(160, 170);
            this.txtFoto.Name = "txtFoto";
            this.txtFoto.Size = new System.Drawing.Size(351, 24);
            this.txtFoto.TabIndex = 9;
            this.txtFoto.TextChanged += new System.EventHandler(this.TxtFoto_TextChanged);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(4, 174);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(37, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "Foto:";
            // 
            // txtEmail
            // 
            this.txtEmail._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtEmail._ForzarEnviarActivado = false;
            this.txtEmail._MaxLength = 32767;
            this.txtEmail._Web = "";
            this.txtEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmail.Location = new System.Drawing.Point(160, 137);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(409, 23);
            this.txtEmail.TabIndex = 7;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(4, 140);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(42, 17);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "Email:";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.cmbTipoUsuario1);
            this.ewpanel1.Controls.Add(this.ewlabel11);
            this.ewpanel1.Controls.Add(this.txtTelefonoPersona);
            this.ewpanel1.Controls.Add(this.lblTelefono);
            this.ewpanel1.Controls.Add(this.txtNombrePersona);
            this.ewpanel1.Controls.Add(this.txtApellidosPersona);
            this.ewpanel1.Controls.Add(this.lblApellidos);
            this.ewpanel1.Controls.Add(this.lblNombrePersona);
            this.ewpanel1.Controls.Add(this.btShowImg);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewlabel2);
            this.ewpanel1.Controls.Add(this.txtFoto);
            this.ewpanel1.Controls.Add(this.txtEmail);
            this.ewpanel1.Controls.Add(this.btFileOpen);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(0, 22, 0, 0);
            this.ewpanel1.Size = new System.Drawing.Size(572, 246);
            this.ewpanel1.TabIndex = 0;
            // 
            // cmbTipoUsuario1
            // 
            this.cmbTipoUsuario1._Rol = 0;
            this.cmbTipoUsuario1.Location = new System.Drawing.Point(145, 198);
            this.cmbTipoUsuario1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbTipoUsuario1.Name = "cmbTipoUsuario1";
            this.cmbTipoUsuario1.Size = new System.Drawing.Size(281, 35);
            this.cmbTipoUsuario1.TabIndex = 13;
            // 
            // ewlabel11
            // 
            this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11.Location = new System.Drawing.Point(4, 208);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(142, 17);
            this.ewlabel11.TabIndex = 12;
            this.ewlabel11.Text = "Función en la empresa:";
            // 
            // txtTelefonoPersona
            // 
            this.txtTelefonoPersona._CanChangeStyle = false;
            this.txtTelefonoPersona._DescripcionError = "";
            this.txtTelefonoPersona._DescripcionOpcional = null;
            this.txtTelefonoPersona._EditMode = false;
            this.txtTelefonoPersona._ErrorValidation = false;
            this.txtTelefonoPersona._EsOpcionalConfigUser = false;
            this.txtTelefonoPersona._NoMostrarTecladoTactil = false;
            this.txtTelefonoPersona._PasswordChar = '\0';
            this.txtTelefonoPersona._PermitirConfigUser = true;
            this.txtTelefonoPersona._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTelefonoPersona._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTelefonoPersona._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTelefonoPersona._SoloNumeros = false;
            this.txtTelefonoPersona._Tactil_Teclat_Numeric = false;
            this.txtTelefonoPersona._Tooltip = "";
            this.txtTelefonoPersona._UsuarioPermiteConfigUser = false;
            this.txtTelefonoPersona.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTelefonoPersona.Location = new System.Drawing.Point(160, 104);
            this.txtTelefonoPersona.MaxLength = 15;
            this.txtTelefonoPersona.Name = "txtTelefonoPersona";
            this.txtTelefonoPersona.Size = new System.Drawing.Size(128, 22);
            this.txtTelefonoPersona.TabIndex = 5;
            // 
            // lblTelefono
            // 
            this.lblTelefono._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTelefono.AutoSize = true;
            this.lblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTelefono.Location = new System.Drawing.Point(4, 107);
            this.lblTelefono.Name = "lblTelefono";
            this.lblTelefono.Size = new System.Drawing.Size(116, 17);
            this.lblTelefono.TabIndex = 4;
            this.lblTelefono.Text = "Teléfono empresa:";
            // 
            // txtNombrePersona
            // 
            this.txtNombrePersona._CanChangeStyle = false;
            this.txtNombrePersona._DescripcionError = "";
            this.txtNombrePersona._DescripcionOpcional = null;
            this.txtNombrePersona._EditMode = false;
            this.txtNombrePersona._ErrorValidation = false;
            this.txtNombrePersona._EsOpcionalConfigUser = false;
            this.txtNombrePersona._NoMostrarTecladoTactil = false;
            this.txtNombrePersona._PasswordChar = '\0';
            this.txtNombrePersona._PermitirConfigUser = true;
            this.txtNombrePersona._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNombrePersona._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNombrePersona._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNombrePersona._SoloNumeros = false;
            this.txtNombrePersona._Tactil_Teclat_Numeric = false;
            this.txtNombrePersona._Tooltip = "";
            this.txtNombrePersona._UsuarioPermiteConfigUser = false;
            this.txtNombrePersona.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNombrePersona.Location = new System.Drawing.Point(160, 36);
            this.txtNombrePersona.MaxLength = 35;
            this.txtNombrePersona.Name = "txtNombrePersona";
            this.txtNombrePersona.Size = new System.Drawing.Size(410, 22);
            this.txtNombrePersona.TabIndex = 1;
            // 
            // txtApellidosPersona
            // 
            this.txtApellidosPersona._CanChangeStyle = false;
            this.txtApellidosPersona._DescripcionError = "";
            this.txtApellidosPersona._DescripcionOpcional = null;
            this.txtApellidosPersona._EditMode = false;
            this.txtApellidosPersona._ErrorValidation = false;
            this.txtApellidosPersona._EsOpcionalConfigUser = false;
            this.txtApellidosPersona._NoMostrarTecladoTactil = false;
            this.txtApellidosPersona._PasswordChar = '\0';
            this.txtApellidosPersona._PermitirConfigUser = true;
            this.txtApellidosPersona._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtApellidosPersona._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtApellidosPersona._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtApellidosPersona._SoloNumeros = false;
            this.txtApellidosPersona._Tactil_Teclat_Numeric = false;
            this.txtApellidosPersona._Tooltip = "";
            this.txtApellidosPersona._UsuarioPermiteConfigUser = false;
            this.txtApellidosPersona.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtApellidosPersona.Location = new System.Drawing.Point(160, 70);
            this.txtApellidosPersona.MaxLength = 75;
            this.txtApellidosPersona.Name = "txtApellidosPersona";
            this.txtApellidosPersona.Size = new System.Drawing.Size(410, 22);
            this.txtApellidosPersona.TabIndex = 3;
            // 
            // lblApellidos
            // 
            this.lblApellidos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblApellidos.AutoSize = true;
            this.lblApellidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblApellidos.Location = new System.Drawing.Point(4, 73);
            this.lblApellidos.Name = "lblApellidos";
            this.lblApellidos.Size = new System.Drawing.Size(65, 17);
            this.lblApellidos.TabIndex = 2;
            this.lblApellidos.Text = "Apellidos:";
            // 
            // lblNombrePersona
            // 
            this.lblNombrePersona._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNombrePersona.AutoSize = true;
            this.lblNombrePersona.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNombrePersona.Location = new System.Drawing.Point(4, 39);
            this.lblNombrePersona.Name = "lblNombrePersona";
            this.lblNombrePersona.Size = new System.Drawing.Size(60, 17);
            this.lblNombrePersona.TabIndex = 0;
            this.lblNombrePersona.Text = "Nombre:";
            // 
            // ewPanelGeneral
            // 
            this.ewPanelGeneral._Panel.AllowDrop = true;
            this.ewPanelGeneral._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelGeneral._Panel.Name = "_Panel";
            this.ewPanelGeneral._Panel.Size = new System.Drawing.Size(572, 246);
            this.ewPanelGeneral._Panel.TabIndex = 1;
            this.ewPanelGeneral._Titulo = "Datos personales";
            this.ewPanelGeneral.AllowDrop = true;
            this.ewPanelGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneral.Location = new System.Drawing.Point(19, 10);
            this.ewPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneral.Name = "ewPanelGeneral";
            this.ewPanelGeneral.Size = new System.Drawing.Size(572, 246);
            this.ewPanelGeneral.TabIndex = 0;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Title = "Seleccione";
            // 
            // ewpanel2
            // 
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(738, 118);
            this.ewpanel2.TabIndex = 0;
            // 
            // tpCuentaSage
            // 
            this.tpCuentaSage.BackColor = System.Drawing.SystemColors.Control;
            this.tpCuentaSage.Controls.Add(this.TableLayoutGeneral);
            this.tpCuentaSage.Controls.Add(this.cuentaSageMante);
            this.tpCuentaSage.Location = new System.Drawing.Point(4, 28);
            this.tpCuentaSage.Name = "tpCuentaSage";
            this.tpCuentaSage.Size = new System.Drawing.Size(629, 197);
            this.tpCuentaSage.TabIndex = 2;
            this.tpCuentaSage.Text = "Inicio sesión";
            // 
            // TableLayoutGeneral
            // 
            this.TableLayoutGeneral.ColumnCount = 1;
            this.TableLayoutGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutGeneral.Controls.Add(this.ewPanelPassword, 0, 0);
            this.TableLayoutGeneral.Controls.Add(this.ewPanelPregunta, 0, 2);
            this.TableLayoutGeneral.Controls.Add(this._oFlowPwd, 0, 1);
            this.TableLayoutGeneral.Controls.Add(this.PanelPregunta, 0, 3);
            this.TableLayoutGeneral.Controls.Add(this.panelAdminCloud, 0, 4);
            this.TableLayoutGeneral.Font = new System.Drawing.Font("Arial", 9.5F);
            this.TableLayoutGeneral.Location = new System.Drawing.Point(25, 119);
            this.TableLayoutGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutGeneral.Name = "TableLayoutGeneral";
            this.TableLayoutGeneral.RowCount = 5;
            this.TableLayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.TableLayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.TableLayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.TableLayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutGeneral.Size = new System.Drawing.Size(737, 406);
            this.TableLayoutGeneral.TabIndex = 8;
            // 
            // ewPanelPassword
            // 
            this.ewPanelPassword._Panel.AllowDrop = true;
            this.ewPanelPassword._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPassword._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPassword._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPassword._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelPassword._Panel.Name = "_Panel";
            this.ewPanelPassword._Panel.Size = new System.Drawing.Size(737, 27);
            this.ewPanelPassword._Panel.TabIndex = 1;
            this.ewPanelPassword._Titulo = "Contraseña";
            this.ewPanelPassword.AllowDrop = true;
            this.ewPanelPassword.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPassword.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPassword.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPassword.Name = "ewPanelPassword";
            this.ewPanelPassword.Size = new System.Drawing.Size(737, 27);
            this.ewPanelPassword.TabIndex = 6;
            // 
            // ewPanelPregunta
            // 
            this.ewPanelPregunta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPregunta._Panel.Name = "_Panel";
            this.ewPanelPregunta._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelPregunta._Panel.TabIndex = 1;
            this.ewPanelPregunta._Titulo = "Pregunta de control ";
            this.ewPanelPregunta.AllowDrop = true;
            this.ewPanelPregunta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPregunta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPregunta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPregunta.Location = new System.Drawing.Point(0, 145);
            this.ewPanelPregunta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPregunta.Name = "ewPanelPregunta";
            this.ewPanelPregunta.Size = new System.Drawing.Size(737, 27);
            this.ewPanelPregunta.TabIndex = 5;
            // 
            // _oFlowPwd
            // 
            this._oFlowPwd._ComprobarExistenciaUsuario = true;
            this._oFlowPwd._ConfirmaPassword = "";
            this._oFlowPwd._CurrentPassword = "";
            this._oFlowPwd._ModoOperacion = ePasswordOperationsMode.NuevoUsuario;
            this._oFlowPwd._MostrarFortaleza = true;
            this._oFlowPwd._MostrarNombre = false;
            this._oFlowPwd._NewPassword = "";
            this._oFlowPwd._Nombre = "";
            this._oFlowPwd._ReadOnly = false;
            this._oFlowPwd._Usuario = null;
            this._oFlowPwd._UtilizarFortaleza = true;
            this._oFlowPwd._Validez = 30;
            this._oFlowPwd.AutoSize = true;
            this._oFlowPwd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPwd.Dock = System.Windows.Forms.DockStyle.Left;
            this._oFlowPwd.Location = new System.Drawing.Point(0, 27);
            this._oFlowPwd.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowPwd.Name = "_oFlowPwd";
            this._oFlowPwd.Size = new System.Drawing.Size(474, 118);
            this._oFlowPwd.TabIndex = 0;
            // 
            // PanelPregunta
            // 
            this.PanelPregunta.AutoSize = true;
            this.PanelPregunta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelPregunta.Controls.Add(this.ewlabelTituloPregunta);
            this.PanelPregunta.Controls.Add(this.ewtbRespuestaControl);
            this.PanelPregunta.Controls.Add(this.ewlabel5);
            this.PanelPregunta.Controls.Add(this.ewtbPreguntaControl);
            this.PanelPregunta.Controls.Add(this.ewlabel6);
            this.PanelPregunta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.PanelPregunta.Location = new System.Drawing.Point(0, 172);
            this.PanelPregunta.Margin = new System.Windows.Forms.Padding(0);
            this.PanelPregunta.Name = "PanelPregunta";
            this.PanelPregunta.Size = new System.Drawing.Size(559, 95);
            this.PanelPregunta.TabIndex = 4;
            // 
            // ewlabelTituloPregunta
            // 
            this.ewlabelTituloPregunta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTituloPregunta.AutoSize = true;
            this.ewlabelTituloPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTituloPregunta.Location = new System.Drawing.Point(4, 12);
            this.ewlabelTituloPregunta.Name = "ewlabelTituloPregunta";
            this.ewlabelTituloPregunta.Size = new System.Drawing.Size(552, 17);
            this.ewlabelTituloPregunta.TabIndex = 4;
            this.ewlabelTituloPregunta.Text = "Define pregunta y respuesta de control para recuperar contraseña en caso de no recordarla:";
            // 
            // ewtbRespuestaControl
            // 
            this.ewtbRespuestaControl._CanChangeStyle = false;
            this.ewtbRespuestaControl._DescripcionError = "";
            this.ewtbRespuestaControl._DescripcionOpcional = null;
            this.ewtbRespuestaControl._EditMode = false;
            this.ewtbRespuestaControl._ErrorValidation = false;
            this.ewtbRespuestaControl._EsOpcionalConfigUser = false;
            this.ewtbRespuestaControl._NoMostrarTecladoTactil = false;
            this.ewtbRespuestaControl._PasswordChar = '\0';
            this.ewtbRespuestaControl._PermitirConfigUser = true;
            this.ewtbRespuestaControl._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtbRespuestaControl._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtbRespuestaControl._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtbRespuestaControl._SoloNumeros = false;
            this.ewtbRespuestaControl._Tactil_Teclat_Numeric = false;
            this.ewtbRespuestaControl._Tooltip = "";
            this.ewtbRespuestaControl._UsuarioPermiteConfigUser = false;
            this.ewtbRespuestaControl.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbRespuestaControl.Location = new System.Drawing.Point(160, 70);
            this.ewtbRespuestaControl.Name = "ewtbRespuestaControl";
            this.ewtbRespuestaControl.Size = new System.Drawing.Size(396, 22);
            this.ewtbRespuestaControl.TabIndex = 3;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(4, 36);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(63, 17);
            this.ewlabel5.TabIndex = 0;
            this.ewlabel5.Text = "Pregunta:";
            // 
            // ewtbPreguntaControl
            // 
            this.ewtbPreguntaControl._CanChangeStyle = false;
            this.ewtbPreguntaControl._DescripcionError = "";
            this.ewtbPreguntaControl._DescripcionOpcional = null;
            this.ewtbPreguntaControl._EditMode = false;
            this.ewtbPreguntaControl._ErrorValidation = false;
            this.ewtbPreguntaControl._EsOpcionalConfigUser = false;
            this.ewtbPreguntaControl._NoMostrarTecladoTactil = false;
            this.ewtbPreguntaControl._PasswordChar = '\0';
            this.ewtbPreguntaControl._PermitirConfigUser = true;
            this.ewtbPreguntaControl._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtbPreguntaControl._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtbPreguntaControl._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtbPreguntaControl._SoloNumeros = false;
            this.ewtbPreguntaControl._Tactil_Teclat_Numeric = false;
            this.ewtbPreguntaControl._Tooltip = "";
            this.ewtbPreguntaControl._UsuarioPermiteConfigUser = false;
            this.ewtbPreguntaControl.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbPreguntaControl.Location = new System.Drawing.Point(160, 34);
            this.ewtbPreguntaControl.Name = "ewtbPreguntaControl";
            this.ewtbPreguntaControl.Size = new System.Drawing.Size(396, 22);
            this.ewtbPreguntaControl.TabIndex = 1;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(4, 72);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(71, 17);
            this.ewlabel6.TabIndex = 2;
            this.ewlabel6.Text = "Respuesta:";
            // 
            // panelAdminCloud
            // 
            this.panelAdminCloud._Panel.AllowDrop = true;
            this.panelAdminCloud._Panel.Controls.Add(this.chkIsAdmin);
            this.panelAdminCloud._Panel.Controls.Add(this.adminCloudServices1);
            this.panelAdminCloud._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAdminCloud._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAdminCloud._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelAdminCloud._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelAdminCloud._Panel.Name = "_Panel";
            this.panelAdminCloud._Panel.Size = new System.Drawing.Size(737, 97);
            this.panelAdminCloud._Panel.TabIndex = 1;
            this.panelAdminCloud._Titulo = "Administrador de la cuenta de servicios cloud";
            this.panelAdminCloud.AllowDrop = true;
            this.panelAdminCloud.BackColor = System.Drawing.SystemColors.Control;
            this.panelAdminCloud.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAdminCloud.Location = new System.Drawing.Point(0, 272);
            this.panelAdminCloud.Margin = new System.Windows.Forms.Padding(0);
            this.panelAdminCloud.Name = "panelAdminCloud";
            this.panelAdminCloud.Size = new System.Drawing.Size(737, 97);
            this.panelAdminCloud.TabIndex = 7;
            // 
            // chkIsAdmin
            // 
            this.chkIsAdmin._DescripcionError = "";
            this.chkIsAdmin._DescripcionOpcional = null;
            this.chkIsAdmin._EditMode = false;
            this.chkIsAdmin._EsOpcionalConfigUser = false;
            this.chkIsAdmin._GuardarEnSettings = false;
            this.chkIsAdmin._OpcionConfiguracion = "";
            this.chkIsAdmin._PermitirConfigUser = true;
            this.chkIsAdmin._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkIsAdmin._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkIsAdmin._UsuarioPermiteConfigUser = false;
            this.chkIsAdmin.AutoSize = true;
            this.chkIsAdmin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkIsAdmin.Location = new System.Drawing.Point(3, 46);
            this.chkIsAdmin.Name = "chkIsAdmin";
            this.chkIsAdmin.Size = new System.Drawing.Size(276, 21);
            this.chkIsAdmin.TabIndex = 1;
            this.chkIsAdmin.Text = "El usuario es el administrador de la cuenta";
            this.chkIsAdmin.UseVisualStyleBackColor = true;
            // 
            // adminCloudServices1
            // 
            this.adminCloudServices1.Location = new System.Drawing.Point(0, 162);
            this.adminCloudServices1.Margin = new System.Windows.Forms.Padding(16, 26, 16, 26);
            this.adminCloudServices1.MostrarControlesAdministrador = false;
            this.adminCloudServices1.Name = "adminCloudServices1";
            this.adminCloudServices1.Size = new System.Drawing.Size(1162, 113);
            this.adminCloudServices1.TabIndex = 0;
            // 
            // cuentaSageMante
            // 
            this.cuentaSageMante._CodigoCargadoVisual = "";
            this.cuentaSageMante._ewMante = null;
            this.cuentaSageMante._MostrarLabelAyuda = false;
            this.cuentaSageMante._SoloVincular = false;
            this.cuentaSageMante.Location = new System.Drawing.Point(8, 3);
            this.cuentaSageMante.Name = "cuentaSageMante";
            this.cuentaSageMante.Size = new System.Drawing.Size(735, 113);
            this.cuentaSageMante.TabIndex = 0;
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = System.Drawing.SystemColors.Control;
            this.tpModulos.Location = new System.Drawing.Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Size = new System.Drawing.Size(629, 197);
            this.tpModulos.TabIndex = 3;
            this.tpModulos.Text = "Add-ons";
            // 
            // tpUsabilidad
            // 
            this.tpUsabilidad.BackColor = System.Drawing.SystemColors.Control;
            this.tpUsabilidad.Controls.Add(this.ewPanelTitulo2);
            this.tpUsabilidad.Location = new System.Drawing.Point(4, 28);
            this.tpUsabilidad.Name = "tpUsabilidad";
            this.tpUsabilidad.Size = new System.Drawing.Size(772, 553);
            this.tpUsabilidad.TabIndex = 5;
            this.tpUsabilidad.Text = "Usabilidad";
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewpanel6);
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(738, 92);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Opciones Usabilidad";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(19, 10);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(738, 92);
            this.ewPanelTitulo2.TabIndex = 2;
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.btnGuardarPosicion);
            this.ewpanel6.Controls.Add(this.chkGuardarPosicion);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(738, 92);
            this.ewpanel6.TabIndex = 0;
            // 
            // btnGuardarPosicion
            // 
            this.btnGuardarPosicion._NavegadorExterno = false;
            this.btnGuardarPosicion._UrlMasInformacion = null;
            this.btnGuardarPosicion._UrlWeb = null;
            this.btnGuardarPosicion.Location = new System.Drawing.Point(303, 32);
            this.btnGuardarPosicion.Margin = new System.Windows.Forms.Padding(0);
            this.btnGuardarPosicion.Name = "btnGuardarPosicion";
            this.btnGuardarPosicion.Size = new System.Drawing.Size(27, 27);
            this.btnGuardarPosicion.TabIndex = 71;
            // 
            // chkGuardarPosicion
            // 
            this.chkGuardarPosicion._DescripcionError = "";
            this.chkGuardarPosicion._DescripcionOpcional = null;
            this.chkGuardarPosicion._EditMode = false;
            this.chkGuardarPosicion._EsOpcionalConfigUser = false;
            this.chkGuardarPosicion._GuardarEnSettings = false;
            this.chkGuardarPosicion._OpcionConfiguracion = "";
            this.chkGuardarPosicion._PermitirConfigUser = true;
            this.chkGuardarPosicion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkGuardarPosicion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkGuardarPosicion._UsuarioPermiteConfigUser = false;
            this.chkGuardarPosicion.AutoSize = true;
            this.chkGuardarPosicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkGuardarPosicion.Location = new System.Drawing.Point(24, 39);
            this.chkGuardarPosicion.Name = "chkGuardarPosicion";
            this.chkGuardarPosicion.Size = new System.Drawing.Size(267, 20);
            this.chkGuardarPosicion.TabIndex = 8;
            this.chkGuardarPosicion.Text = "Guardar posición y tamaño de formularios";
            this.chkGuardarPosicion.UseVisualStyleBackColor = true;
            // 
            // ewPanelDireccion
            // 
            this.ewPanelDireccion._Panel.Controls.Add(this.ewpanel5);
            this.ewPanelDireccion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDireccion._Panel.Name = "_Panel";
            this.ewPanelDireccion._Panel.Size = new System.Drawing.Size(735, 254);
            this.ewPanelDireccion._Panel.TabIndex = 1;
            this.ewPanelDireccion._Titulo = "Datos dirección";
            this.ewPanelDireccion.AllowDrop = true;
            this.ewPanelDireccion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDireccion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDireccion.Location = new System.Drawing.Point(19, 259);
            this.ewPanelDireccion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDireccion.Name = "ewPanelDireccion";
            this.ewPanelDireccion.Size = new System.Drawing.Size(738, 271);
            this.ewPanelDireccion.TabIndex = 4;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewlabel14);
            this.ewpanel5.Controls.Add(this.txtPaises);
            this.ewpanel5.Controls.Add(this.ewlabel15);
            this.ewpanel5.Controls.Add(this.ewlabel16);
            this.ewpanel5.Controls.Add(this.ewlabel17);
            this.ewpanel5.Controls.Add(this.txtCodPos);
            this.ewpanel5.Controls.Add(this.txtDireccion);
            this.ewpanel5.Controls.Add(this.ewlabel18);
            this.ewpanel5.Controls.Add(this.txtProvincia);
            this.ewpanel5.Controls.Add(this.txtPoblacion);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 3);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(738, 237);
            this.ewpanel5.TabIndex = 2;
            // 
            // ewlabel14
            // 
            this.ewlabel14._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel14.AutoSize = true;
            this.ewlabel14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel14.Location = new System.Drawing.Point(4, 174);
            this.ewlabel14.Name = "ewlabel14";
            this.ewlabel14.Size = new System.Drawing.Size(34, 17);
            this.ewlabel14.TabIndex = 26;
            this.ewlabel14.Text = "País:";
            // 
            // txtPaises
            // 
            this.txtPaises._Alto_Despleg_Combo = 106;
            this.txtPaises._Ancho_Despleg_Combo = 197;
            this.txtPaises._AnchoCombo = 0;
            this.txtPaises._Autoload_Mante_FirstValue = false;
            this.txtPaises._Browser_Campo_Predet = "NOMBRE";
            this.txtPaises._Browser_Campos = "CODIGO,NOMBRE";
            this.txtPaises._Browser_Clave = "CODIGO";
            this.txtPaises._Browser_Database = "COMUNES";
            this.txtPaises._Browser_Tabla = "PAISES";
            this.txtPaises._Browser_Titulo = "Listado de paises";
            this.txtPaises._Browser_Titulos_Campos = "Código,Nombre";
            this.txtPaises._CaracterAncho = ' ';
            this.txtPaises._Clave = "CODIGO";
            this.txtPaises._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPaises._ColumnasMultiLine")));
            this.txtPaises._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPaises._CrearManteSiCodigoNoExiste = true;
            this.txtPaises._Database = "COMUNES";
            this.txtPaises._DesactivarRespuestasAutomaticas = false;
            this.txtPaises._DescripcionError = "";
            this.txtPaises._DescripcionOpcional = null;
            this.txtPaises._EditMode = false;
            this.txtPaises._EsOpcionalConfigUser = false;
            this.txtPaises._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises._Len = 3;
            this.txtPaises._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPaises._ListaTodosCodigos")));
            this.txtPaises._Mante = "PAISES";
            this.txtPaises._Mensaje_No_Existe = "El código de país no existe";
            this.txtPaises._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPaises._Mostrar_Mensaje = true;
            this.txtPaises._Nombre = "NOMBRE";
            this.txtPaises._PermitirConfigUser = true;
            this.txtPaises._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPaises._Relleno = '0';
            this.txtPaises._Tabla = "PAISES";
            this.txtPaises._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPaises._UsuarioPermiteConfigUser = false;
            this.txtPaises._Valor_Vacio = true;
            this.txtPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises.Location = new System.Drawing.Point(160, 170);
            this.txtPaises.Margin = new System.Windows.Forms.Padding(2);
            this.txtPaises.Name = "txtPaises";
            this.txtPaises.Size = new System.Drawing.Size(433, 25);
            this.txtPaises.TabIndex = 22;
            // 
            // ewlabel15
            // 
            this.ewlabel15._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel15.AutoSize = true;
            this.ewlabel15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel15.Location = new System.Drawing.Point(4, 140);
            this.ewlabel15.Name = "ewlabel15";
            this.ewlabel15.Size = new System.Drawing.Size(63, 17);
            this.ewlabel15.TabIndex = 25;
            this.ewlabel15.Text = "Provincia:";
            // 
            // ewlabel16
            // 
            this.ewlabel16._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel16.AutoSize = true;
            this.ewlabel16.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel16.Location = new System.Drawing.Point(4, 107);
            this.ewlabel16.Name = "ewlabel16";
            this.ewlabel16.Size = new System.Drawing.Size(68, 17);
            this.ewlabel16.TabIndex = 24;
            this.ewlabel16.Text = "Población:";
            // 
            // ewlabel17
            // 
            this.ewlabel17._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel17.AutoSize = true;
            this.ewlabel17.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel17.Location = new System.Drawing.Point(4, 73);
            this.ewlabel17.Name = "ewlabel17";
            this.ewlabel17.Size = new System.Drawing.Size(61, 17);
            this.ewlabel17.TabIndex = 22;
            this.ewlabel17.Text = "C. Postal:";
            // 
            // txtCodPos
            // 
            this.txtCodPos._Alto_Despleg_Combo = 106;
            this.txtCodPos._Ancho_Despleg_Combo = 197;
            this.txtCodPos._AnchoCombo = 0;
            this.txtCodPos._Autoload_Mante_FirstValue = false;
            this.txtCodPos._Browser_Campo_Predet = "poblacion";
            this.txtCodPos._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPos._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPos._Browser_Tabla = "codpos";
            this.txtCodPos._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPos._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            this.txtCodPos._CaracterAncho = ' ';
            this.txtCodPos._Clave = "codigo";
            this.txtCodPos._CodigosDiccionarioBrowser = false;
            this.txtCodPos._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodPos._ColumnasMultiLine")));
            this.txtCodPos._Concepto = "poblacion";
            this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPos._CrearManteSiCodigoNoExiste = true;
            this.txtCodPos._Database = "gestion";
            this.txtCodPos._DesactivarRespuestasAutomaticas = false;
            this.txtCodPos._DescripcionError = "";
            this.txtCodPos._DescripcionOpcional = null;
            this.txtCodPos._EditMode = false;
            this.txtCodPos._Esconder_Label = true;
            this.txtCodPos._EsOpcionalConfigUser = false;
            this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos._Len = 10;
            this.txtCodPos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPos._ListaTodosCodigos")));
            this.txtCodPos._Mante = "codpos";
            this.txtCodPos._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPos._Mostrar_Mensaje = true;
            this.txtCodPos._Nombre = "poblacion";
            this.txtCodPos._PermitirConfigUser = true;
            this.txtCodPos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPos._Tabla = "codpos";
            this.txtCodPos._TextBoxFixedWidth = 0;
            this.txtCodPos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPos._UsuarioPermiteConfigUser = false;
            this.txtCodPos._Valor_Vacio = true;
            this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos.Location = new System.Drawing.Point(160, 70);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(433, 25);
            this.txtCodPos.TabIndex = 19;
            // 
            // txtDireccion
            // 
            this.txtDireccion._CanChangeStyle = false;
            this.txtDireccion._DescripcionError = "";
            this.txtDireccion._DescripcionOpcional = null;
            this.txtDireccion._EditMode = false;
            this.txtDireccion._ErrorValidation = false;
            this.txtDireccion._EsOpcionalConfigUser = false;
            this.txtDireccion._NoMostrarTecladoTactil = false;
            this.txtDireccion._PasswordChar = '\0';
            this.txtDireccion._PermitirConfigUser = true;
            this.txtDireccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDireccion._SoloNumeros = false;
            this.txtDireccion._Tactil_Teclat_Numeric = false;
            this.txtDireccion._Tooltip = "";
            this.txtDireccion._UsuarioPermiteConfigUser = false;
            this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDireccion.Location = new System.Drawing.Point(160, 36);
            this.txtDireccion.MaxLength = 30;
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(433, 24);
            this.txtDireccion.TabIndex = 18;
            // 
            // ewlabel18
            // 
            this.ewlabel18._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel18.AutoSize = true;
            this.ewlabel18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel18.Location = new System.Drawing.Point(4, 39);
            this.ewlabel18.Name = "ewlabel18";
            this.ewlabel18.Size = new System.Drawing.Size(65, 17);
            this.ewlabel18.TabIndex = 20;
            this.ewlabel18.Text = "Dirección:";
            // 
            // txtProvincia
            // 
            this.txtProvincia._CanChangeStyle = false;
            this.txtProvincia._DescripcionError = "";
            this.txtProvincia._DescripcionOpcional = null;
            this.txtProvincia._EditMode = false;
            this.txtProvincia._ErrorValidation = false;
            this.txtProvincia._EsOpcionalConfigUser = false;
            this.txtProvincia._NoMostrarTecladoTactil = false;
            this.txtProvincia._PasswordChar = '\0';
            this.txtProvincia._PermitirConfigUser = true;
            this.txtProvincia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtProvincia._SoloNumeros = false;
            this.txtProvincia._Tactil_Teclat_Numeric = false;
            this.txtProvincia._Tooltip = "";
            this.txtProvincia._UsuarioPermiteConfigUser = false;
            this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProvincia.Location = new System.Drawing.Point(160, 137);
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new System.Drawing.Size(433, 24);
            this.txtProvincia.TabIndex = 21;
            // 
            // txtPoblacion
            // 
            this.txtPoblacion._CanChangeStyle = false;
            this.txtPoblacion._DescripcionError = "";
            this.txtPoblacion._DescripcionOpcional = null;
            this.txtPoblacion._EditMode = false;
            this.txtPoblacion._ErrorValidation = false;
            this.txtPoblacion._EsOpcionalConfigUser = false;
            this.txtPoblacion._NoMostrarTecladoTactil = false;
            this.txtPoblacion._PasswordChar = '\0';
            this.txtPoblacion._PermitirConfigUser = true;
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPoblacion._SoloNumeros = false;
            this.txtPoblacion._Tactil_Teclat_Numeric = false;
            this.txtPoblacion._Tooltip = "";
            this.txtPoblacion._UsuarioPermiteConfigUser = false;
            this.txtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPoblacion.Location = new System.Drawing.Point(160, 104);
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new System.Drawing.Size(433, 24);
            this.txtPoblacion.TabIndex = 20;
            // 
            // tpPreferencias
            // 
            this.tpPreferencias.BackColor = System.Drawing.SystemColors.Control;
            this.tpPreferencias.Controls.Add(this.gridPreferenciasUsuarios);
            this.tpPreferencias.Location = new System.Drawing.Point(4, 28);
            this.tpPreferencias.Name = "tpPreferencias";
            this.tpPreferencias.Size = new System.Drawing.Size(772, 553);
            this.tpPreferencias.TabIndex = 6;
            this.tpPreferencias.Text = "Preferencias";
            // 
            // gridPreferenciasUsuarios
            // 
            this.gridPreferenciasUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPreferenciasUsuarios.Location = new System.Drawing.Point(0, 0);
            this.gridPreferenciasUsuarios.Name = "gridPreferenciasUsuarios";
            this.gridPreferenciasUsuarios.Size = new System.Drawing.Size(772, 553);
            this.gridPreferenciasUsuarios.TabIndex = 0;
            // 
            // frmUsuarioMante
            // 
            this._Error_Delete = "No se ha podido eliminar el usuario.";
            this._IncrementoAltoPanelClaves = 1;
            this._Pregunta_Borrar = "¿Seguro que desea eliminar el usuario?";
            this._TituloCabecera = "Usuarios";
            this._TituloMenu = "Usuario";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 771);
            this.MinimumSize = new System.Drawing.Size(780, 720);
            this.Name = "frmUsuarioMante";
            this.Text = "Mantenimiento de usuarios";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpEmailDirecto.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImage)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelGeneral._Panel.ResumeLayout(false);
            this.ewPanelGeneral.ResumeLayout(false);
            this.tpCuentaSage.ResumeLayout(false);
            this.TableLayoutGeneral.ResumeLayout(false);
            this.TableLayoutGeneral.PerformLayout();
            this.ewPanelPassword.ResumeLayout(false);
            this.ewPanelPregunta.ResumeLayout(false);
            this.PanelPregunta.ResumeLayout(false);
            this.PanelPregunta.PerformLayout();
            this.panelAdminCloud._Panel.ResumeLayout(false);
            this.panelAdminCloud._Panel.PerformLayout();
            this.panelAdminCloud.ResumeLayout(false);
            this.tpUsabilidad.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewPanelDireccion._Panel.ResumeLayout(false);
            this.ewPanelDireccion.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.tpPreferencias.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tpEmailDirecto;
        private brinoria.objetos.ewpicturebox ewImage;
        private brinoria.objetos.ewbutton btShowImg;
        private brinoria.objetos.ewbutton btFileOpen;
        private brinoria.objetos.ewtextbox txtFoto;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtEmail txtEmail;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneral;
        private brinoria.objetos.ewpanel ewpanel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private brinoria.objetos.ewtextbox txtTelefonoPersona;
        private brinoria.objetos.ewlabel lblTelefono;
        private brinoria.objetos.ewtextbox txtNombrePersona;
        private brinoria.objetos.ewtextbox txtApellidosPersona;
        private brinoria.objetos.ewlabel lblApellidos;
        private brinoria.objetos.ewlabel lblNombrePersona;
        private brinoria.objetos.ewpanel ewpanel2;
        private System.Windows.Forms.TabPage tpCuentaSage;
        private brinoria.usuario.UserControls.CuentaSageMante cuentaSageMante;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.txtbox.UserControls.cmbTipoUsuario cmbTipoUsuario1;
        private System.Windows.Forms.TabPage tpModulos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewtextbox ewTxtEmailsCCO;
        private brinoria.objetos.ewlabel ewlabel12;
        private brinoria.objetos.ewtextbox ewTxtEmailsCC;
        private brinoria.objetos.ewlabel ewlabel13;
        private System.Windows.Forms.TabPage tpUsabilidad;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewcheckbox chkGuardarPosicion;
        private brinoria.botones.UserControls.btInfo btnGuardarPosicion;
        private brinoria.objetos.UserControls.EmailConfig _oEmailConfig;
        private brinoria.objetos.ewtablelayoutpanel TableLayoutGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPassword;
        private brinoria.objetos.ewpanel PanelPregunta;
        private brinoria.objetos.ewtextbox ewtbRespuestaControl;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtextbox ewtbPreguntaControl;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPregunta;
        private brinoria.usuario.UserControls.ewPasswordFlowPanel _oFlowPwd;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDireccion;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewlabel ewlabel14;
        private brinoria.txtbox.UserControls.txtPaises txtPaises;
        private brinoria.objetos.ewlabel ewlabel15;
        private brinoria.objetos.ewlabel ewlabel16;
        private brinoria.objetos.ewlabel ewlabel17;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.objetos.ewtextbox txtDireccion;
        private brinoria.objetos.ewlabel ewlabel18;
        private brinoria.objetos.ewtextbox txtProvincia;
        private brinoria.objetos.ewtextbox txtPoblacion;
        private brinoria.objetos.ewlabel ewlabelTituloPregunta;
        private brinoria.objetos.UserControls.ewPanelTitulo panelAdminCloud;
        private CallaBex.S50.TalteTix.Visual.AdminCloudServices adminCloudServices1;
        private brinoria.objetos.ewcheckbox chkIsAdmin;
        private System.Windows.Forms.TabPage tpPreferencias;
        private brinoria.usuario.UserControls.GridPreferenciasUsuarios gridPreferenciasUsuarios;
    }
}
