namespace brinoria.cliente.Forms
{
    partial class frmReciboEspecial
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReciboEspecial));
            brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.btNuevo = new brinoria.objetos.ewbutton();
            this.ewpanelDatbancarios = new brinoria.objetos.ewpanel();
            this.rbgPersonaEntidad = new brinoria.objetos.ewradiobuttonGroup();
            this.rbEntidad2 = new brinoria.objetos.ewradiobutton();
            this.rbPersona1 = new brinoria.objetos.ewradiobutton();
            this.txtPoblacion = new brinoria.objetos.ewtextbox();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancaria();
            this.cmbBancos = new brinoria.objetos.ewcombobox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtCuentaBancariaProveedor = new brinoria.txtbox.UserControls.txtCuentaBancariaProveedor();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtPersona = new brinoria.objetos.ewtextbox();
            this.ewlabel17 = new brinoria.objetos.ewlabel();
            this.txtDomicilio = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloBanco = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosBancarios = new brinoria.objetos.ewpanel();
            this.ewPanelTituloCliente = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosCliente = new brinoria.objetos.ewpanel();
            this.txtClienteDatos = new brinoria.objetos.ewtextbox();
            this.rbgCliPro = new brinoria.objetos.ewradiobuttonGroup();
            this.ewcbCliPro = new brinoria.objetos.ewcombobox();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.txtProveed = new brinoria.txtbox.UserControls.txtProveed();
            this.ewPanelTituloLibre = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtLibre = new brinoria.objetos.ewtextbox();
            this.ewpanelDatosRecibo = new brinoria.objetos.ewpanel();
            this.ewDivisa = new brinoria.objetos.ewlabel();
            this.cmbDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
            this.txtFacturaDoc = new brinoria.docsven.UserControls.txtFacturaDoc();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtImporte = new brinoria.objetos.txtImporte();
            this.rbgVencimiento = new brinoria.objetos.ewradiobuttonGroup();
            this.rbReposicion2 = new brinoria.objetos.ewradiobutton();
            this.rbVista1 = new brinoria.objetos.ewradiobutton();
            this.rbVencimiento3 = new brinoria.objetos.ewradiobutton();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtFechaExpedicion = new brinoria.objetos.ewdate();
            this.txtLugarExpedicion = new brinoria.objetos.ewtextbox();
            this.txtFechaVencimiento = new brinoria.objetos.ewdate();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtRecibo = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloRecibo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelRecibo = new brinoria.objetos.ewpanel();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.lbImporte = new brinoria.objetos.ewlabel();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.ewpanelConcepto = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtablelayoutpanel5 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtablelayoutpanel8 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtablelayoutpanel6 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtablelayoutpanel7 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._Panel = new brinoria.objetos.ewpanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();

            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelDatbancarios.SuspendLayout();
            this.rbgPersonaEntidad.SuspendLayout();
            this.ewPanelTituloBanco._Panel.SuspendLayout();
            this.ewPanelTituloBanco.SuspendLayout();
            this.ewPanelTituloCliente.SuspendLayout();
            this.rbgCliPro.SuspendLayout();
            this.ewPanelTituloLibre.SuspendLayout();
            this.ewpanelDatosRecibo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).BeginInit();
            this.rbgVencimiento.SuspendLayout();
            this.ewPanelTituloRecibo._Panel.SuspendLayout();
            this.ewPanelTituloRecibo.SuspendLayout();
            this.ewpanelConcepto.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewtablelayoutpanel5.SuspendLayout();
            this.ewtablelayoutpanel8.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewtablelayoutpanel6.SuspendLayout();
            this.ewtablelayoutpanel7.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1027, 549);
            this.btSalir1.Size = new System.Drawing.Size(105, 44);
            this.btSalir1.TabIndex = 2;
            // 
            // btImprimir1
            // 
            configuracion1._Publica = false;
            this.btImprimir1._Configuracion = configuracion1;
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._FiltrosNormales")));
            this.btImprimir1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImprimir1._Modulo = "";
            this.btImprimir1._MostrarExportacionCSV = true;
            this.btImprimir1._MostrarExportacionHTML = true;
            this.btImprimir1._MostrarExportacionTexto = true;
            this.btImprimir1._MostrarExportacionXML = true;
            this.btImprimir1._NoValidarDatosAlAbrir = false;
            this.btImprimir1._Pantalla = "";
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir1._Report = "";
            this.btImprimir1._ReportName = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoAccion = null;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.StandardReport;
            this.btImprimir1._Title = "Emisión de recibos especiales";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1._UtilizarSageReportsExportacionExcel = true;
            this.btImprimir1._WorksWithDivisa = false;
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(917, 549);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(105, 44);
            this.btImprimir1.TabIndex = 1;
            this.btImprimir1.Text = " Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btImprimir1.UseVisualStyleBackColor = true;
            // 
            // btNuevo
            // 
            this.btNuevo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevo._Tooltip = "";
            this.btNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btNuevo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNuevo.Location = new System.Drawing.Point(805, 549);
            this.btNuevo.Name = "btNuevo";
            this.btNuevo.Size = new System.Drawing.Size(105, 44);
            this.btNuevo.TabIndex = 0;
            this.btNuevo.Text = " Nuevo";
            this.btNuevo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btNuevo.UseVisualStyleBackColor = true;
            this.btNuevo.Click += new System.EventHandler(this.btNuevo_Click);
            // 
            // ewpanelDatbancarios
            // 
            this.ewpanelDatbancarios.Controls.Add(this.rbgPersonaEntidad);
            this.ewpanelDatbancarios.Controls.Add(this.txtPoblacion);
            this.ewpanelDatbancarios.Controls.Add(this.txtCuentaBancaria);
            this.ewpanelDatbancarios.Controls.Add(this.cmbBancos);
            this.ewpanelDatbancarios.Controls.Add(this.ewlabel6);
            this.ewpanelDatbancarios.Controls.Add(this.txtCuentaBancariaProveedor);
            this.ewpanelDatbancarios.Controls.Add(this.ewlabel5);
            this.ewpanelDatbancarios.Controls.Add(this.txtPersona);
            this.ewpanelDatbancarios.Controls.Add(this.ewlabel17);
            this.ewpanelDatbancarios.Controls.Add(this.txtDomicilio);
            this.ewpanelDatbancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDatbancarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDatbancarios.Location = new System.Drawing.Point(0, 28);
            this.ewpanelDatbancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDatbancarios.Name = "ewpanelDatbancarios";
            this.ewpanelDatbancarios.Size = new System.Drawing.Size(681, 177);
            this.ewpanelDatbancarios.TabIndex = 1;
            // 
            // rbgPersonaEntidad
            // 
            this.rbgPersonaEntidad._DescripcionError = "";
            this.rbgPersonaEntidad._DescripcionOpcional = null;
            this.rbgPersonaEntidad._EditMode = false;
            this.rbgPersonaEntidad._EsOpcionalConfigUser = false;
            this.rbgPersonaEntidad._PermitirConfigUser = true;
            this.rbgPersonaEntidad._SelectedItemIndex = 2;
            this.rbgPersonaEntidad._Tooltip = "";
            this.rbgPersonaEntidad._UsuarioPermiteConfigUser = false;
            this.rbgPersonaEntidad.Controls.Add(this.rbEntidad2);
            this.rbgPersonaEntidad.Controls.Add(this.rbPersona1);
            this.rbgPersonaEntidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbgPersonaEntidad.Location = new System.Drawing.Point(11, 8);
            this.rbgPersonaEntidad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbgPersonaEntidad.Name = "rbgPersonaEntidad";
            this.rbgPersonaEntidad.Size = new System.Drawing.Size(87, 66);
            this.rbgPersonaEntidad.TabIndex = 0;
            // 
            // rbEntidad2
            // 
            this.rbEntidad2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbEntidad2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbEntidad2.AutoSize = true;
            this.rbEntidad2.Checked = true;
            this.rbEntidad2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbEntidad2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbEntidad2.Location = new System.Drawing.Point(3, 40);
            this.rbEntidad2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbEntidad2.Name = "rbEntidad2";
            this.rbEntidad2.Size = new System.Drawing.Size(70, 21);
            this.rbEntidad2.TabIndex = 2;
            this.rbEntidad2.TabStop = true;
            this.rbEntidad2.Text = "Entidad";
            this.rbEntidad2.UseVisualStyleBackColor = true;
            this.rbEntidad2.CheckedChanged += new System.EventHandler(this.rbEntidad2_CheckedChanged);
            // 
            // rbPersona1
            // 
            this.rbPersona1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbPersona1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbPersona1.AutoSize = true;
            this.rbPersona1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbPersona1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPersona1.Location = new System.Drawing.Point(2, 6);
            this.rbPersona1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbPersona1.Name = "rbPersona1";
            this.rbPersona1.Size = new System.Drawing.Size(73, 21);
            this.rbPersona1.TabIndex = 1;
            this.rbPersona1.Text = "Persona";
            this.rbPersona1.UseVisualStyleBackColor = true;
            this.rbPersona1.CheckedChanged += new System.EventHandler(this.rbPersona1_CheckedChanged);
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
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPoblacion._SoloNumeros = false;
            this.txtPoblacion._Tactil_Teclat_Numeric = false;
            this.txtPoblacion._Tooltip = "";
            this.txtPoblacion._UsuarioPermiteConfigUser = false;
            this.txtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPoblacion.Location = new System.Drawing.Point(152, 112);
            this.txtPoblacion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPoblacion.MaxLength = 50;
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new System.Drawing.Size(508, 24);
            this.txtPoblacion.TabIndex = 6;
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Banco = null;
            this.txtCuentaBancaria._Cliente = null;
            this.txtCuentaBancaria._Cuenta = "                                                              ";
            this.txtCuentaBancaria._CuentaIban = null;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria._Iban = "";
            this.txtCuentaBancaria._Nom_Banco = null;
            this.txtCuentaBancaria._OfuscarCuenta = false;
            this.txtCuentaBancaria._PermitirEdicion = false;
            this.txtCuentaBancaria._Swift = null;
            this.txtCuentaBancaria._TipoCta = null;
            this.txtCuentaBancaria.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtCuentaBancaria.Location = new System.Drawing.Point(153, 144);
            this.txtCuentaBancaria.Margin = new System.Windows.Forms.Padding(3, 40, 3, 40);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(507, 27);
            this.txtCuentaBancaria.TabIndex = 7;
            // 
            // cmbBancos
            // 
            this.cmbBancos._DescripcionError = "";
            this.cmbBancos._DescripcionOpcional = null;
            this.cmbBancos._EditMode = false;
            this.cmbBancos._ErrorValidation = false;
            this.cmbBancos._EsOpcionalConfigUser = false;
            this.cmbBancos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbBancos._PermitirConfigUser = true;
            this.cmbBancos._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmbBancos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbBancos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbBancos._UsuarioPermiteConfigUser = false;
            this.cmbBancos.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBancos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBancos.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBancos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbBancos.FormattingEnabled = true;
            this.cmbBancos.Location = new System.Drawing.Point(152, 44);
            this.cmbBancos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbBancos.Name = "cmbBancos";
            this.cmbBancos.Size = new System.Drawing.Size(508, 24);
            this.cmbBancos.TabIndex = 4;
            this.cmbBancos.SelectedIndexChanged += new System.EventHandler(this.cmbBancos_SelectedIndexChanged);
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(13, 116);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(68, 17);
            this.ewlabel6.TabIndex = 19;
            this.ewlabel6.Text = "Población:";
            // 
            // txtCuentaBancariaProveedor
            // 
            this.txtCuentaBancariaProveedor._Banco = null;
            this.txtCuentaBancariaProveedor._Cuenta = "                                                              ";
            this.txtCuentaBancariaProveedor._CuentaIban = null;
            this.txtCuentaBancariaProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancariaProveedor._Iban = "";
            this.txtCuentaBancariaProveedor._Nom_Banco = null;
            this.txtCuentaBancariaProveedor._OfuscarCuenta = false;
            this.txtCuentaBancariaProveedor._PermitirEdicion = false;
            this.txtCuentaBancariaProveedor._Proveedor = null;
            this.txtCuentaBancariaProveedor._Swift = null;
            this.txtCuentaBancariaProveedor._TipoCta = null;
            this.txtCuentaBancariaProveedor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtCuentaBancariaProveedor.Location = new System.Drawing.Point(153, 143);
            this.txtCuentaBancariaProveedor.Margin = new System.Windows.Forms.Padding(3, 40, 3, 40);
            this.txtCuentaBancariaProveedor.Name = "txtCuentaBancariaProveedor";
            this.txtCuentaBancariaProveedor.Size = new System.Drawing.Size(507, 27);
            this.txtCuentaBancariaProveedor.TabIndex = 16;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(13, 82);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(65, 17);
            this.ewlabel5.TabIndex = 0;
            this.ewlabel5.Text = "Domicilio:";
            // 
            // txtPersona
            // 
            this.txtPersona._CanChangeStyle = false;
            this.txtPersona._DescripcionError = "";
            this.txtPersona._DescripcionOpcional = null;
            this.txtPersona._EditMode = false;
            this.txtPersona._ErrorValidation = false;
            this.txtPersona._EsOpcionalConfigUser = false;
            this.txtPersona._NoMostrarTecladoTactil = false;
            this.txtPersona._PasswordChar = '\0';
            this.txtPersona._PermitirConfigUser = true;
            this.txtPersona._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersona._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersona._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersona._SoloNumeros = false;
            this.txtPersona._Tactil_Teclat_Numeric = false;
            this.txtPersona._Tooltip = "";
            this.txtPersona._UsuarioPermiteConfigUser = false;
            this.txtPersona.Enabled = false;
            this.txtPersona.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersona.Location = new System.Drawing.Point(152, 11);
            this.txtPersona.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPersona.MaxLength = 50;
            this.txtPersona.Name = "txtPersona";
            this.txtPersona.Size = new System.Drawing.Size(508, 24);
            this.txtPersona.TabIndex = 3;
            // 
            // ewlabel17
            // 
            this.ewlabel17._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel17.AutoSize = true;
            this.ewlabel17.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel17.Location = new System.Drawing.Point(14, 150);
            this.ewlabel17.Name = "ewlabel17";
            this.ewlabel17.Size = new System.Drawing.Size(51, 17);
            this.ewlabel17.TabIndex = 0;
            this.ewlabel17.Text = "Cuenta:";
            // 
            // txtDomicilio
            // 
            this.txtDomicilio._CanChangeStyle = false;
            this.txtDomicilio._DescripcionError = "";
            this.txtDomicilio._DescripcionOpcional = null;
            this.txtDomicilio._EditMode = false;
            this.txtDomicilio._ErrorValidation = false;
            this.txtDomicilio._EsOpcionalConfigUser = false;
            this.txtDomicilio._NoMostrarTecladoTactil = false;
            this.txtDomicilio._PasswordChar = '\0';
            this.txtDomicilio._PermitirConfigUser = true;
            this.txtDomicilio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDomicilio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDomicilio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtDomicilio._SoloNumeros = false;
            this.txtDomicilio._Tactil_Teclat_Numeric = false;
            this.txtDomicilio._Tooltip = "";
            this.txtDomicilio._UsuarioPermiteConfigUser = false;
            this.txtDomicilio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDomicilio.Location = new System.Drawing.Point(152, 78);
            this.txtDomicilio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDomicilio.MaxLength = 50;
            this.txtDomicilio.Name = "txtDomicilio";
            this.txtDomicilio.Size = new System.Drawing.Size(508, 24);
            this.txtDomicilio.TabIndex = 5;
            // 
            // ewPanelTituloBanco
            // 
            // 
            // ewPanelTituloBanco._Panel
            // 
            this.ewPanelTituloBanco._Panel.AllowDrop = true;
            this.ewPanelTituloBanco._Panel.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloBanco._Panel.Controls.Add(this.ewpanelDatosBancarios);
            this.ewPanelTituloBanco._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloBanco._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloBanco._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloBanco._Panel.Name = "_Panel";
            this.ewPanelTituloBanco._Panel.Size = new System.Drawing.Size(674, 398);
            this.ewPanelTituloBanco._Panel.TabIndex = 0;
            this.ewPanelTituloBanco._Titulo = "Datos Bancarios";
            this.ewPanelTituloBanco.AllowDrop = true;
            this.ewPanelTituloBanco.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloBanco.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloBanco.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloBanco.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloBanco.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloBanco.Name = "ewPanelTituloBanco";
            this.ewPanelTituloBanco.Size = new System.Drawing.Size(681, 28);
            this.ewPanelTituloBanco.TabIndex = 0;
            this.ewPanelTituloBanco.TabStop = false;
            // 
            // ewpanelDatosBancarios
            // 
            this.ewpanelDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosBancarios.Location = new System.Drawing.Point(0, 0);
            this.ewpanelDatosBancarios.Margin = new System.Windows.Forms.Padding(3, 42, 3, 42);
            this.ewpanelDatosBancarios.Name = "ewpanelDatosBancarios";
            this.ewpanelDatosBancarios.Size = new System.Drawing.Size(674, 81);
            this.ewpanelDatosBancarios.TabIndex = 0;
            // 
            // ewPanelTituloCliente
            // 
            // 
            // ewPanelTituloCliente._Panel
            // 
            this.ewPanelTituloCliente._Panel.AllowDrop = true;
            this.ewPanelTituloCliente._Panel.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloCliente._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCliente._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCliente._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCliente._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCliente._Panel.Name = "_Panel";
            this.ewPanelTituloCliente._Panel.Size = new System.Drawing.Size(453, 28);
            this.ewPanelTituloCliente._Panel.TabIndex = 0;
            this.ewPanelTituloCliente._Titulo = "Datos Cliente     ";
            this.ewPanelTituloCliente.AllowDrop = true;
            this.ewPanelTituloCliente.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloCliente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCliente.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCliente.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCliente.Name = "ewPanelTituloCliente";
            this.ewPanelTituloCliente.Size = new System.Drawing.Size(453, 28);
            this.ewPanelTituloCliente.TabIndex = 1;
            this.ewPanelTituloCliente.TabStop = false;
            // 
            // ewpanelDatosCliente
            // 
            this.ewpanelDatosCliente.BackColor = System.Drawing.Color.Transparent;
            this.ewpanelDatosCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosCliente.Location = new System.Drawing.Point(0, 0);
            this.ewpanelDatosCliente.Margin = new System.Windows.Forms.Padding(3, 34, 3, 34);
            this.ewpanelDatosCliente.Name = "ewpanelDatosCliente";
            this.ewpanelDatosCliente.Size = new System.Drawing.Size(433, 38);
            this.ewpanelDatosCliente.TabIndex = 0;
            // 
            // txtClienteDatos
            // 
            this.txtClienteDatos._CanChangeStyle = false;
            this.txtClienteDatos._DescripcionError = "";
            this.txtClienteDatos._DescripcionOpcional = null;
            this.txtClienteDatos._EditMode = false;
            this.txtClienteDatos._ErrorValidation = false;
            this.txtClienteDatos._EsOpcionalConfigUser = false;
            this.txtClienteDatos._NoMostrarTecladoTactil = false;
            this.txtClienteDatos._PasswordChar = '\0';
            this.txtClienteDatos._PermitirConfigUser = true;
            this.txtClienteDatos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtClienteDatos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtClienteDatos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtClienteDatos._SoloNumeros = false;
            this.txtClienteDatos._Tactil_Teclat_Numeric = false;
            this.txtClienteDatos._Tooltip = "";
            this.txtClienteDatos._UsuarioPermiteConfigUser = false;
            this.txtClienteDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClienteDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteDatos.Location = new System.Drawing.Point(12, 64);
            this.txtClienteDatos.Margin = new System.Windows.Forms.Padding(0);
            this.txtClienteDatos.Multiline = true;
            this.txtClienteDatos.Name = "txtClienteDatos";
            this.txtClienteDatos.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtClienteDatos.Size = new System.Drawing.Size(433, 104);
            this.txtClienteDatos.TabIndex = 3;
            // 
            // rbgCliPro
            // 
            this.rbgCliPro._DescripcionError = "";
            this.rbgCliPro._DescripcionOpcional = null;
            this.rbgCliPro._EditMode = false;
            this.rbgCliPro._EsOpcionalConfigUser = false;
            this.rbgCliPro._PermitirConfigUser = true;
            this.rbgCliPro._SelectedItemIndex = -1;
            this.rbgCliPro._Tooltip = "";
            this.rbgCliPro._UsuarioPermiteConfigUser = false;
            this.rbgCliPro.Controls.Add(this.ewcbCliPro);
            this.rbgCliPro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbgCliPro.Location = new System.Drawing.Point(12, 9);
            this.rbgCliPro.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbgCliPro.Name = "rbgCliPro";
            this.rbgCliPro.Size = new System.Drawing.Size(152, 49);
            this.rbgCliPro.TabIndex = 0;
            // 
            // ewcbCliPro
            // 
            this.ewcbCliPro._DescripcionError = "";
            this.ewcbCliPro._DescripcionOpcional = null;
            this.ewcbCliPro._EditMode = false;
            this.ewcbCliPro._ErrorValidation = false;
            this.ewcbCliPro._EsOpcionalConfigUser = false;
            this.ewcbCliPro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcbCliPro._PermitirConfigUser = true;
            this.ewcbCliPro._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcbCliPro._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcbCliPro._UsuarioPermiteConfigUser = false;
            this.ewcbCliPro.BackColor = System.Drawing.SystemColors.Window;
            this.ewcbCliPro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcbCliPro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcbCliPro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbCliPro.FormattingEnabled = true;
            this.ewcbCliPro.Items.AddRange(new object[] {
            "Cliente",
            "Proveedor"});
            this.ewcbCliPro.Location = new System.Drawing.Point(1, 12);
            this.ewcbCliPro.Name = "ewcbCliPro";
            this.ewcbCliPro.Size = new System.Drawing.Size(146, 24);
            this.ewcbCliPro.TabIndex = 1;
            this.ewcbCliPro.TabStop = false;
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._AnchoCombo = 0;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliente._ColumnasMultiLine")));
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._CrearManteSiCodigoNoExiste = true;
            this.txtCliente._DescripcionError = "";
            this.txtCliente._DescripcionOpcional = null;
            this.txtCliente._Documento = null;
            this.txtCliente._EditMode = false;
            this.txtCliente._Esconder_Label = true;
            this.txtCliente._EsOpcionalConfigUser = false;
            this.txtCliente._Expandir = true;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._PermitirConfigUser = true;
            this.txtCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliente._Relleno = '0';
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente._UsuarioPermiteConfigUser = false;
            this.txtCliente._Valor_Vacio = true;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(173, 21);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(240, 25);
            this.txtCliente.TabIndex = 8;
            // 
            // txtProveed
            // 
            this.txtProveed._Alto_Despleg_Combo = 106;
            this.txtProveed._Ancho_Despleg_Combo = 197;
            this.txtProveed._AnchoCombo = 0;
            this.txtProveed._Autoload_Mante_FirstValue = false;
            this.txtProveed._Browser_Campo_Predet = "NOMBRE";
            this.txtProveed._Browser_Campos = "CODIGO,NOMBRE";
            this.txtProveed._Browser_Clave = "CODIGO";
            this.txtProveed._Browser_Database = "GESTION";
            this.txtProveed._Browser_Tabla = "PROVEED";
            this.txtProveed._Browser_Titulo = "Listado de proveedores";
            this.txtProveed._Browser_Titulos_Campos = "Código,Nombre";
            this.txtProveed._CaracterAncho = ' ';
            this.txtProveed._Clave = "CODIGO";
            this.txtProveed._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtProveed._ColumnasMultiLine")));
            this.txtProveed._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveed._CrearManteSiCodigoNoExiste = true;
            this.txtProveed._Database = "GESTION";
            this.txtProveed._DescripcionError = "";
            this.txtProveed._DescripcionOpcional = null;
            this.txtProveed._Documento = null;
            this.txtProveed._EditMode = false;
            this.txtProveed._Esconder_Label = true;
            this.txtProveed._EsOpcionalConfigUser = false;
            this.txtProveed._Expandir = true;
            this.txtProveed._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveed._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveed._ListaTodosCodigos")));
            this.txtProveed._Mante = "PROVEED";
            this.txtProveed._Mensaje_No_Existe = "El código de proveedor no existe";
            this.txtProveed._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProveed._Mostrar_Mensaje = true;
            this.txtProveed._Nombre = "NOMBRE";
            this.txtProveed._PermitirConfigUser = true;
            this.txtProveed._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProveed._Relleno = '0';
            this.txtProveed._Tabla = "PROVEED";
            this.txtProveed._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveed._UsuarioPermiteConfigUser = false;
            this.txtProveed._Valor_Vacio = true;
            this.txtProveed.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveed.Location = new System.Drawing.Point(173, 21);
            this.txtProveed.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveed.Name = "txtProveed";
            this.txtProveed.Size = new System.Drawing.Size(244, 25);
            this.txtProveed.TabIndex = 2;
            this.txtProveed.Visible = false;
            // 
            // ewPanelTituloLibre
            // 
            // 
            // ewPanelTituloLibre._Panel
            // 
            this.ewPanelTituloLibre._Panel.AllowDrop = true;
            this.ewPanelTituloLibre._Panel.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloLibre._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLibre._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloLibre._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLibre._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloLibre._Panel.Name = "_Panel";
            this.ewPanelTituloLibre._Panel.Size = new System.Drawing.Size(453, 28);
            this.ewPanelTituloLibre._Panel.TabIndex = 0;
            this.ewPanelTituloLibre._Titulo = "Datos Libres";
            this.ewPanelTituloLibre.AllowDrop = true;
            this.ewPanelTituloLibre.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloLibre.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloLibre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLibre.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloLibre.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLibre.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloLibre.Name = "ewPanelTituloLibre";
            this.ewPanelTituloLibre.Size = new System.Drawing.Size(453, 28);
            this.ewPanelTituloLibre.TabIndex = 0;
            this.ewPanelTituloLibre.TabStop = false;
            // 
            // txtLibre
            // 
            this.txtLibre._CanChangeStyle = false;
            this.txtLibre._DescripcionError = "";
            this.txtLibre._DescripcionOpcional = null;
            this.txtLibre._EditMode = false;
            this.txtLibre._ErrorValidation = false;
            this.txtLibre._EsOpcionalConfigUser = false;
            this.txtLibre._NoMostrarTecladoTactil = false;
            this.txtLibre._PasswordChar = '\0';
            this.txtLibre._PermitirConfigUser = true;
            this.txtLibre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtLibre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtLibre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtLibre._SoloNumeros = false;
            this.txtLibre._Tactil_Teclat_Numeric = false;
            this.txtLibre._Tooltip = "";
            this.txtLibre._UsuarioPermiteConfigUser = false;
            this.txtLibre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLibre.Location = new System.Drawing.Point(12, 8);
            this.txtLibre.Margin = new System.Windows.Forms.Padding(0);
            this.txtLibre.Multiline = true;
            this.txtLibre.Name = "txtLibre";
            this.txtLibre.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLibre.Size = new System.Drawing.Size(430, 159);
            this.txtLibre.TabIndex = 0;
            // 
            // ewpanelDatosRecibo
            // 
            this.ewpanelDatosRecibo.Controls.Add(this.ewDivisa);
            this.ewpanelDatosRecibo.Controls.Add(this.cmbDivisa);
            this.ewpanelDatosRecibo.Controls.Add(this.ewlabel4);
            this.ewpanelDatosRecibo.Controls.Add(this.txtImporte);
            this.ewpanelDatosRecibo.Controls.Add(this.rbgVencimiento);
            this.ewpanelDatosRecibo.Controls.Add(this.ewlabel3);
            this.ewpanelDatosRecibo.Controls.Add(this.ewlabel1);
            this.ewpanelDatosRecibo.Controls.Add(this.ewlabel2);
            this.ewpanelDatosRecibo.Controls.Add(this.txtFechaExpedicion);
            this.ewpanelDatosRecibo.Controls.Add(this.txtLugarExpedicion);
            this.ewpanelDatosRecibo.Controls.Add(this.txtFechaVencimiento);
            this.ewpanelDatosRecibo.Controls.Add(this.ewlabel7);
            this.ewpanelDatosRecibo.Controls.Add(this.txtFacturaDoc);
            this.ewpanelDatosRecibo.Controls.Add(this.txtRecibo);
            this.ewpanelDatosRecibo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDatosRecibo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDatosRecibo.Location = new System.Drawing.Point(0, 28);
            this.ewpanelDatosRecibo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDatosRecibo.Name = "ewpanelDatosRecibo";
            this.ewpanelDatosRecibo.Size = new System.Drawing.Size(681, 177);
            this.ewpanelDatosRecibo.TabIndex = 1;
            // 
            // ewDivisa
            // 
            this.ewDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewDivisa.Location = new System.Drawing.Point(366, 41);
            this.ewDivisa.Name = "ewDivisa";
            this.ewDivisa.Size = new System.Drawing.Size(45, 31);
            this.ewDivisa.TabIndex = 0;
            this.ewDivisa.Text = "Divisa:";
            this.ewDivisa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbDivisa
            // 
            this.cmbDivisa._Alto_Despleg_Combo = 106;
            this.cmbDivisa._Ancho_Despleg_Combo = 94;
            this.cmbDivisa._AnchoCombo = 0;
            this.cmbDivisa._Autoload_Mante_FirstValue = false;
            this.cmbDivisa._CaracterAncho = ' ';
            this.cmbDivisa._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisa._ColumnasMultiLine")));
            this.cmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa._DescripcionError = "";
            this.cmbDivisa._DescripcionOpcional = null;
            this.cmbDivisa._EditMode = false;
            this.cmbDivisa._EsOpcionalConfigUser = false;
            this.cmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa._ListaTodosCodigos")));
            this.cmbDivisa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisa._Mostrar_Mensaje = true;
            this.cmbDivisa._PermitirConfigUser = true;
            this.cmbDivisa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa._UsuarioPermiteConfigUser = false;
            this.cmbDivisa._Valor_Vacio = true;
            this.cmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa.Location = new System.Drawing.Point(418, 44);
            this.cmbDivisa.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa.Name = "cmbDivisa";
            this.cmbDivisa.Size = new System.Drawing.Size(122, 25);
            this.cmbDivisa.TabIndex = 3;
            // 
            // txtFacturaDoc
            // 
            this.txtFacturaDoc._Documento = null;
            this.txtFacturaDoc._EnabledLetra = true;
            this.txtFacturaDoc._Factura = "";
            this.txtFacturaDoc._Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaDoc._Letra = "";
            this.txtFacturaDoc._Numero = "";
            this.txtFacturaDoc._ReadOnly = false;
            this.txtFacturaDoc._SerieDefectoCliente = "";
            this.txtFacturaDoc._Validar_Valores = false;
            this.txtFacturaDoc._Valor_Vacio = true;
            this.txtFacturaDoc.BackColor = System.Drawing.Color.Transparent;
            this.txtFacturaDoc.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaDoc.Location = new System.Drawing.Point(150, 10);
            this.txtFacturaDoc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFacturaDoc.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFacturaDoc.Name = "txtFacturaDoc";
            this.txtFacturaDoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFacturaDoc.Size = new System.Drawing.Size(147, 32);
            this.txtFacturaDoc.TabIndex = 0;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(13, 17);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(59, 17);
            this.ewlabel4.TabIndex = 0;
            this.ewlabel4.Text = "Número:";
            // 
            // txtImporte
            // 
            this.txtImporte._DescripcionError = "";
            this.txtImporte._DescripcionOpcional = null;
            this.txtImporte._Divisa = "";
            this.txtImporte._EditMode = false;
            this.txtImporte._ErrorValidation = false;
            this.txtImporte._EsOpcionalConfigUser = false;
            this.txtImporte._PermitirConfigUser = true;
            this.txtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImporte._ReadOnly = false;
            this.txtImporte._SelectOnEntry = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte._UsuarioPermiteConfigUser = false;
            this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtImporte.Location = new System.Drawing.Point(152, 44);
            this.txtImporte.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtImporte.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            131072});
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(145, 24);
            this.txtImporte.TabIndex = 2;
            this.txtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // rbgVencimiento
            // 
            this.rbgVencimiento._DescripcionError = "";
            this.rbgVencimiento._DescripcionOpcional = null;
            this.rbgVencimiento._EditMode = false;
            this.rbgVencimiento._EsOpcionalConfigUser = false;
            this.rbgVencimiento._PermitirConfigUser = true;
            this.rbgVencimiento._SelectedItemIndex = 3;
            this.rbgVencimiento._Tooltip = "";
            this.rbgVencimiento._UsuarioPermiteConfigUser = false;
            this.rbgVencimiento.Controls.Add(this.rbReposicion2);
            this.rbgVencimiento.Controls.Add(this.rbVista1);
            this.rbgVencimiento.Controls.Add(this.rbVencimiento3);
            this.rbgVencimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbgVencimiento.Location = new System.Drawing.Point(152, 75);
            this.rbgVencimiento.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbgVencimiento.Name = "rbgVencimiento";
            this.rbgVencimiento.Size = new System.Drawing.Size(247, 24);
            this.rbgVencimiento.TabIndex = 4;
            // 
            // rbReposicion2
            // 
            this.rbReposicion2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbReposicion2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbReposicion2.AutoSize = true;
            this.rbReposicion2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbReposicion2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbReposicion2.Location = new System.Drawing.Point(88, 2);
            this.rbReposicion2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbReposicion2.Name = "rbReposicion2";
            this.rbReposicion2.Size = new System.Drawing.Size(90, 21);
            this.rbReposicion2.TabIndex = 2;
            this.rbReposicion2.Text = "Reposición";
            this.rbReposicion2.UseVisualStyleBackColor = true;
            // 
            // rbVista1
            // 
            this.rbVista1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbVista1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbVista1.AutoSize = true;
            this.rbVista1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbVista1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbVista1.Location = new System.Drawing.Point(5, 2);
            this.rbVista1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbVista1.Name = "rbVista1";
            this.rbVista1.Size = new System.Drawing.Size(78, 21);
            this.rbVista1.TabIndex = 0;
            this.rbVista1.Text = "A la vista";
            this.rbVista1.UseVisualStyleBackColor = true;
            // 
            // rbVencimiento3
            // 
            this.rbVencimiento3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbVencimiento3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbVencimiento3.AutoSize = true;
            this.rbVencimiento3.Checked = true;
            this.rbVencimiento3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbVencimiento3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbVencimiento3.Location = new System.Drawing.Point(183, 2);
            this.rbVencimiento3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbVencimiento3.Name = "rbVencimiento3";
            this.rbVencimiento3.Size = new System.Drawing.Size(59, 21);
            this.rbVencimiento3.TabIndex = 2;
            this.rbVencimiento3.TabStop = true;
            this.rbVencimiento3.Text = "Fecha";
            this.rbVencimiento3.UseVisualStyleBackColor = true;
            this.rbVencimiento3.CheckedChanged += new System.EventHandler(this.rbVencimiento3_CheckedChanged);
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(13, 49);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(57, 17);
            this.ewlabel3.TabIndex = 0;
            this.ewlabel3.Text = "Importe:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(13, 113);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(111, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Fecha expedición:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(13, 81);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(117, 17);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Fecha vencimiento:";
            // 
            // txtFechaExpedicion
            // 
            this.txtFechaExpedicion._ErrorValidation = false;
            this.txtFechaExpedicion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaExpedicion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaExpedicion._Intervalo_Ejercicio = false;
            this.txtFechaExpedicion.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaExpedicion.Checked = false;
            this.txtFechaExpedicion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaExpedicion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaExpedicion.Location = new System.Drawing.Point(152, 109);
            this.txtFechaExpedicion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaExpedicion.Name = "txtFechaExpedicion";
            this.txtFechaExpedicion.Size = new System.Drawing.Size(125, 24);
            this.txtFechaExpedicion.TabIndex = 6;
            // 
            // txtLugarExpedicion
            // 
            this.txtLugarExpedicion._CanChangeStyle = false;
            this.txtLugarExpedicion._DescripcionError = "";
            this.txtLugarExpedicion._DescripcionOpcional = null;
            this.txtLugarExpedicion._EditMode = false;
            this.txtLugarExpedicion._ErrorValidation = false;
            this.txtLugarExpedicion._EsOpcionalConfigUser = false;
            this.txtLugarExpedicion._NoMostrarTecladoTactil = false;
            this.txtLugarExpedicion._PasswordChar = '\0';
            this.txtLugarExpedicion._PermitirConfigUser = true;
            this.txtLugarExpedicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtLugarExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtLugarExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtLugarExpedicion._SoloNumeros = false;
            this.txtLugarExpedicion._Tactil_Teclat_Numeric = false;
            this.txtLugarExpedicion._Tooltip = "";
            this.txtLugarExpedicion._UsuarioPermiteConfigUser = false;
            this.txtLugarExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLugarExpedicion.Location = new System.Drawing.Point(153, 144);
            this.txtLugarExpedicion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtLugarExpedicion.Name = "txtLugarExpedicion";
            this.txtLugarExpedicion.Size = new System.Drawing.Size(508, 24);
            this.txtLugarExpedicion.TabIndex = 7;
            // 
            // txtFechaVencimiento
            // 
            this.txtFechaVencimiento._ErrorValidation = false;
            this.txtFechaVencimiento._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaVencimiento._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaVencimiento._Intervalo_Ejercicio = false;
            this.txtFechaVencimiento.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaVencimiento.Checked = false;
            this.txtFechaVencimiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaVencimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaVencimiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaVencimiento.Location = new System.Drawing.Point(418, 75);
            this.txtFechaVencimiento.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaVencimiento.Name = "txtFechaVencimiento";
            this.txtFechaVencimiento.Size = new System.Drawing.Size(133, 24);
            this.txtFechaVencimiento.TabIndex = 5;
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(13, 145);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(111, 17);
            this.ewlabel7.TabIndex = 0;
            this.ewlabel7.Text = "Lugar expedición:";
            // 
            // txtRecibo
            // 
            this.txtRecibo._CanChangeStyle = false;
            this.txtRecibo._DescripcionError = "";
            this.txtRecibo._DescripcionOpcional = null;
            this.txtRecibo._EditMode = false;
            this.txtRecibo._ErrorValidation = false;
            this.txtRecibo._EsOpcionalConfigUser = false;
            this.txtRecibo._NoMostrarTecladoTactil = false;
            this.txtRecibo._PasswordChar = '\0';
            this.txtRecibo._PermitirConfigUser = true;
            this.txtRecibo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtRecibo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtRecibo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtRecibo._SoloNumeros = false;
            this.txtRecibo._Tactil_Teclat_Numeric = false;
            this.txtRecibo._Tooltip = "";
            this.txtRecibo._UsuarioPermiteConfigUser = false;
            this.txtRecibo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRecibo.Location = new System.Drawing.Point(153, 12);
            this.txtRecibo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecibo.Name = "txtRecibo";
            this.txtRecibo.Size = new System.Drawing.Size(144, 24);
            this.txtRecibo.TabIndex = 8;
            // 
            // ewPanelTituloRecibo
            // 
            // 
            // ewPanelTituloRecibo._Panel
            // 
            this.ewPanelTituloRecibo._Panel.AllowDrop = true;
            this.ewPanelTituloRecibo._Panel.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloRecibo._Panel.Controls.Add(this.ewpanelRecibo);
            this.ewPanelTituloRecibo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloRecibo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloRecibo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRecibo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloRecibo._Panel.Name = "_Panel";
            this.ewPanelTituloRecibo._Panel.Size = new System.Drawing.Size(681, 28);
            this.ewPanelTituloRecibo._Panel.TabIndex = 0;
            this.ewPanelTituloRecibo._Titulo = "Datos Recibo";
            this.ewPanelTituloRecibo.AllowDrop = true;
            this.ewPanelTituloRecibo.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloRecibo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloRecibo.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRecibo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRecibo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRecibo.Name = "ewPanelTituloRecibo";
            this.ewPanelTituloRecibo.Size = new System.Drawing.Size(681, 28);
            this.ewPanelTituloRecibo.TabIndex = 0;
            this.ewPanelTituloRecibo.TabStop = false;
            // 
            // ewpanelRecibo
            // 
            this.ewpanelRecibo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelRecibo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecibo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelRecibo.Margin = new System.Windows.Forms.Padding(3, 36, 3, 36);
            this.ewpanelRecibo.Name = "ewpanelRecibo";
            this.ewpanelRecibo.Size = new System.Drawing.Size(681, 28);
            this.ewpanelRecibo.TabIndex = 0;
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(14, 14);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(67, 17);
            this.ewlabel9.TabIndex = 0;
            this.ewlabel9.Text = "Concepto:";
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(14, 44);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(97, 17);
            this.ewlabel8.TabIndex = 0;
            this.ewlabel8.Text = "La cantidad de:";
            // 
            // lbImporte
            // 
            this.lbImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbImporte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbImporte.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbImporte.Location = new System.Drawing.Point(157, 44);
            this.lbImporte.Margin = new System.Windows.Forms.Padding(16, 11, 16, 11);
            this.lbImporte.Name = "lbImporte";
            this.lbImporte.Size = new System.Drawing.Size(976, 21);
            this.lbImporte.TabIndex = 2;
            this.lbImporte.Text = "IMPORTE";
            // 
            // txtConcepto
            // 
            this.txtConcepto._CanChangeStyle = false;
            this.txtConcepto._DescripcionError = "";
            this.txtConcepto._DescripcionOpcional = null;
            this.txtConcepto._EditMode = false;
            this.txtConcepto._ErrorValidation = false;
            this.txtConcepto._EsOpcionalConfigUser = false;
            this.txtConcepto._NoMostrarTecladoTactil = false;
            this.txtConcepto._PasswordChar = '\0';
            this.txtConcepto._PermitirConfigUser = true;
            this.txtConcepto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtConcepto._SoloNumeros = false;
            this.txtConcepto._Tactil_Teclat_Numeric = false;
            this.txtConcepto._Tooltip = "";
            this.txtConcepto._UsuarioPermiteConfigUser = false;
            this.txtConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto.Location = new System.Drawing.Point(156, 10);
            this.txtConcepto.Margin = new System.Windows.Forms.Padding(0);
            this.txtConcepto.MaxLength = 100;
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(976, 24);
            this.txtConcepto.TabIndex = 1;
            // 
            // ewpanelConcepto
            // 
            this.ewpanelConcepto.Controls.Add(this.txtConcepto);
            this.ewpanelConcepto.Controls.Add(this.ewlabel9);
            this.ewpanelConcepto.Controls.Add(this.lbImporte);
            this.ewpanelConcepto.Controls.Add(this.ewlabel8);
            this.ewpanelConcepto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelConcepto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelConcepto.Location = new System.Drawing.Point(0, 450);
            this.ewpanelConcepto.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelConcepto.Name = "ewpanelConcepto";
            this.ewpanelConcepto.Size = new System.Drawing.Size(1146, 80);
            this.ewpanelConcepto.TabIndex = 5;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewtablelayoutpanel3, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelConcepto, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewtablelayoutpanel2, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 5;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1146, 602);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 2;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewtablelayoutpanel5, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewtablelayoutpanel8, 1, 0);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 1;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(1146, 211);
            this.ewtablelayoutpanel3.TabIndex = 2;
            // 
            // ewtablelayoutpanel5
            // 
            this.ewtablelayoutpanel5.ColumnCount = 1;
            this.ewtablelayoutpanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel5.Controls.Add(this.ewPanelTituloRecibo, 0, 0);
            this.ewtablelayoutpanel5.Controls.Add(this.ewpanelDatosRecibo, 0, 1);
            this.ewtablelayoutpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel5.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel5.Name = "ewtablelayoutpanel5";
            this.ewtablelayoutpanel5.RowCount = 2;
            this.ewtablelayoutpanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel5.Size = new System.Drawing.Size(681, 205);
            this.ewtablelayoutpanel5.TabIndex = 3;
            // 
            // ewtablelayoutpanel8
            // 
            this.ewtablelayoutpanel8.ColumnCount = 1;
            this.ewtablelayoutpanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel8.Controls.Add(this.ewPanelTituloCliente, 0, 0);
            this.ewtablelayoutpanel8.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel8.Location = new System.Drawing.Point(690, 3);
            this.ewtablelayoutpanel8.Name = "ewtablelayoutpanel8";
            this.ewtablelayoutpanel8.RowCount = 2;
            this.ewtablelayoutpanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel8.Size = new System.Drawing.Size(453, 205);
            this.ewtablelayoutpanel8.TabIndex = 24;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.txtClienteDatos);
            this.ewpanel2.Controls.Add(this.rbgCliPro);
            this.ewpanel2.Controls.Add(this.txtProveed);
            this.ewpanel2.Controls.Add(this.txtCliente);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 28);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(453, 177);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 2;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewtablelayoutpanel6, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewtablelayoutpanel7, 1, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 211);
            this.ewtablelayoutpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 1;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(1146, 211);
            this.ewtablelayoutpanel2.TabIndex = 4;
            // 
            // ewtablelayoutpanel6
            // 
            this.ewtablelayoutpanel6.ColumnCount = 1;
            this.ewtablelayoutpanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel6.Controls.Add(this.ewpanelDatbancarios, 0, 1);
            this.ewtablelayoutpanel6.Controls.Add(this.ewPanelTituloBanco, 0, 0);
            this.ewtablelayoutpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel6.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel6.Name = "ewtablelayoutpanel6";
            this.ewtablelayoutpanel6.RowCount = 2;
            this.ewtablelayoutpanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel6.Size = new System.Drawing.Size(681, 205);
            this.ewtablelayoutpanel6.TabIndex = 25;
            // 
            // ewtablelayoutpanel7
            // 
            this.ewtablelayoutpanel7.ColumnCount = 1;
            this.ewtablelayoutpanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel7.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel7.Controls.Add(this.ewPanelTituloLibre, 0, 0);
            this.ewtablelayoutpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel7.Location = new System.Drawing.Point(690, 3);
            this.ewtablelayoutpanel7.Name = "ewtablelayoutpanel7";
            this.ewtablelayoutpanel7.RowCount = 2;
            this.ewtablelayoutpanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel7.Size = new System.Drawing.Size(453, 205);
            this.ewtablelayoutpanel7.TabIndex = 26;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.txtLibre);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 28);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(453, 177);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1146, 28);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = " Concepto";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 422);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1146, 28);
            this.ewPanelTitulo1.TabIndex = 24;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // _Panel
            // 
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(1146, 28);
            this._Panel.TabIndex = 1;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(3, 38, 3, 38);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(674, 72);
            this.ewpanel3.TabIndex = 0;
            // 
            // frmReciboEspecial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1146, 602);
            this.Controls.Add(this.btNuevo);
            this.Controls.Add(this.btImprimir1);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmReciboEspecial";
            this.Text = "Emisión de recibos especiales";
            this.Shown += new System.EventHandler(this.frmReciboEspecial_Shown);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btNuevo, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelDatbancarios.ResumeLayout(false);
            this.ewpanelDatbancarios.PerformLayout();
            this.rbgPersonaEntidad.ResumeLayout(false);
            this.rbgPersonaEntidad.PerformLayout();
            this.ewPanelTituloBanco._Panel.ResumeLayout(false);
            this.ewPanelTituloBanco.ResumeLayout(false);
            this.ewPanelTituloCliente.ResumeLayout(false);
            this.rbgCliPro.ResumeLayout(false);
            this.ewPanelTituloLibre.ResumeLayout(false);
            this.ewpanelDatosRecibo.ResumeLayout(false);
            this.ewpanelDatosRecibo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).EndInit();
            this.rbgVencimiento.ResumeLayout(false);
            this.rbgVencimiento.PerformLayout();
            this.ewPanelTituloRecibo._Panel.ResumeLayout(false);
            this.ewPanelTituloRecibo.ResumeLayout(false);
            this.ewpanelConcepto.ResumeLayout(false);
            this.ewpanelConcepto.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewtablelayoutpanel5.ResumeLayout(false);
            this.ewtablelayoutpanel8.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel6.ResumeLayout(false);
            this.ewtablelayoutpanel7.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        private brinoria.txtbox.UserControls.txtProveed txtProveed;
        private brinoria.objetos.ewradiobuttonGroup rbgPersonaEntidad;
        private brinoria.objetos.ewradiobutton rbEntidad2;
        private brinoria.objetos.ewradiobutton rbPersona1;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewtextbox txtPoblacion;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtextbox txtDomicilio;
        private brinoria.objetos.ewlabel ewlabel17;
        private brinoria.objetos.ewtextbox txtPersona;
        private brinoria.objetos.ewcombobox cmbBancos;
        private brinoria.txtbox.UserControls.txtCuentaBancaria txtCuentaBancaria;
        private brinoria.txtbox.UserControls.txtCuentaBancariaProveedor txtCuentaBancariaProveedor;
        private brinoria.objetos.ewradiobuttonGroup rbgCliPro;
        private brinoria.objetos.ewcombobox ewcbCliPro;
        private brinoria.objetos.ewpanel ewpanelDatbancarios;
        private brinoria.objetos.ewpanel ewpanelDatosCliente;
        private brinoria.objetos.ewpanel ewpanelDatosRecibo;
        private brinoria.objetos.ewdate txtFechaVencimiento;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewradiobuttonGroup rbgVencimiento;
        private brinoria.objetos.ewradiobutton rbReposicion2;
        private brinoria.objetos.ewradiobutton rbVista1;
        private brinoria.objetos.ewradiobutton rbVencimiento3;
        private brinoria.objetos.ewdate txtFechaExpedicion;
        private brinoria.objetos.ewtextbox txtLugarExpedicion;
        private brinoria.objetos.txtImporte txtImporte;
        private brinoria.docsven.UserControls.txtFacturaDoc txtFacturaDoc;
        private brinoria.objetos.ewtextbox txtRecibo;
        private brinoria.objetos.ewpanel ewpanelRecibo;
        private brinoria.objetos.ewpanel ewpanelConcepto;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel lbImporte;
        private brinoria.objetos.ewtextbox txtConcepto;
        private brinoria.objetos.ewpanel ewpanelDatosBancarios;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewtextbox txtLibre;
        private brinoria.objetos.ewtextbox txtClienteDatos;
        private brinoria.objetos.ewlabel ewDivisa;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa;
        private brinoria.botones.Clases.btImprimir btImprimir1;
        public brinoria.objetos.ewbutton btNuevo;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloBanco;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloCliente;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloLibre;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRecibo;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel3;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel5;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel8;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel6;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel7;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel _Panel;
        #endregion
    }
}
