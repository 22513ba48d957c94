namespace gardenix.factucert.Visual.UserControls
{
    partial class _oDatosFacturaCertifica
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
            this.ewToolTipDatos = new brinoria.objetos.ewToolTip();
            this.ewpanelDatosIdentificacion = new brinoria.objetos.ewpanel();
            this.ewpanelTerritorio = new brinoria.objetos.ewpanel();
            this.ewcomboboxTerritorio = new brinoria.objetos.ewcombobox();
            this.ewlabelTerritorio = new brinoria.objetos.ewlabel();
            this.ewpanelSistemaCertificacion = new brinoria.objetos.ewpanel();
            this.ewcomboboxSistema = new brinoria.objetos.ewcombobox();
            this.ewlabelSistemaCertificacion = new brinoria.objetos.ewlabel();
            this.ewPanelTituloHuella = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloIdentificacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosFacturaAnterior = new brinoria.objetos.ewpanel();
            this.ewpanelFirmaFacturaAnterior = new brinoria.objetos.ewpanel();
            this.ewtextboxFirmaFacturaAnterior = new brinoria.objetos.ewtextbox();
            this.ewlabelFirmaFacturaAnterior = new brinoria.objetos.ewlabel();
            this.ewdatetime2 = new brinoria.objetos.ewdatetime();
            this.ewpanelFacturaAnterior = new brinoria.objetos.ewpanel();
            this.txtNumFraAnterior = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewlabelFacturaAnterior = new brinoria.objetos.ewlabel();
            this.ewpanelFechaOper = new brinoria.objetos.ewpanel();
            this.ewtextboxFechaFacturaAnterior = new brinoria.objetos.ewtextbox();
            this.ewlabelFacturaAnteriorFechaExp = new brinoria.objetos.ewlabel();
            this.ewPanelTituloInformacionFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelEstado = new brinoria.objetos.ewpanel();
            this.ewlblEstadoFactura = new brinoria.objetos.ewlabel();
            this.ewlblEstado = new brinoria.objetos.ewlabel();
            this.ewpanelNumSerie = new brinoria.objetos.ewpanel();
            this.ewtextboxNumSerie = new brinoria.objetos.ewtextbox();
            this.ewlabelNumSerie = new brinoria.objetos.ewlabel();
            this.ewpanelQR = new brinoria.objetos.ewpanel();
            this.ewlblEntornoEnvio = new brinoria.objetos.ewlabel();
            this.ewlabelIdentificativoTBai = new brinoria.objetos.ewlabel();
            this.ewlabelIdentificativo = new brinoria.objetos.ewlabel();
            this.ewImagenQR = new brinoria.objetos.ewImagen();
            this.ewpanelFirma = new brinoria.objetos.ewpanel();
            this.ewtextboxFirma = new brinoria.objetos.ewtextbox();
            this.ewlabelFirma = new brinoria.objetos.ewlabel();
            this.ewdatetime1 = new brinoria.objetos.ewdatetime();
            this.ewpanelFechaExpedicion = new brinoria.objetos.ewpanel();
            this.ewtextboxFechaExpedicion = new brinoria.objetos.ewtextbox();
            this.ewlblFechaExpedición = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelFactura = new brinoria.objetos.ewtablelayoutpanel();
            this.txtFactura = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.ewpanelDatosIdentificacion.SuspendLayout();
            this.ewpanelTerritorio.SuspendLayout();
            this.ewpanelSistemaCertificacion.SuspendLayout();
            this.ewPanelTituloHuella.SuspendLayout();
            this.ewPanelTituloIdentificacion.SuspendLayout();
            this.ewpanelDatosFacturaAnterior.SuspendLayout();
            this.ewpanelFirmaFacturaAnterior.SuspendLayout();
            this.ewpanelFacturaAnterior.SuspendLayout();
            this.ewpanelFechaOper.SuspendLayout();
            this.ewPanelTituloInformacionFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelEstado.SuspendLayout();
            this.ewpanelNumSerie.SuspendLayout();
            this.ewpanelQR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenQR)).BeginInit();
            this.ewpanelFirma.SuspendLayout();
            this.ewpanelFechaExpedicion.SuspendLayout();
            this.ewtablelayoutpanelFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelDatosIdentificacion
            // 
            this.ewpanelDatosIdentificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosIdentificacion.Controls.Add(this.ewpanelTerritorio);
            this.ewpanelDatosIdentificacion.Controls.Add(this.ewpanelSistemaCertificacion);
            this.ewpanelDatosIdentificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDatosIdentificacion.Location = new System.Drawing.Point(3, 364);
            this.ewpanelDatosIdentificacion.Name = "ewpanelDatosIdentificacion";
            this.ewpanelDatosIdentificacion.Size = new System.Drawing.Size(545, 70);
            this.ewpanelDatosIdentificacion.TabIndex = 7;
            // 
            // ewpanelTerritorio
            // 
            this.ewpanelTerritorio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTerritorio.Controls.Add(this.ewcomboboxTerritorio);
            this.ewpanelTerritorio.Controls.Add(this.ewlabelTerritorio);
            this.ewpanelTerritorio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTerritorio.Location = new System.Drawing.Point(0, 36);
            this.ewpanelTerritorio.Name = "ewpanelTerritorio";
            this.ewpanelTerritorio.Size = new System.Drawing.Size(538, 33);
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
            this.ewcomboboxTerritorio.Size = new System.Drawing.Size(163, 24);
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
            this.ewpanelSistemaCertificacion.Location = new System.Drawing.Point(1, 3);
            this.ewpanelSistemaCertificacion.Name = "ewpanelSistemaCertificacion";
            this.ewpanelSistemaCertificacion.Size = new System.Drawing.Size(538, 33);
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
            this.ewcomboboxSistema.Size = new System.Drawing.Size(163, 24);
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
            // ewPanelTituloHuella
            // 
            this.ewPanelTituloHuella._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloHuella._Panel.Name = "_Panel";
            this.ewPanelTituloHuella._Panel.Size = new System.Drawing.Size(200, 521);
            this.ewPanelTituloHuella._Panel.TabIndex = 1;
            this.ewPanelTituloHuella._Titulo = "Huella del documento";
            this.ewPanelTituloHuella.AllowDrop = true;
            this.ewPanelTituloHuella.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloHuella.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloHuella.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloHuella.Location = new System.Drawing.Point(0, 437);
            this.ewPanelTituloHuella.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloHuella.Name = "ewPanelTituloHuella";
            this.ewPanelTituloHuella.Size = new System.Drawing.Size(554, 29);
            this.ewPanelTituloHuella.TabIndex = 26;
            this.ewPanelTituloHuella.TabStop = false;
            // 
            // ewPanelTituloIdentificacion
            // 
            this.ewPanelTituloIdentificacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIdentificacion._Panel.Name = "_Panel";
            this.ewPanelTituloIdentificacion._Panel.Size = new System.Drawing.Size(200, 665);
            this.ewPanelTituloIdentificacion._Panel.TabIndex = 1;
            this.ewPanelTituloIdentificacion._Titulo = "Identificación del sistema de certificación";
            this.ewPanelTituloIdentificacion.AllowDrop = true;
            this.ewPanelTituloIdentificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloIdentificacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIdentificacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIdentificacion.Location = new System.Drawing.Point(0, 335);
            this.ewPanelTituloIdentificacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIdentificacion.Name = "ewPanelTituloIdentificacion";
            this.ewPanelTituloIdentificacion.Size = new System.Drawing.Size(552, 29);
            this.ewPanelTituloIdentificacion.TabIndex = 24;
            this.ewPanelTituloIdentificacion.TabStop = false;
            // 
            // ewpanelDatosFacturaAnterior
            // 
            this.ewpanelDatosFacturaAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosFacturaAnterior.Controls.Add(this.ewpanelFirmaFacturaAnterior);
            this.ewpanelDatosFacturaAnterior.Controls.Add(this.ewpanelFacturaAnterior);
            this.ewpanelDatosFacturaAnterior.Controls.Add(this.ewpanelFechaOper);
            this.ewpanelDatosFacturaAnterior.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDatosFacturaAnterior.Location = new System.Drawing.Point(3, 467);
            this.ewpanelDatosFacturaAnterior.Name = "ewpanelDatosFacturaAnterior";
            this.ewpanelDatosFacturaAnterior.Size = new System.Drawing.Size(552, 154);
            this.ewpanelDatosFacturaAnterior.TabIndex = 1;
            // 
            // ewpanelFirmaFacturaAnterior
            // 
            this.ewpanelFirmaFacturaAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFirmaFacturaAnterior.Controls.Add(this.ewtextboxFirmaFacturaAnterior);
            this.ewpanelFirmaFacturaAnterior.Controls.Add(this.ewlabelFirmaFacturaAnterior);
            this.ewpanelFirmaFacturaAnterior.Controls.Add(this.ewdatetime2);
            this.ewpanelFirmaFacturaAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFirmaFacturaAnterior.Location = new System.Drawing.Point(1, 60);
            this.ewpanelFirmaFacturaAnterior.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFirmaFacturaAnterior.Name = "ewpanelFirmaFacturaAnterior";
            this.ewpanelFirmaFacturaAnterior.Size = new System.Drawing.Size(546, 89);
            this.ewpanelFirmaFacturaAnterior.TabIndex = 4;
            // 
            // ewtextboxFirmaFacturaAnterior
            // 
            this.ewtextboxFirmaFacturaAnterior._CanChangeStyle = false;
            this.ewtextboxFirmaFacturaAnterior._DescripcionError = "";
            this.ewtextboxFirmaFacturaAnterior._DescripcionOpcional = null;
            this.ewtextboxFirmaFacturaAnterior._EditMode = false;
            this.ewtextboxFirmaFacturaAnterior._ErrorValidation = false;
            this.ewtextboxFirmaFacturaAnterior._EsOpcionalConfigUser = false;
            this.ewtextboxFirmaFacturaAnterior._NoMostrarTecladoTactil = false;
            this.ewtextboxFirmaFacturaAnterior._PasswordChar = '\0';
            this.ewtextboxFirmaFacturaAnterior._PermitirConfigUser = true;
            this.ewtextboxFirmaFacturaAnterior._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFirmaFacturaAnterior._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFirmaFacturaAnterior._SoloNumeros = false;
            this.ewtextboxFirmaFacturaAnterior._Tactil_Teclat_Numeric = false;
            this.ewtextboxFirmaFacturaAnterior._Tooltip = "";
            this.ewtextboxFirmaFacturaAnterior._UsuarioPermiteConfigUser = false;
            this.ewtextboxFirmaFacturaAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxFirmaFacturaAnterior.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxFirmaFacturaAnterior.Location = new System.Drawing.Point(198, 3);
            this.ewtextboxFirmaFacturaAnterior.Multiline = true;
            this.ewtextboxFirmaFacturaAnterior.Name = "ewtextboxFirmaFacturaAnterior";
            this.ewtextboxFirmaFacturaAnterior.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxFirmaFacturaAnterior.Size = new System.Drawing.Size(346, 82);
            this.ewtextboxFirmaFacturaAnterior.TabIndex = 1;
            // 
            // ewlabelFirmaFacturaAnterior
            // 
            this.ewlabelFirmaFacturaAnterior._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelFirmaFacturaAnterior.AutoSize = true;
            this.ewlabelFirmaFacturaAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFirmaFacturaAnterior.Location = new System.Drawing.Point(6, 3);
            this.ewlabelFirmaFacturaAnterior.Name = "ewlabelFirmaFacturaAnterior";
            this.ewlabelFirmaFacturaAnterior.Size = new System.Drawing.Size(163, 17);
            this.ewlabelFirmaFacturaAnterior.TabIndex = 0;
            this.ewlabelFirmaFacturaAnterior.Text = "Firma documento anterior:";
            // 
            // ewdatetime2
            // 
            this.ewdatetime2._ErrorValidation = false;
            this.ewdatetime2.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdatetime2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdatetime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatetime2.Location = new System.Drawing.Point(113, 3);
            this.ewdatetime2.Name = "ewdatetime2";
            this.ewdatetime2.Size = new System.Drawing.Size(0, 24);
            this.ewdatetime2.TabIndex = 0;
            // 
            // ewpanelFacturaAnterior
            // 
            this.ewpanelFacturaAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFacturaAnterior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFacturaAnterior.Controls.Add(this.txtNumFraAnterior);
            this.ewpanelFacturaAnterior.Controls.Add(this.ewlabelFacturaAnterior);
            this.ewpanelFacturaAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFacturaAnterior.Location = new System.Drawing.Point(1, 0);
            this.ewpanelFacturaAnterior.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFacturaAnterior.Name = "ewpanelFacturaAnterior";
            this.ewpanelFacturaAnterior.Size = new System.Drawing.Size(546, 30);
            this.ewpanelFacturaAnterior.TabIndex = 1;
            // 
            // txtNumFraAnterior
            // 
            this.txtNumFraAnterior._Factura = "";
            this.txtNumFraAnterior._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraAnterior._Letra = "";
            this.txtNumFraAnterior._ModoCompras = false;
            this.txtNumFraAnterior._ModoRectificativaVentas = false;
            this.txtNumFraAnterior._Numero = "";
            this.txtNumFraAnterior._ReadOnly = false;
            this.txtNumFraAnterior._Valor_Vacio = false;
            this.txtNumFraAnterior.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraAnterior.Location = new System.Drawing.Point(195, 1);
            this.txtNumFraAnterior.Margin = new System.Windows.Forms.Padding(0);
            this.txtNumFraAnterior.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtNumFraAnterior.Name = "txtNumFraAnterior";
            this.txtNumFraAnterior.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumFraAnterior.Size = new System.Drawing.Size(208, 28);
            this.txtNumFraAnterior.TabIndex = 1;
            // 
            // ewlabelFacturaAnterior
            // 
            this.ewlabelFacturaAnterior._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelFacturaAnterior.AutoSize = true;
            this.ewlabelFacturaAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFacturaAnterior.Location = new System.Drawing.Point(6, 6);
            this.ewlabelFacturaAnterior.Name = "ewlabelFacturaAnterior";
            this.ewlabelFacturaAnterior.Size = new System.Drawing.Size(128, 17);
            this.ewlabelFacturaAnterior.TabIndex = 0;
            this.ewlabelFacturaAnterior.Text = "Documento anterior:";
            // 
            // ewpanelFechaOper
            // 
            this.ewpanelFechaOper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaOper.Controls.Add(this.ewtextboxFechaFacturaAnterior);
            this.ewpanelFechaOper.Controls.Add(this.ewlabelFacturaAnteriorFechaExp);
            this.ewpanelFechaOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaOper.Location = new System.Drawing.Point(1, 30);
            this.ewpanelFechaOper.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaOper.Name = "ewpanelFechaOper";
            this.ewpanelFechaOper.Size = new System.Drawing.Size(546, 30);
            this.ewpanelFechaOper.TabIndex = 2;
            // 
            // ewtextboxFechaFacturaAnterior
            // 
            this.ewtextboxFechaFacturaAnterior._CanChangeStyle = false;
            this.ewtextboxFechaFacturaAnterior._DescripcionError = "";
            this.ewtextboxFechaFacturaAnterior._DescripcionOpcional = null;
            this.ewtextboxFechaFacturaAnterior._EditMode = false;
            this.ewtextboxFechaFacturaAnterior._ErrorValidation = false;
            this.ewtextboxFechaFacturaAnterior._EsOpcionalConfigUser = false;
            this.ewtextboxFechaFacturaAnterior._NoMostrarTecladoTactil = false;
            this.ewtextboxFechaFacturaAnterior._PasswordChar = '\0';
            this.ewtextboxFechaFacturaAnterior._PermitirConfigUser = true;
            this.ewtextboxFechaFacturaAnterior._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFechaFacturaAnterior._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFechaFacturaAnterior._SoloNumeros = false;
            this.ewtextboxFechaFacturaAnterior._Tactil_Teclat_Numeric = false;
            this.ewtextboxFechaFacturaAnterior._Tooltip = "";
            this.ewtextboxFechaFacturaAnterior._UsuarioPermiteConfigUser = false;
            this.ewtextboxFechaFacturaAnterior.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxFechaFacturaAnterior.Location = new System.Drawing.Point(198, 5);
            this.ewtextboxFechaFacturaAnterior.Name = "ewtextboxFechaFacturaAnterior";
            this.ewtextboxFechaFacturaAnterior.Size = new System.Drawing.Size(200, 22);
            this.ewtextboxFechaFacturaAnterior.TabIndex = 4;
            // 
            // ewlabelFacturaAnteriorFechaExp
            // 
            this.ewlabelFacturaAnteriorFechaExp._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelFacturaAnteriorFechaExp.AutoSize = true;
            this.ewlabelFacturaAnteriorFechaExp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFacturaAnteriorFechaExp.Location = new System.Drawing.Point(6, 6);
            this.ewlabelFacturaAnteriorFechaExp.Name = "ewlabelFacturaAnteriorFechaExp";
            this.ewlabelFacturaAnteriorFechaExp.Size = new System.Drawing.Size(192, 17);
            this.ewlabelFacturaAnteriorFechaExp.TabIndex = 0;
            this.ewlabelFacturaAnteriorFechaExp.Text = "Fecha exp. documento anterior:";
            // 
            // ewPanelTituloInformacionFactura
            // 
            this.ewPanelTituloInformacionFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInformacionFactura._Panel.Name = "_Panel";
            this.ewPanelTituloInformacionFactura._Panel.Size = new System.Drawing.Size(200, 665);
            this.ewPanelTituloInformacionFactura._Panel.TabIndex = 1;
            this.ewPanelTituloInformacionFactura._Titulo = "Información de la factura";
            this.ewPanelTituloInformacionFactura.AllowDrop = true;
            this.ewPanelTituloInformacionFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloInformacionFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloInformacionFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloInformacionFactura.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInformacionFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloInformacionFactura.Name = "ewPanelTituloInformacionFactura";
            this.ewPanelTituloInformacionFactura.Size = new System.Drawing.Size(547, 29);
            this.ewPanelTituloInformacionFactura.TabIndex = 22;
            this.ewPanelTituloInformacionFactura.TabStop = false;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelEstado);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelNumSerie);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelQR);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFirma);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFechaExpedicion);
            this.ewpanelDatosFactura.Controls.Add(this.ewtablelayoutpanelFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFactura);
            this.ewpanelDatosFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDatosFactura.Location = new System.Drawing.Point(0, 29);
            this.ewpanelDatosFactura.Name = "ewpanelDatosFactura";
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(553, 304);
            this.ewpanelDatosFactura.TabIndex = 0;
            // 
            // ewpanelEstado
            // 
            this.ewpanelEstado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelEstado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEstado.Controls.Add(this.ewlblEstadoFactura);
            this.ewpanelEstado.Controls.Add(this.ewlblEstado);
            this.ewpanelEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEstado.Location = new System.Drawing.Point(0, 181);
            this.ewpanelEstado.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEstado.Name = "ewpanelEstado";
            this.ewpanelEstado.Size = new System.Drawing.Size(554, 30);
            this.ewpanelEstado.TabIndex = 3;
            // 
            // ewlblEstadoFactura
            // 
            this.ewlblEstadoFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblEstadoFactura.AutoSize = true;
            this.ewlblEstadoFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEstadoFactura.Location = new System.Drawing.Point(198, 7);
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
            this.ewlblEstado.Location = new System.Drawing.Point(10, 7);
            this.ewlblEstado.Name = "ewlblEstado";
            this.ewlblEstado.Size = new System.Drawing.Size(51, 17);
            this.ewlblEstado.TabIndex = 0;
            this.ewlblEstado.Text = "Estado:";
            // 
            // ewpanelNumSerie
            // 
            this.ewpanelNumSerie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelNumSerie.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelNumSerie.Controls.Add(this.ewtextboxNumSerie);
            this.ewpanelNumSerie.Controls.Add(this.ewlabelNumSerie);
            this.ewpanelNumSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNumSerie.Location = new System.Drawing.Point(1, 151);
            this.ewpanelNumSerie.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelNumSerie.Name = "ewpanelNumSerie";
            this.ewpanelNumSerie.Size = new System.Drawing.Size(549, 30);
            this.ewpanelNumSerie.TabIndex = 0;
            // 
            // ewtextboxNumSerie
            // 
            this.ewtextboxNumSerie._CanChangeStyle = false;
            this.ewtextboxNumSerie._DescripcionError = "";
            this.ewtextboxNumSerie._DescripcionOpcional = null;
            this.ewtextboxNumSerie._EditMode = false;
            this.ewtextboxNumSerie._ErrorValidation = false;
            this.ewtextboxNumSerie._EsOpcionalConfigUser = false;
            this.ewtextboxNumSerie._NoMostrarTecladoTactil = false;
            this.ewtextboxNumSerie._PasswordChar = '\0';
            this.ewtextboxNumSerie._PermitirConfigUser = true;
            this.ewtextboxNumSerie._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumSerie._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxNumSerie._SoloNumeros = false;
            this.ewtextboxNumSerie._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumSerie._Tooltip = "";
            this.ewtextboxNumSerie._UsuarioPermiteConfigUser = false;
            this.ewtextboxNumSerie.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxNumSerie.Location = new System.Drawing.Point(201, 5);
            this.ewtextboxNumSerie.Name = "ewtextboxNumSerie";
            this.ewtextboxNumSerie.Size = new System.Drawing.Size(345, 22);
            this.ewtextboxNumSerie.TabIndex = 2;
            // 
            // ewlabelNumSerie
            // 
            this.ewlabelNumSerie._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelNumSerie.AutoSize = true;
            this.ewlabelNumSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumSerie.Location = new System.Drawing.Point(9, 6);
            this.ewlabelNumSerie.Name = "ewlabelNumSerie";
            this.ewlabelNumSerie.Size = new System.Drawing.Size(110, 17);
            this.ewlabelNumSerie.TabIndex = 0;
            this.ewlabelNumSerie.Text = "Nº serie terminal:";
            // 
            // ewpanelQR
            // 
            this.ewpanelQR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelQR.Controls.Add(this.ewlblEntornoEnvio);
            this.ewpanelQR.Controls.Add(this.ewlabelIdentificativoTBai);
            this.ewpanelQR.Controls.Add(this.ewlabelIdentificativo);
            this.ewpanelQR.Controls.Add(this.ewImagenQR);
            this.ewpanelQR.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelQR.Location = new System.Drawing.Point(0, 212);
            this.ewpanelQR.Name = "ewpanelQR";
            this.ewpanelQR.Size = new System.Drawing.Size(549, 92);
            this.ewpanelQR.TabIndex = 2;
            // 
            // ewlblEntornoEnvio
            // 
            this.ewlblEntornoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblEntornoEnvio._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.ewlblEntornoEnvio.BackColor = System.Drawing.Color.Green;
            this.ewlblEntornoEnvio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewlblEntornoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEntornoEnvio.ForeColor = System.Drawing.Color.White;
            this.ewlblEntornoEnvio.Location = new System.Drawing.Point(198, 7);
            this.ewlblEntornoEnvio.Name = "ewlblEntornoEnvio";
            this.ewlblEntornoEnvio.Size = new System.Drawing.Size(184, 19);
            this.ewlblEntornoEnvio.TabIndex = 1;
            this.ewlblEntornoEnvio.Visible = false;
            // 
            // ewlabelIdentificativoTBai
            // 
            this.ewlabelIdentificativoTBai._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelIdentificativoTBai.AutoSize = true;
            this.ewlabelIdentificativoTBai.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIdentificativoTBai.Location = new System.Drawing.Point(198, 68);
            this.ewlabelIdentificativoTBai.Name = "ewlabelIdentificativoTBai";
            this.ewlabelIdentificativoTBai.Size = new System.Drawing.Size(80, 17);
            this.ewlabelIdentificativoTBai.TabIndex = 3;
            this.ewlabelIdentificativoTBai.Text = "TBAI-123456";
            // 
            // ewlabelIdentificativo
            // 
            this.ewlabelIdentificativo._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelIdentificativo.AutoSize = true;
            this.ewlabelIdentificativo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIdentificativo.Location = new System.Drawing.Point(198, 39);
            this.ewlabelIdentificativo.Name = "ewlabelIdentificativo";
            this.ewlabelIdentificativo.Size = new System.Drawing.Size(113, 17);
            this.ewlabelIdentificativo.TabIndex = 2;
            this.ewlabelIdentificativo.Text = "Identificativo TBAI:";
            // 
            // ewImagenQR
            // 
            this.ewImagenQR.Location = new System.Drawing.Point(16, 1);
            this.ewImagenQR.Name = "ewImagenQR";
            this.ewImagenQR.Size = new System.Drawing.Size(100, 90);
            this.ewImagenQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ewImagenQR.TabIndex = 0;
            this.ewImagenQR.TabStop = false;
            // 
            // ewpanelFirma
            // 
            this.ewpanelFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFirma.Controls.Add(this.ewtextboxFirma);
            this.ewpanelFirma.Controls.Add(this.ewlabelFirma);
            this.ewpanelFirma.Controls.Add(this.ewdatetime1);
            this.ewpanelFirma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFirma.Location = new System.Drawing.Point(1, 65);
            this.ewpanelFirma.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFirma.Name = "ewpanelFirma";
            this.ewpanelFirma.Size = new System.Drawing.Size(548, 85);
            this.ewpanelFirma.TabIndex = 3;
            // 
            // ewtextboxFirma
            // 
            this.ewtextboxFirma._CanChangeStyle = false;
            this.ewtextboxFirma._DescripcionError = "";
            this.ewtextboxFirma._DescripcionOpcional = null;
            this.ewtextboxFirma._EditMode = false;
            this.ewtextboxFirma._ErrorValidation = false;
            this.ewtextboxFirma._EsOpcionalConfigUser = false;
            this.ewtextboxFirma._NoMostrarTecladoTactil = false;
            this.ewtextboxFirma._PasswordChar = '\0';
            this.ewtextboxFirma._PermitirConfigUser = true;
            this.ewtextboxFirma._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFirma._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFirma._SoloNumeros = false;
            this.ewtextboxFirma._Tactil_Teclat_Numeric = false;
            this.ewtextboxFirma._Tooltip = "";
            this.ewtextboxFirma._UsuarioPermiteConfigUser = false;
            this.ewtextboxFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxFirma.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxFirma.Location = new System.Drawing.Point(201, 0);
            this.ewtextboxFirma.Multiline = true;
            this.ewtextboxFirma.Name = "ewtextboxFirma";
            this.ewtextboxFirma.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxFirma.Size = new System.Drawing.Size(345, 82);
            this.ewtextboxFirma.TabIndex = 1;
            // 
            // ewlabelFirma
            // 
            this.ewlabelFirma._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelFirma.AutoSize = true;
            this.ewlabelFirma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFirma.Location = new System.Drawing.Point(9, 2);
            this.ewlabelFirma.Name = "ewlabelFirma";
            this.ewlabelFirma.Size = new System.Drawing.Size(120, 17);
            this.ewlabelFirma.TabIndex = 0;
            this.ewlabelFirma.Text = "Firma de la factura:";
            // 
            // ewdatetime1
            // 
            this.ewdatetime1._ErrorValidation = false;
            this.ewdatetime1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdatetime1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdatetime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatetime1.Location = new System.Drawing.Point(113, 3);
            this.ewdatetime1.Name = "ewdatetime1";
            this.ewdatetime1.Size = new System.Drawing.Size(0, 24);
            this.ewdatetime1.TabIndex = 0;
            // 
            // ewpanelFechaExpedicion
            // 
            this.ewpanelFechaExpedicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaExpedicion.Controls.Add(this.ewtextboxFechaExpedicion);
            this.ewpanelFechaExpedicion.Controls.Add(this.ewlblFechaExpedición);
            this.ewpanelFechaExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaExpedicion.Location = new System.Drawing.Point(0, 33);
            this.ewpanelFechaExpedicion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaExpedicion.Name = "ewpanelFechaExpedicion";
            this.ewpanelFechaExpedicion.Size = new System.Drawing.Size(546, 30);
            this.ewpanelFechaExpedicion.TabIndex = 1;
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
            this.ewtextboxFechaExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFechaExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFechaExpedicion._SoloNumeros = false;
            this.ewtextboxFechaExpedicion._Tactil_Teclat_Numeric = false;
            this.ewtextboxFechaExpedicion._Tooltip = "";
            this.ewtextboxFechaExpedicion._UsuarioPermiteConfigUser = false;
            this.ewtextboxFechaExpedicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxFechaExpedicion.Location = new System.Drawing.Point(202, 4);
            this.ewtextboxFechaExpedicion.Name = "ewtextboxFechaExpedicion";
            this.ewtextboxFechaExpedicion.Size = new System.Drawing.Size(151, 22);
            this.ewtextboxFechaExpedicion.TabIndex = 3;
            // 
            // ewlblFechaExpedición
            // 
            this.ewlblFechaExpedición._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblFechaExpedición.AutoSize = true;
            this.ewlblFechaExpedición.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaExpedición.Location = new System.Drawing.Point(10, 6);
            this.ewlblFechaExpedición.Name = "ewlblFechaExpedición";
            this.ewlblFechaExpedición.Size = new System.Drawing.Size(111, 17);
            this.ewlblFechaExpedición.TabIndex = 0;
            this.ewlblFechaExpedición.Text = "Fecha expedición:";
            // 
            // ewtablelayoutpanelFactura
            // 
            this.ewtablelayoutpanelFactura.ColumnCount = 2;
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.ewtablelayoutpanelFactura.Controls.Add(this.txtFactura, 0, 0);
            this.ewtablelayoutpanelFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelFactura.Location = new System.Drawing.Point(199, 3);
            this.ewtablelayoutpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelFactura.Name = "ewtablelayoutpanelFactura";
            this.ewtablelayoutpanelFactura.RowCount = 1;
            this.ewtablelayoutpanelFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFactura.Size = new System.Drawing.Size(232, 29);
            this.ewtablelayoutpanelFactura.TabIndex = 33;
            // 
            // txtFactura
            // 
            this.txtFactura._Factura = "";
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
            this.txtFactura.Size = new System.Drawing.Size(158, 28);
            this.txtFactura.TabIndex = 0;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewlabelFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(3, 3);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(546, 30);
            this.ewpanelFactura.TabIndex = 0;
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFactura.Location = new System.Drawing.Point(7, 6);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFactura.TabIndex = 0;
            this.ewlabelFactura.Text = "Factura:";
            // 
            // _oDatosFacturaCertifica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewpanelDatosIdentificacion);
            this.Controls.Add(this.ewPanelTituloHuella);
            this.Controls.Add(this.ewPanelTituloIdentificacion);
            this.Controls.Add(this.ewpanelDatosFacturaAnterior);
            this.Controls.Add(this.ewPanelTituloInformacionFactura);
            this.Controls.Add(this.ewpanelDatosFactura);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(370, 485);
            this.Name = "_oDatosFacturaCertifica";
            this.Size = new System.Drawing.Size(558, 625);
            this.ewpanelDatosIdentificacion.ResumeLayout(false);
            this.ewpanelTerritorio.ResumeLayout(false);
            this.ewpanelTerritorio.PerformLayout();
            this.ewpanelSistemaCertificacion.ResumeLayout(false);
            this.ewpanelSistemaCertificacion.PerformLayout();
            this.ewPanelTituloHuella.ResumeLayout(false);
            this.ewPanelTituloIdentificacion.ResumeLayout(false);
            this.ewpanelDatosFacturaAnterior.ResumeLayout(false);
            this.ewpanelFirmaFacturaAnterior.ResumeLayout(false);
            this.ewpanelFirmaFacturaAnterior.PerformLayout();
            this.ewpanelFacturaAnterior.ResumeLayout(false);
            this.ewpanelFacturaAnterior.PerformLayout();
            this.ewpanelFechaOper.ResumeLayout(false);
            this.ewpanelFechaOper.PerformLayout();
            this.ewPanelTituloInformacionFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelEstado.ResumeLayout(false);
            this.ewpanelEstado.PerformLayout();
            this.ewpanelNumSerie.ResumeLayout(false);
            this.ewpanelNumSerie.PerformLayout();
            this.ewpanelQR.ResumeLayout(false);
            this.ewpanelQR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenQR)).EndInit();
            this.ewpanelFirma.ResumeLayout(false);
            this.ewpanelFirma.PerformLayout();
            this.ewpanelFechaExpedicion.ResumeLayout(false);
            this.ewpanelFechaExpedicion.PerformLayout();
            this.ewtablelayoutpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelSistemaCertificacion;
        private brinoria.objetos.ewlabel ewlabelSistemaCertificacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloHuella;
        private brinoria.objetos.ewpanel ewpanelQR;
        private brinoria.objetos.ewpanel ewpanelNumSerie;
        private brinoria.objetos.ewlabel ewlabelNumSerie;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIdentificacion;
        private brinoria.objetos.ewpanel ewpanelDatosFacturaAnterior;
        private brinoria.objetos.ewpanel ewpanelFirma;
        private brinoria.objetos.ewtextbox ewtextboxFirma;
        private brinoria.objetos.ewlabel ewlabelFirma;
        private brinoria.objetos.ewdatetime ewdatetime1;
        private brinoria.objetos.ewpanel ewpanelFactura;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFactura;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtFactura;
        private brinoria.objetos.ewlabel ewlabelFactura;
        private brinoria.objetos.ewpanel ewpanelFechaExpedicion;
        private brinoria.objetos.ewlabel ewlblFechaExpedición;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloInformacionFactura;
        private brinoria.objetos.ewpanel ewpanelDatosFactura;
        private brinoria.objetos.ewToolTip ewToolTipDatos;
        private brinoria.objetos.ewpanel ewpanelFechaOper;
        private brinoria.objetos.ewlabel ewlabelFacturaAnteriorFechaExp;
        private brinoria.objetos.ewtextbox ewtextboxNumSerie;
        private brinoria.objetos.ewpanel ewpanelEstado;
        private brinoria.objetos.ewlabel ewlblEntornoEnvio;
        private brinoria.objetos.ewlabel ewlblEstadoFactura;
        private brinoria.objetos.ewlabel ewlblEstado;
        private brinoria.objetos.ewlabel ewlabelIdentificativoTBai;
        private brinoria.objetos.ewlabel ewlabelIdentificativo;
        private brinoria.objetos.ewImagen ewImagenQR;
        private brinoria.objetos.ewpanel ewpanelDatosIdentificacion;
        private brinoria.objetos.ewpanel ewpanelTerritorio;
        private brinoria.objetos.ewlabel ewlabelTerritorio;
        private brinoria.objetos.ewpanel ewpanelFacturaAnterior;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtNumFraAnterior;
        private brinoria.objetos.ewlabel ewlabelFacturaAnterior;
        private brinoria.objetos.ewpanel ewpanelFirmaFacturaAnterior;
        private brinoria.objetos.ewtextbox ewtextboxFirmaFacturaAnterior;
        private brinoria.objetos.ewlabel ewlabelFirmaFacturaAnterior;
        private brinoria.objetos.ewdatetime ewdatetime2;
        private brinoria.objetos.ewcombobox ewcomboboxSistema;
        private brinoria.objetos.ewcombobox ewcomboboxTerritorio;
        private brinoria.objetos.ewtextbox ewtextboxFechaExpedicion;
        private brinoria.objetos.ewtextbox ewtextboxFechaFacturaAnterior;
    }
}
