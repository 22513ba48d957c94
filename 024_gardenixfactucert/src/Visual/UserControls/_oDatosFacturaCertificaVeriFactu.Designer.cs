namespace gardenix.factucert.Visual.UserControls
{
    partial class _oDatosFacturaCertificaVeriFactu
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
            this.ewToolTipDatos = new brinoria.objetos.ewToolTip();
            this.ewpanelTerritorio = new brinoria.objetos.ewpanel();
            this.ewcomboboxTerritorio = new brinoria.objetos.ewcombobox();
            this.ewlabelTerritorio = new brinoria.objetos.ewlabel();
            this.ewpanelSistemaCertificacion = new brinoria.objetos.ewpanel();
            this.ewcomboboxSistema = new brinoria.objetos.ewcombobox();
            this.ewlabelSistemaCertificacion = new brinoria.objetos.ewlabel();
            this.ewPanelTituloIdentificacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloInformacionFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelEstado = new brinoria.objetos.ewpanel();
            this.ewlblEstadoFactura = new brinoria.objetos.ewlabel();
            this.ewlblEstado = new brinoria.objetos.ewlabel();
            this.ewpanelCodigoSeguro = new brinoria.objetos.ewpanel();
            this.txtCodigoSeguro = new brinoria.objetos.ewtextbox();
            this.ewlabelCodigoSeguro = new brinoria.objetos.ewlabel();
            this.ewpanelQR = new brinoria.objetos.ewpanel();
            this.lnkAccesoAEAT = new System.Windows.Forms.LinkLabel();
            this.ewlblEntornoEnvio = new brinoria.objetos.ewlabel();
            this.ewImagenQR = new brinoria.objetos.ewImagen();
            this.ewtextboxFechaExpedicion = new brinoria.objetos.ewtextbox();
            this.ewlblFechaRegistro = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelFactura = new brinoria.objetos.ewtablelayoutpanel();
            this.txtFactura = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.tableLayoutPanelDatos = new System.Windows.Forms.TableLayoutPanel();
            this.ewpanelFichero = new brinoria.objetos.ewpanel();
            this.btVerDocumento = new brinoria.objetos.ewbutton();
            this.txtFichero = new brinoria.objetos.ewtextbox();
            this.ewlabelFichero = new brinoria.objetos.ewlabel();
            this.ewpanelFechaExpedicion = new brinoria.objetos.ewpanel();
            this.ewpanelTerminal = new brinoria.objetos.ewpanel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtTerminal = new brinoria.objetos.ewtextbox();
            this.ewpanelTerritorio.SuspendLayout();
            this.ewpanelSistemaCertificacion.SuspendLayout();
            this.ewPanelTituloIdentificacion.SuspendLayout();
            this.ewPanelTituloInformacionFactura.SuspendLayout();
            this.ewpanelEstado.SuspendLayout();
            this.ewpanelCodigoSeguro.SuspendLayout();
            this.ewpanelQR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenQR)).BeginInit();
            this.ewtablelayoutpanelFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.tableLayoutPanelDatos.SuspendLayout();
            this.ewpanelFichero.SuspendLayout();
            this.ewpanelFechaExpedicion.SuspendLayout();
            this.ewpanelTerminal.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelTerritorio
            // 
            this.ewpanelTerritorio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTerritorio.Controls.Add(this.ewcomboboxTerritorio);
            this.ewpanelTerritorio.Controls.Add(this.ewlabelTerritorio);
            this.ewpanelTerritorio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTerritorio.Location = new System.Drawing.Point(10, 398);
            this.ewpanelTerritorio.Name = "ewpanelTerritorio";
            this.ewpanelTerritorio.Size = new System.Drawing.Size(535, 33);
            this.ewpanelTerritorio.TabIndex = 4;
            // 
            // ewcomboboxTerritorio
            // 
            this.ewcomboboxTerritorio._DescripcionError = "";
            this.ewcomboboxTerritorio._DescripcionOpcional = null;
            this.ewcomboboxTerritorio._EditMode = false;
            this.ewcomboboxTerritorio._ErrorValidation = false;
            this.ewcomboboxTerritorio._EsOpcionalConfigUser = false;
            this.ewcomboboxTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcomboboxTerritorio._PermitirConfigUser = true;
            this.ewcomboboxTerritorio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTerritorio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTerritorio._UsuarioPermiteConfigUser = false;
            this.ewcomboboxTerritorio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTerritorio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTerritorio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTerritorio.FormattingEnabled = true;
            this.ewcomboboxTerritorio.Location = new System.Drawing.Point(199, 5);
            this.ewcomboboxTerritorio.Name = "ewcomboboxTerritorio";
            this.ewcomboboxTerritorio.Size = new System.Drawing.Size(252, 24);
            this.ewcomboboxTerritorio.TabIndex = 5;
            // 
            // ewlabelTerritorio
            // 
            this.ewlabelTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelTerritorio.AutoSize = true;
            this.ewlabelTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTerritorio.Location = new System.Drawing.Point(7, 7);
            this.ewlabelTerritorio.Name = "ewlabelTerritorio";
            this.ewlabelTerritorio.Size = new System.Drawing.Size(65, 17);
            this.ewlabelTerritorio.TabIndex = 0;
            this.ewlabelTerritorio.Text = "Territorio:";
            // 
            // ewpanelSistemaCertificacion
            // 
            this.ewpanelSistemaCertificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelSistemaCertificacion.Controls.Add(this.ewcomboboxSistema);
            this.ewpanelSistemaCertificacion.Controls.Add(this.ewlabelSistemaCertificacion);
            this.ewpanelSistemaCertificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelSistemaCertificacion.Location = new System.Drawing.Point(10, 366);
            this.ewpanelSistemaCertificacion.Name = "ewpanelSistemaCertificacion";
            this.ewpanelSistemaCertificacion.Size = new System.Drawing.Size(535, 26);
            this.ewpanelSistemaCertificacion.TabIndex = 3;
            // 
            // ewcomboboxSistema
            // 
            this.ewcomboboxSistema._DescripcionError = "";
            this.ewcomboboxSistema._DescripcionOpcional = null;
            this.ewcomboboxSistema._EditMode = false;
            this.ewcomboboxSistema._ErrorValidation = false;
            this.ewcomboboxSistema._EsOpcionalConfigUser = false;
            this.ewcomboboxSistema._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcomboboxSistema._PermitirConfigUser = true;
            this.ewcomboboxSistema._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxSistema._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxSistema._UsuarioPermiteConfigUser = false;
            this.ewcomboboxSistema.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxSistema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxSistema.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxSistema.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxSistema.FormattingEnabled = true;
            this.ewcomboboxSistema.Location = new System.Drawing.Point(198, 3);
            this.ewcomboboxSistema.Name = "ewcomboboxSistema";
            this.ewcomboboxSistema.Size = new System.Drawing.Size(252, 24);
            this.ewcomboboxSistema.TabIndex = 3;
            // 
            // ewlabelSistemaCertificacion
            // 
            this.ewlabelSistemaCertificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelSistemaCertificacion.AutoSize = true;
            this.ewlabelSistemaCertificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSistemaCertificacion.Location = new System.Drawing.Point(6, 6);
            this.ewlabelSistemaCertificacion.Name = "ewlabelSistemaCertificacion";
            this.ewlabelSistemaCertificacion.Size = new System.Drawing.Size(148, 17);
            this.ewlabelSistemaCertificacion.TabIndex = 0;
            this.ewlabelSistemaCertificacion.Text = "Sistema de certificación:";
            // 
            // ewPanelTituloIdentificacion
            // 
            this.ewPanelTituloIdentificacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIdentificacion._Panel.Name = "_Panel";
            this.ewPanelTituloIdentificacion._Panel.Size = new System.Drawing.Size(200, 1653);
            this.ewPanelTituloIdentificacion._Panel.TabIndex = 1;
            this.ewPanelTituloIdentificacion._Titulo = "Identificación del sistema de certificación";
            this.ewPanelTituloIdentificacion.AllowDrop = true;
            this.ewPanelTituloIdentificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloIdentificacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIdentificacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIdentificacion.Location = new System.Drawing.Point(7, 331);
            this.ewPanelTituloIdentificacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIdentificacion.Name = "ewPanelTituloIdentificacion";
            this.ewPanelTituloIdentificacion.Size = new System.Drawing.Size(541, 29);
            this.ewPanelTituloIdentificacion.TabIndex = 24;
            this.ewPanelTituloIdentificacion.TabStop = false;
            // 
            // ewPanelTituloInformacionFactura
            // 
            this.ewPanelTituloInformacionFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInformacionFactura._Panel.Name = "_Panel";
            this.ewPanelTituloInformacionFactura._Panel.Size = new System.Drawing.Size(200, 1653);
            this.ewPanelTituloInformacionFactura._Panel.TabIndex = 1;
            this.ewPanelTituloInformacionFactura._Titulo = "Información de la factura";
            this.ewPanelTituloInformacionFactura.AllowDrop = true;
            this.ewPanelTituloInformacionFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloInformacionFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloInformacionFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloInformacionFactura.Location = new System.Drawing.Point(7, 7);
            this.ewPanelTituloInformacionFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloInformacionFactura.Name = "ewPanelTituloInformacionFactura";
            this.ewPanelTituloInformacionFactura.Size = new System.Drawing.Size(541, 29);
            this.ewPanelTituloInformacionFactura.TabIndex = 22;
            this.ewPanelTituloInformacionFactura.TabStop = false;
            // 
            // ewpanelEstado
            // 
            this.ewpanelEstado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelEstado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEstado.Controls.Add(this.ewlblEstadoFactura);
            this.ewpanelEstado.Controls.Add(this.ewlblEstado);
            this.ewpanelEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEstado.Location = new System.Drawing.Point(7, 199);
            this.ewpanelEstado.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEstado.Name = "ewpanelEstado";
            this.ewpanelEstado.Size = new System.Drawing.Size(541, 30);
            this.ewpanelEstado.TabIndex = 6;
            // 
            // ewlblEstadoFactura
            // 
            this.ewlblEstadoFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblEstadoFactura.AutoSize = true;
            this.ewlblEstadoFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEstadoFactura.Location = new System.Drawing.Point(187, 7);
            this.ewlblEstadoFactura.Name = "ewlblEstadoFactura";
            this.ewlblEstadoFactura.Size = new System.Drawing.Size(90, 17);
            this.ewlblEstadoFactura.TabIndex = 1;
            this.ewlblEstadoFactura.Text = "No certificada";
            // 
            // ewlblEstado
            // 
            this.ewlblEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblEstado.AutoSize = true;
            this.ewlblEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEstado.Location = new System.Drawing.Point(4, 7);
            this.ewlblEstado.Name = "ewlblEstado";
            this.ewlblEstado.Size = new System.Drawing.Size(51, 17);
            this.ewlblEstado.TabIndex = 0;
            this.ewlblEstado.Text = "Estado:";
            // 
            // ewpanelCodigoSeguro
            // 
            this.ewpanelCodigoSeguro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCodigoSeguro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCodigoSeguro.Controls.Add(this.txtCodigoSeguro);
            this.ewpanelCodigoSeguro.Controls.Add(this.ewlabelCodigoSeguro);
            this.ewpanelCodigoSeguro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCodigoSeguro.Location = new System.Drawing.Point(7, 135);
            this.ewpanelCodigoSeguro.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCodigoSeguro.Name = "ewpanelCodigoSeguro";
            this.ewpanelCodigoSeguro.Size = new System.Drawing.Size(541, 30);
            this.ewpanelCodigoSeguro.TabIndex = 4;
            // 
            // txtCodigoSeguro
            // 
            this.txtCodigoSeguro._CanChangeStyle = false;
            this.txtCodigoSeguro._DescripcionError = "";
            this.txtCodigoSeguro._DescripcionOpcional = null;
            this.txtCodigoSeguro._EditMode = false;
            this.txtCodigoSeguro._ErrorValidation = false;
            this.txtCodigoSeguro._EsOpcionalConfigUser = false;
            this.txtCodigoSeguro._NoMostrarTecladoTactil = false;
            this.txtCodigoSeguro._PasswordChar = '\0';
            this.txtCodigoSeguro._PermitirConfigUser = true;
            this.txtCodigoSeguro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtCodigoSeguro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoSeguro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCodigoSeguro._SoloNumeros = false;
            this.txtCodigoSeguro._Tactil_Teclat_Numeric = false;
            this.txtCodigoSeguro._Tooltip = "";
            this.txtCodigoSeguro._UsuarioPermiteConfigUser = false;
            this.txtCodigoSeguro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCodigoSeguro.Location = new System.Drawing.Point(190, 5);
            this.txtCodigoSeguro.Name = "txtCodigoSeguro";
            this.txtCodigoSeguro.Size = new System.Drawing.Size(267, 22);
            this.txtCodigoSeguro.TabIndex = 4;
            this.txtCodigoSeguro.TabStop = false;
            // 
            // ewlabelCodigoSeguro
            // 
            this.ewlabelCodigoSeguro._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelCodigoSeguro.AutoSize = true;
            this.ewlabelCodigoSeguro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCodigoSeguro.Location = new System.Drawing.Point(4, 6);
            this.ewlabelCodigoSeguro.Name = "ewlabelCodigoSeguro";
            this.ewlabelCodigoSeguro.Size = new System.Drawing.Size(187, 17);
            this.ewlabelCodigoSeguro.TabIndex = 0;
            this.ewlabelCodigoSeguro.Text = "Código seguro de verificación:";
            // 
            // ewpanelQR
            // 
            this.ewpanelQR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelQR.Controls.Add(this.lnkAccesoAEAT);
            this.ewpanelQR.Controls.Add(this.ewlblEntornoEnvio);
            this.ewpanelQR.Controls.Add(this.ewImagenQR);
            this.ewpanelQR.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelQR.Location = new System.Drawing.Point(10, 234);
            this.ewpanelQR.Name = "ewpanelQR";
            this.ewpanelQR.Size = new System.Drawing.Size(535, 94);
            this.ewpanelQR.TabIndex = 2;
            // 
            // lnkAccesoAEAT
            // 
            this.lnkAccesoAEAT.AutoSize = true;
            this.lnkAccesoAEAT.BackColor = System.Drawing.Color.Transparent;
            this.lnkAccesoAEAT.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lnkAccesoAEAT.LinkColor = System.Drawing.Color.Blue;
            this.lnkAccesoAEAT.Location = new System.Drawing.Point(185, 63);
            this.lnkAccesoAEAT.Name = "lnkAccesoAEAT";
            this.lnkAccesoAEAT.Size = new System.Drawing.Size(170, 17);
            this.lnkAccesoAEAT.TabIndex = 0;
            this.lnkAccesoAEAT.TabStop = true;
            this.lnkAccesoAEAT.Text = "Acceso documento en AEAT";
            this.lnkAccesoAEAT.Click += new System.EventHandler(this.lnkAccesoAEAT_Click);
            // 
            // ewlblEntornoEnvio
            // 
            this.ewlblEntornoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblEntornoEnvio._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.ewlblEntornoEnvio.BackColor = System.Drawing.Color.Green;
            this.ewlblEntornoEnvio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewlblEntornoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEntornoEnvio.ForeColor = System.Drawing.Color.White;
            this.ewlblEntornoEnvio.Location = new System.Drawing.Point(187, 7);
            this.ewlblEntornoEnvio.Name = "ewlblEntornoEnvio";
            this.ewlblEntornoEnvio.Size = new System.Drawing.Size(184, 19);
            this.ewlblEntornoEnvio.TabIndex = 1;
            this.ewlblEntornoEnvio.Visible = false;
            // 
            // ewImagenQR
            // 
            this.ewImagenQR.Location = new System.Drawing.Point(5, 1);
            this.ewImagenQR.Name = "ewImagenQR";
            this.ewImagenQR.Size = new System.Drawing.Size(100, 90);
            this.ewImagenQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ewImagenQR.TabIndex = 0;
            this.ewImagenQR.TabStop = false;
            // 
            // ewtextboxFechaExpedicion
            // 
            this.ewtextboxFechaExpedicion._CanChangeStyle = false;
            this.ewtextboxFechaExpedicion._DescripcionError = "";
            this.ewtextboxFechaExpedicion._DescripcionOpcional = null;
            this.ewtextboxFechaExpedicion._EditMode = false;
            this.ewtextboxFechaExpedicion._ErrorValidation = false;
            this.ewtextboxFechaExpedicion._EsOpcionalConfigUser = false;
            this.ewtextboxFechaExpedicion._NoMostrarTecladoTactil = false;
            this.ewtextboxFechaExpedicion._PasswordChar = '\0';
            this.ewtextboxFechaExpedicion._PermitirConfigUser = true;
            this.ewtextboxFechaExpedicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxFechaExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFechaExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFechaExpedicion._SoloNumeros = false;
            this.ewtextboxFechaExpedicion._Tactil_Teclat_Numeric = false;
            this.ewtextboxFechaExpedicion._Tooltip = "";
            this.ewtextboxFechaExpedicion._UsuarioPermiteConfigUser = false;
            this.ewtextboxFechaExpedicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxFechaExpedicion.Location = new System.Drawing.Point(190, 5);
            this.ewtextboxFechaExpedicion.Name = "ewtextboxFechaExpedicion";
            this.ewtextboxFechaExpedicion.Size = new System.Drawing.Size(175, 22);
            this.ewtextboxFechaExpedicion.TabIndex = 2;
            this.ewtextboxFechaExpedicion.TabStop = false;
            // 
            // ewlblFechaRegistro
            // 
            this.ewlblFechaRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblFechaRegistro.AutoSize = true;
            this.ewlblFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaRegistro.Location = new System.Drawing.Point(4, 7);
            this.ewlblFechaRegistro.Name = "ewlblFechaRegistro";
            this.ewlblFechaRegistro.Size = new System.Drawing.Size(113, 17);
            this.ewlblFechaRegistro.TabIndex = 0;
            this.ewlblFechaRegistro.Text = "Fecha de registro:";
            // 
            // ewtablelayoutpanelFactura
            // 
            this.ewtablelayoutpanelFactura.ColumnCount = 2;
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.ewtablelayoutpanelFactura.Controls.Add(this.txtFactura, 0, 0);
            this.ewtablelayoutpanelFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelFactura.Location = new System.Drawing.Point(188, 1);
            this.ewtablelayoutpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelFactura.Name = "ewtablelayoutpanelFactura";
            this.ewtablelayoutpanelFactura.RowCount = 1;
            this.ewtablelayoutpanelFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFactura.Size = new System.Drawing.Size(310, 29);
            this.ewtablelayoutpanelFactura.TabIndex = 33;
            // 
            // txtFactura
            // 
            this.txtFactura._Factura = "          ";
            this.txtFactura._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura._Letra = "";
            this.txtFactura._ModoCompras = false;
            this.txtFactura._ModoRectificativaVentas = false;
            this.txtFactura._Numero = "";
            this.txtFactura._ReadOnly = false;
            this.txtFactura._Valor_Vacio = false;
            this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(0, 0);
            this.txtFactura.Margin = new System.Windows.Forms.Padding(0);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFactura.Size = new System.Drawing.Size(182, 28);
            this.txtFactura.TabIndex = 1;
            this.txtFactura.TabStop = false;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewlabelFactura);
            this.ewpanelFactura.Controls.Add(this.ewtablelayoutpanelFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(7, 39);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(541, 30);
            this.ewpanelFactura.TabIndex = 0;
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFactura.Location = new System.Drawing.Point(4, 6);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFactura.TabIndex = 0;
            this.ewlabelFactura.Text = "Factura:";
            // 
            // tableLayoutPanelDatos
            // 
            this.tableLayoutPanelDatos.ColumnCount = 1;
            this.tableLayoutPanelDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelTerritorio, 0, 10);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelQR, 0, 7);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelSistemaCertificacion, 0, 9);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelEstado, 0, 6);
            this.tableLayoutPanelDatos.Controls.Add(this.ewPanelTituloIdentificacion, 0, 8);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelCodigoSeguro, 0, 4);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelFichero, 0, 5);
            this.tableLayoutPanelDatos.Controls.Add(this.ewPanelTituloInformacionFactura, 0, 0);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelFechaExpedicion, 0, 2);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelTerminal, 0, 3);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelFactura, 0, 1);
            this.tableLayoutPanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDatos.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDatos.Name = "tableLayoutPanelDatos";
            this.tableLayoutPanelDatos.Padding = new System.Windows.Forms.Padding(7, 7, 10, 0);
            this.tableLayoutPanelDatos.RowCount = 11;
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.Size = new System.Drawing.Size(558, 625);
            this.tableLayoutPanelDatos.TabIndex = 25;
            // 
            // ewpanelFichero
            // 
            this.ewpanelFichero.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFichero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFichero.Controls.Add(this.btVerDocumento);
            this.ewpanelFichero.Controls.Add(this.txtFichero);
            this.ewpanelFichero.Controls.Add(this.ewlabelFichero);
            this.ewpanelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFichero.Location = new System.Drawing.Point(7, 167);
            this.ewpanelFichero.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFichero.Name = "ewpanelFichero";
            this.ewpanelFichero.Size = new System.Drawing.Size(541, 30);
            this.ewpanelFichero.TabIndex = 5;
            // 
            // btVerDocumento
            // 
            this.btVerDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerDocumento._Tooltip = "";
            this.btVerDocumento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerDocumento.Location = new System.Drawing.Point(461, 5);
            this.btVerDocumento.Name = "btVerDocumento";
            this.btVerDocumento.Size = new System.Drawing.Size(29, 22);
            this.btVerDocumento.TabIndex = 36;
            this.btVerDocumento.UseVisualStyleBackColor = true;
            this.btVerDocumento.Click += new System.EventHandler(this.btVerDocumento_Click);
            // 
            // txtFichero
            // 
            this.txtFichero._CanChangeStyle = false;
            this.txtFichero._DescripcionError = "";
            this.txtFichero._DescripcionOpcional = null;
            this.txtFichero._EditMode = false;
            this.txtFichero._ErrorValidation = false;
            this.txtFichero._EsOpcionalConfigUser = false;
            this.txtFichero._NoMostrarTecladoTactil = false;
            this.txtFichero._PasswordChar = '\0';
            this.txtFichero._PermitirConfigUser = true;
            this.txtFichero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtFichero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFichero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFichero._SoloNumeros = false;
            this.txtFichero._Tactil_Teclat_Numeric = false;
            this.txtFichero._Tooltip = "";
            this.txtFichero._UsuarioPermiteConfigUser = false;
            this.txtFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFichero.Location = new System.Drawing.Point(190, 5);
            this.txtFichero.Name = "txtFichero";
            this.txtFichero.Size = new System.Drawing.Size(267, 22);
            this.txtFichero.TabIndex = 5;
            this.txtFichero.TabStop = false;
            // 
            // ewlabelFichero
            // 
            this.ewlabelFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelFichero.AutoSize = true;
            this.ewlabelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFichero.Location = new System.Drawing.Point(4, 7);
            this.ewlabelFichero.Name = "ewlabelFichero";
            this.ewlabelFichero.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFichero.TabIndex = 0;
            this.ewlabelFichero.Text = "Fichero:";
            // 
            // ewpanelFechaExpedicion
            // 
            this.ewpanelFechaExpedicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaExpedicion.Controls.Add(this.ewlblFechaRegistro);
            this.ewpanelFechaExpedicion.Controls.Add(this.ewtextboxFechaExpedicion);
            this.ewpanelFechaExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaExpedicion.Location = new System.Drawing.Point(7, 71);
            this.ewpanelFechaExpedicion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaExpedicion.Name = "ewpanelFechaExpedicion";
            this.ewpanelFechaExpedicion.Size = new System.Drawing.Size(541, 30);
            this.ewpanelFechaExpedicion.TabIndex = 1;
            // 
            // ewpanelTerminal
            // 
            this.ewpanelTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTerminal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTerminal.Controls.Add(this.ewlabel4);
            this.ewpanelTerminal.Controls.Add(this.txtTerminal);
            this.ewpanelTerminal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTerminal.Location = new System.Drawing.Point(7, 103);
            this.ewpanelTerminal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTerminal.Name = "ewpanelTerminal";
            this.ewpanelTerminal.Size = new System.Drawing.Size(541, 30);
            this.ewpanelTerminal.TabIndex = 2;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(4, 6);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(60, 17);
            this.ewlabel4.TabIndex = 5;
            this.ewlabel4.Text = "Terminal:";
            // 
            // txtTerminal
            // 
            this.txtTerminal._CanChangeStyle = false;
            this.txtTerminal._DescripcionError = "";
            this.txtTerminal._DescripcionOpcional = null;
            this.txtTerminal._EditMode = false;
            this.txtTerminal._ErrorValidation = false;
            this.txtTerminal._EsOpcionalConfigUser = false;
            this.txtTerminal._NoMostrarTecladoTactil = false;
            this.txtTerminal._PasswordChar = '\0';
            this.txtTerminal._PermitirConfigUser = true;
            this.txtTerminal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtTerminal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTerminal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTerminal._SoloNumeros = false;
            this.txtTerminal._Tactil_Teclat_Numeric = false;
            this.txtTerminal._Tooltip = "";
            this.txtTerminal._UsuarioPermiteConfigUser = false;
            this.txtTerminal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTerminal.Location = new System.Drawing.Point(190, 5);
            this.txtTerminal.Name = "txtTerminal";
            this.txtTerminal.Size = new System.Drawing.Size(267, 22);
            this.txtTerminal.TabIndex = 3;
            this.txtTerminal.TabStop = false;
            // 
            // _oDatosFacturaCertificaVeriFactu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelDatos);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(370, 485);
            this.Name = "_oDatosFacturaCertificaVeriFactu";
            this.Size = new System.Drawing.Size(558, 625);
            this.ewpanelTerritorio.ResumeLayout(false);
            this.ewpanelTerritorio.PerformLayout();
            this.ewpanelSistemaCertificacion.ResumeLayout(false);
            this.ewpanelSistemaCertificacion.PerformLayout();
            this.ewPanelTituloIdentificacion.ResumeLayout(false);
            this.ewPanelTituloInformacionFactura.ResumeLayout(false);
            this.ewpanelEstado.ResumeLayout(false);
            this.ewpanelEstado.PerformLayout();
            this.ewpanelCodigoSeguro.ResumeLayout(false);
            this.ewpanelCodigoSeguro.PerformLayout();
            this.ewpanelQR.ResumeLayout(false);
            this.ewpanelQR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenQR)).EndInit();
            this.ewtablelayoutpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.tableLayoutPanelDatos.ResumeLayout(false);
            this.ewpanelFichero.ResumeLayout(false);
            this.ewpanelFichero.PerformLayout();
            this.ewpanelFechaExpedicion.ResumeLayout(false);
            this.ewpanelFechaExpedicion.PerformLayout();
            this.ewpanelTerminal.ResumeLayout(false);
            this.ewpanelTerminal.PerformLayout();
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewpanel ewpanelSistemaCertificacion;
        private brinoria.objetos.ewlabel ewlabelSistemaCertificacion;
        private brinoria.objetos.ewpanel ewpanelQR;
        private brinoria.objetos.ewpanel ewpanelCodigoSeguro;
        private brinoria.objetos.ewlabel ewlabelCodigoSeguro;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIdentificacion;
        private brinoria.objetos.ewpanel ewpanelFactura;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFactura;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtFactura;
        private brinoria.objetos.ewlabel ewlabelFactura;
        private brinoria.objetos.ewlabel ewlblFechaRegistro;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloInformacionFactura;
        private brinoria.objetos.ewToolTip ewToolTipDatos;
        private brinoria.objetos.ewtextbox txtCodigoSeguro;
        private brinoria.objetos.ewpanel ewpanelEstado;
        private brinoria.objetos.ewlabel ewlblEntornoEnvio;
        private brinoria.objetos.ewlabel ewlblEstadoFactura;
        private brinoria.objetos.ewlabel ewlblEstado;
        private brinoria.objetos.ewImagen ewImagenQR;
        private brinoria.objetos.ewpanel ewpanelTerritorio;
        private brinoria.objetos.ewlabel ewlabelTerritorio;
        private brinoria.objetos.ewcombobox ewcomboboxSistema;
        private brinoria.objetos.ewcombobox ewcomboboxTerritorio;
        private brinoria.objetos.ewtextbox ewtextboxFechaExpedicion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDatos;
        private brinoria.objetos.ewpanel ewpanelFichero;
        private brinoria.objetos.ewtextbox txtFichero;
        private brinoria.objetos.ewlabel ewlabelFichero;
        private brinoria.objetos.ewpanel ewpanelFechaExpedicion;
        private brinoria.objetos.ewpanel ewpanelTerminal;
        private brinoria.objetos.ewtextbox txtTerminal;
        private brinoria.objetos.ewlabel ewlabel4;
        private System.Windows.Forms.LinkLabel lnkAccesoAEAT;
        private brinoria.objetos.ewbutton btVerDocumento;
    }
}
