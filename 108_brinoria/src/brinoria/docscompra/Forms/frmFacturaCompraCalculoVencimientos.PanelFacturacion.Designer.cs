namespace brinoria.docscompra.Forms
{
    partial class frmFacturaCompraCalculoVencimientos
    {
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacturaCompraCalculoVencimientos));
            this.ewFechaFactura = new brinoria.objetos.ewdate();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.ewlabelFechafactura = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelFacturacion = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.txtNumFacCompra = new brinoria.docscompra.UserControls.txtNumFacCompra();
            this.ewpanelcotizacion = new brinoria.objetos.ewpanel();
            this.ewlabelCotizacion = new brinoria.objetos.ewlabel();
            this.divisaDocumentos = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.ewpanelFechaAsiento = new brinoria.objetos.ewpanel();
            this.ewpanelAsiento = new brinoria.objetos.ewpanel();
            this.ewchkContabAFechaFactura = new brinoria.objetos.ewcheckbox();
            this.ewPaneOpcioneslVencimientos = new System.Windows.Forms.Panel();
            this.rbOperacion = new brinoria.objetos.ewradiobutton();
            this.rbFactura = new brinoria.objetos.ewradiobutton();
            this.rbAsiento = new brinoria.objetos.ewradiobutton();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewFechaAsiento = new brinoria.objetos.ewdate();
            this.ewlabelFechaAsiento = new brinoria.objetos.ewlabel();
            this.ewpanelContabilizar = new brinoria.objetos.ewpanel();
            this.chContabilizarFactura = new brinoria.objetos.ewcheckbox();
            this.ewPanelContaFactu = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloProrrata = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelProrrata = new brinoria.objetos.ewpanel();
            this.ewchPrtEspOperNoDeduc = new brinoria.objetos.ewcheckbox();
            this.ewchPrtEspAplicar = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloAutoFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAutoFactura = new brinoria.objetos.ewpanel();
            this.txtSerieAutoFactura = new brinoria.txtbox.txtSerieAutoFacturaCompras();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewcmbSistemaCertificacionProveedor = new brinoria.objetos.ewcombobox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewchkCrearAutofactura = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanelFacturacion.SuspendLayout();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelcotizacion.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelAsiento.SuspendLayout();
            this.ewPaneOpcioneslVencimientos.SuspendLayout();
            this.ewpanelContabilizar.SuspendLayout();
            this.ewPanelContaFactu.SuspendLayout();
            this.ewPanelTituloProrrata.SuspendLayout();
            this.ewpanelProrrata.SuspendLayout();
            this.ewPanelTituloAutoFactura.SuspendLayout();
            this.ewpanelAutoFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(432, 510);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(266, 621);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(307, 510);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewFechaFactura
            // 
            this.ewFechaFactura._ErrorValidation = false;
            this.ewFechaFactura._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFactura._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFactura._Intervalo_Ejercicio = false;
            this.ewFechaFactura.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFactura.Location = new System.Drawing.Point(157, 37);
            this.ewFechaFactura.Name = "ewFechaFactura";
            this.ewFechaFactura.Size = new System.Drawing.Size(122, 22);
            this.ewFechaFactura.TabIndex = 2;
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel10.Location = new System.Drawing.Point(12, 8);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(53, 17);
            this.ewlabel10.TabIndex = 2;
            this.ewlabel10.Text = "Factura:";
            // 
            // ewlabelFechafactura
            // 
            this.ewlabelFechafactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFechafactura.AutoSize = true;
            this.ewlabelFechafactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelFechafactura.ForeColor = System.Drawing.Color.Black;
            this.ewlabelFechafactura.Location = new System.Drawing.Point(12, 40);
            this.ewlabelFechafactura.Name = "ewlabelFechafactura";
            this.ewlabelFechafactura.Size = new System.Drawing.Size(88, 17);
            this.ewlabelFechafactura.TabIndex = 0;
            this.ewlabelFechafactura.Text = "Fecha factura:";
            // 
            // ewtablelayoutpanelFacturacion
            // 
            this.ewtablelayoutpanelFacturacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtablelayoutpanelFacturacion.ColumnCount = 1;
            this.ewtablelayoutpanelFacturacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewPanelTituloDatosFactura, 0, 0);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewpanelFactura, 0, 1);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewpanelcotizacion, 0, 2);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewpanelFechaAsiento, 0, 3);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewPanelTituloProrrata, 0, 4);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewpanelProrrata, 0, 5);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewPanelTituloAutoFactura, 0, 6);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewpanelAutoFactura, 0, 7);
            this.ewtablelayoutpanelFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanelFacturacion.Location = new System.Drawing.Point(9, 9);
            this.ewtablelayoutpanelFacturacion.Name = "ewtablelayoutpanelFacturacion";
            this.ewtablelayoutpanelFacturacion.RowCount = 8;
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelFacturacion.Size = new System.Drawing.Size(543, 491);
            this.ewtablelayoutpanelFacturacion.TabIndex = 0;
            // 
            // ewPanelTituloDatosFactura
            // 
            // 
            // ewPanelTituloDatosFactura._Panel
            // 
            this.ewPanelTituloDatosFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosFactura._Panel.Name = "_Panel";
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(200, 320);
            this.ewPanelTituloDatosFactura._Panel.TabIndex = 1;
            this.ewPanelTituloDatosFactura._Titulo = "Datos de la factura de compra";
            this.ewPanelTituloDatosFactura.AllowDrop = true;
            this.ewPanelTituloDatosFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosFactura.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(539, 31);
            this.ewPanelTituloDatosFactura.TabIndex = 8;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelFactura.Controls.Add(this.ewFechaFactura);
            this.ewpanelFactura.Controls.Add(this.txtNumFacCompra);
            this.ewpanelFactura.Controls.Add(this.ewlabelFechafactura);
            this.ewpanelFactura.Controls.Add(this.ewlabel10);
            this.ewpanelFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(3, 34);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(533, 65);
            this.ewpanelFactura.TabIndex = 1;
            // 
            // txtNumFacCompra
            // 
            this.txtNumFacCompra._Documento = null;
            this.txtNumFacCompra._Factura = "";
            this.txtNumFacCompra._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFacCompra._ReadOnly = false;
            this.txtNumFacCompra._txtNumero = null;
            this.txtNumFacCompra.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFacCompra.Location = new System.Drawing.Point(156, 0);
            this.txtNumFacCompra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumFacCompra.MinimumSize = new System.Drawing.Size(0, 44);
            this.txtNumFacCompra.Name = "txtNumFacCompra";
            this.txtNumFacCompra.Size = new System.Drawing.Size(166, 44);
            this.txtNumFacCompra.TabIndex = 1;
            // 
            // ewpanelcotizacion
            // 
            this.ewpanelcotizacion.Controls.Add(this.ewlabelCotizacion);
            this.ewpanelcotizacion.Controls.Add(this.divisaDocumentos);
            this.ewpanelcotizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelcotizacion.Location = new System.Drawing.Point(3, 102);
            this.ewpanelcotizacion.Name = "ewpanelcotizacion";
            this.ewpanelcotizacion.Size = new System.Drawing.Size(533, 31);
            this.ewpanelcotizacion.TabIndex = 6;
            // 
            // ewlabelCotizacion
            // 
            this.ewlabelCotizacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCotizacion.AutoSize = true;
            this.ewlabelCotizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelCotizacion.ForeColor = System.Drawing.Color.Black;
            this.ewlabelCotizacion.Location = new System.Drawing.Point(12, 6);
            this.ewlabelCotizacion.Name = "ewlabelCotizacion";
            this.ewlabelCotizacion.Size = new System.Drawing.Size(71, 17);
            this.ewlabelCotizacion.TabIndex = 6;
            this.ewlabelCotizacion.Text = "Cotización:";
            // 
            // divisaDocumentos
            // 
            this.divisaDocumentos._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this.divisaDocumentos._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this.divisaDocumentos._Browser_Condicion = "";
            this.divisaDocumentos._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.divisaDocumentos._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.divisaDocumentos._DescripcionError = null;
            this.divisaDocumentos._DescripcionOpcional = "";
            this.divisaDocumentos._Divisa = "";
            this.divisaDocumentos._Documento = null;
            this.divisaDocumentos._EditMode = false;
            this.divisaDocumentos._EsOpcionalConfigUser = false;
            this.divisaDocumentos._Fecha = new System.DateTime(2025, 11, 11, 0, 0, 0, 0);
            this.divisaDocumentos._Mensaje_Info_Cambio = "";
            this.divisaDocumentos._PermitirConfigUser = false;
            this.divisaDocumentos._ReadOnly = false;
            this.divisaDocumentos._ReadOnlybtCotiza = false;
            this.divisaDocumentos._ReadOnlyoCmbDivisa = true;
            this.divisaDocumentos._ReadOnlyoNudCotiza = false;
            this.divisaDocumentos._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
            this.divisaDocumentos._TooltipCambio = "";
            this.divisaDocumentos._UsuarioPermiteConfigUser = false;
            this.divisaDocumentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.divisaDocumentos.Location = new System.Drawing.Point(155, 1);
            this.divisaDocumentos.Name = "divisaDocumentos";
            this.divisaDocumentos.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.divisaDocumentos.Size = new System.Drawing.Size(285, 28);
            this.divisaDocumentos.TabIndex = 5;
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.Controls.Add(this.ewpanelAsiento);
            this.ewpanelFechaAsiento.Controls.Add(this.ewpanelContabilizar);
            this.ewpanelFechaAsiento.Controls.Add(this.ewPanelContaFactu);
            this.ewpanelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(3, 136);
            this.ewpanelFechaAsiento.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(533, 125);
            this.ewpanelFechaAsiento.TabIndex = 3;
            // 
            // ewpanelAsiento
            // 
            this.ewpanelAsiento.Controls.Add(this.ewchkContabAFechaFactura);
            this.ewpanelAsiento.Controls.Add(this.ewPaneOpcioneslVencimientos);
            this.ewpanelAsiento.Controls.Add(this.ewlabel1);
            this.ewpanelAsiento.Controls.Add(this.ewFechaAsiento);
            this.ewpanelAsiento.Controls.Add(this.ewlabelFechaAsiento);
            this.ewpanelAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelAsiento.Location = new System.Drawing.Point(0, 62);
            this.ewpanelAsiento.Name = "ewpanelAsiento";
            this.ewpanelAsiento.Size = new System.Drawing.Size(533, 60);
            this.ewpanelAsiento.TabIndex = 13;
            // 
            // ewchkContabAFechaFactura
            // 
            this.ewchkContabAFechaFactura._DescripcionError = "";
            this.ewchkContabAFechaFactura._DescripcionOpcional = null;
            this.ewchkContabAFechaFactura._EditMode = false;
            this.ewchkContabAFechaFactura._EsOpcionalConfigUser = false;
            this.ewchkContabAFechaFactura._GuardarEnSettings = false;
            this.ewchkContabAFechaFactura._OpcionConfiguracion = "";
            this.ewchkContabAFechaFactura._PermitirConfigUser = true;
            this.ewchkContabAFechaFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkContabAFechaFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkContabAFechaFactura._UsuarioPermiteConfigUser = false;
            this.ewchkContabAFechaFactura.AutoSize = true;
            this.ewchkContabAFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkContabAFechaFactura.Location = new System.Drawing.Point(309, 7);
            this.ewchkContabAFechaFactura.Name = "ewchkContabAFechaFactura";
            this.ewchkContabAFechaFactura.Size = new System.Drawing.Size(186, 21);
            this.ewchkContabAFechaFactura.TabIndex = 13;
            this.ewchkContabAFechaFactura.Text = "Contabilizar a fecha factura";
            this.ewchkContabAFechaFactura.UseVisualStyleBackColor = true;
            // 
            // ewPaneOpcioneslVencimientos
            // 
            this.ewPaneOpcioneslVencimientos.Controls.Add(this.rbOperacion);
            this.ewPaneOpcioneslVencimientos.Controls.Add(this.rbFactura);
            this.ewPaneOpcioneslVencimientos.Controls.Add(this.rbAsiento);
            this.ewPaneOpcioneslVencimientos.Location = new System.Drawing.Point(157, 34);
            this.ewPaneOpcioneslVencimientos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPaneOpcioneslVencimientos.Name = "ewPaneOpcioneslVencimientos";
            this.ewPaneOpcioneslVencimientos.Size = new System.Drawing.Size(362, 26);
            this.ewPaneOpcioneslVencimientos.TabIndex = 12;
            // 
            // rbOperacion
            // 
            this.rbOperacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbOperacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbOperacion.AutoSize = true;
            this.rbOperacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOperacion.Location = new System.Drawing.Point(242, 3);
            this.rbOperacion.Name = "rbOperacion";
            this.rbOperacion.Size = new System.Drawing.Size(87, 21);
            this.rbOperacion.TabIndex = 7;
            this.rbOperacion.Text = "Operación";
            this.rbOperacion.UseVisualStyleBackColor = true;
            // 
            // rbFactura
            // 
            this.rbFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbFactura.AutoSize = true;
            this.rbFactura.Checked = true;
            this.rbFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFactura.Location = new System.Drawing.Point(4, 2);
            this.rbFactura.Name = "rbFactura";
            this.rbFactura.Size = new System.Drawing.Size(68, 21);
            this.rbFactura.TabIndex = 4;
            this.rbFactura.TabStop = true;
            this.rbFactura.Text = "Factura";
            this.rbFactura.UseVisualStyleBackColor = true;
            // 
            // rbAsiento
            // 
            this.rbAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbAsiento.AutoSize = true;
            this.rbAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAsiento.Location = new System.Drawing.Point(100, 3);
            this.rbAsiento.Name = "rbAsiento";
            this.rbAsiento.Size = new System.Drawing.Size(114, 21);
            this.rbAsiento.TabIndex = 6;
            this.rbAsiento.Text = "Contabilización";
            this.rbAsiento.UseVisualStyleBackColor = true;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.ForeColor = System.Drawing.Color.Black;
            this.ewlabel1.Location = new System.Drawing.Point(12, 39);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(123, 17);
            this.ewlabel1.TabIndex = 11;
            this.ewlabel1.Text = "Fecha vencimientos:";
            // 
            // ewFechaAsiento
            // 
            this.ewFechaAsiento._ErrorValidation = false;
            this.ewFechaAsiento._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaAsiento._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaAsiento._Intervalo_Ejercicio = false;
            this.ewFechaAsiento.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewFechaAsiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaAsiento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewFechaAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaAsiento.Location = new System.Drawing.Point(157, 4);
            this.ewFechaAsiento.Name = "ewFechaAsiento";
            this.ewFechaAsiento.Size = new System.Drawing.Size(122, 22);
            this.ewFechaAsiento.TabIndex = 4;
            // 
            // ewlabelFechaAsiento
            // 
            this.ewlabelFechaAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFechaAsiento.AutoSize = true;
            this.ewlabelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelFechaAsiento.ForeColor = System.Drawing.Color.Black;
            this.ewlabelFechaAsiento.Location = new System.Drawing.Point(12, 7);
            this.ewlabelFechaAsiento.Name = "ewlabelFechaAsiento";
            this.ewlabelFechaAsiento.Size = new System.Drawing.Size(134, 17);
            this.ewlabelFechaAsiento.TabIndex = 0;
            this.ewlabelFechaAsiento.Text = "Fecha contabilización:";
            // 
            // ewpanelContabilizar
            // 
            this.ewpanelContabilizar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelContabilizar.Controls.Add(this.chContabilizarFactura);
            this.ewpanelContabilizar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelContabilizar.Location = new System.Drawing.Point(0, 29);
            this.ewpanelContabilizar.Name = "ewpanelContabilizar";
            this.ewpanelContabilizar.Size = new System.Drawing.Size(533, 31);
            this.ewpanelContabilizar.TabIndex = 12;
            // 
            // chContabilizarFactura
            // 
            this.chContabilizarFactura._DescripcionError = "";
            this.chContabilizarFactura._DescripcionOpcional = null;
            this.chContabilizarFactura._EditMode = false;
            this.chContabilizarFactura._EsOpcionalConfigUser = false;
            this.chContabilizarFactura._GuardarEnSettings = false;
            this.chContabilizarFactura._OpcionConfiguracion = "";
            this.chContabilizarFactura._PermitirConfigUser = true;
            this.chContabilizarFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chContabilizarFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chContabilizarFactura._UsuarioPermiteConfigUser = false;
            this.chContabilizarFactura.AutoSize = true;
            this.chContabilizarFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chContabilizarFactura.Location = new System.Drawing.Point(15, 7);
            this.chContabilizarFactura.Name = "chContabilizarFactura";
            this.chContabilizarFactura.Size = new System.Drawing.Size(140, 21);
            this.chContabilizarFactura.TabIndex = 4;
            this.chContabilizarFactura.Text = "Contabilizar factura";
            this.chContabilizarFactura.UseVisualStyleBackColor = true;
            // 
            // ewPanelContaFactu
            // 
            // 
            // ewPanelContaFactu._Panel
            // 
            this.ewPanelContaFactu._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelContaFactu._Panel.Name = "_Panel";
            this.ewPanelContaFactu._Panel.Size = new System.Drawing.Size(528, 33);
            this.ewPanelContaFactu._Panel.TabIndex = 1;
            this.ewPanelContaFactu._Titulo = "Contabilización de la factura";
            this.ewPanelContaFactu.AllowDrop = true;
            this.ewPanelContaFactu.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelContaFactu.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelContaFactu.Location = new System.Drawing.Point(-3, 2);
            this.ewPanelContaFactu.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContaFactu.Name = "ewPanelContaFactu";
            this.ewPanelContaFactu.Size = new System.Drawing.Size(539, 31);
            this.ewPanelContaFactu.TabIndex = 11;
            // 
            // ewPanelTituloProrrata
            // 
            // 
            // ewPanelTituloProrrata._Panel
            // 
            this.ewPanelTituloProrrata._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloProrrata._Panel.Name = "_Panel";
            this.ewPanelTituloProrrata._Panel.Size = new System.Drawing.Size(481, 97);
            this.ewPanelTituloProrrata._Panel.TabIndex = 1;
            this.ewPanelTituloProrrata._Titulo = "Regla de prorrata (Régimen especial)";
            this.ewPanelTituloProrrata.AllowDrop = true;
            this.ewPanelTituloProrrata.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloProrrata.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloProrrata.Location = new System.Drawing.Point(0, 264);
            this.ewPanelTituloProrrata.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloProrrata.Name = "ewPanelTituloProrrata";
            this.ewPanelTituloProrrata.Size = new System.Drawing.Size(539, 31);
            this.ewPanelTituloProrrata.TabIndex = 9;
            // 
            // ewpanelProrrata
            // 
            this.ewpanelProrrata.Controls.Add(this.ewchPrtEspOperNoDeduc);
            this.ewpanelProrrata.Controls.Add(this.ewchPrtEspAplicar);
            this.ewpanelProrrata.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelProrrata.Location = new System.Drawing.Point(3, 295);
            this.ewpanelProrrata.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewpanelProrrata.Name = "ewpanelProrrata";
            this.ewpanelProrrata.Size = new System.Drawing.Size(533, 61);
            this.ewpanelProrrata.TabIndex = 7;
            // 
            // ewchPrtEspOperNoDeduc
            // 
            this.ewchPrtEspOperNoDeduc._DescripcionError = "";
            this.ewchPrtEspOperNoDeduc._DescripcionOpcional = null;
            this.ewchPrtEspOperNoDeduc._EditMode = false;
            this.ewchPrtEspOperNoDeduc._EsOpcionalConfigUser = false;
            this.ewchPrtEspOperNoDeduc._GuardarEnSettings = false;
            this.ewchPrtEspOperNoDeduc._OpcionConfiguracion = "";
            this.ewchPrtEspOperNoDeduc._PermitirConfigUser = true;
            this.ewchPrtEspOperNoDeduc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchPrtEspOperNoDeduc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchPrtEspOperNoDeduc._UsuarioPermiteConfigUser = false;
            this.ewchPrtEspOperNoDeduc.AutoSize = true;
            this.ewchPrtEspOperNoDeduc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchPrtEspOperNoDeduc.Location = new System.Drawing.Point(14, 35);
            this.ewchPrtEspOperNoDeduc.Name = "ewchPrtEspOperNoDeduc";
            this.ewchPrtEspOperNoDeduc.Size = new System.Drawing.Size(168, 21);
            this.ewchPrtEspOperNoDeduc.TabIndex = 1;
            this.ewchPrtEspOperNoDeduc.Text = "Operación no deducible";
            this.ewchPrtEspOperNoDeduc.UseVisualStyleBackColor = true;
            // 
            // ewchPrtEspAplicar
            // 
            this.ewchPrtEspAplicar._DescripcionError = "";
            this.ewchPrtEspAplicar._DescripcionOpcional = null;
            this.ewchPrtEspAplicar._EditMode = false;
            this.ewchPrtEspAplicar._EsOpcionalConfigUser = false;
            this.ewchPrtEspAplicar._GuardarEnSettings = false;
            this.ewchPrtEspAplicar._OpcionConfiguracion = "";
            this.ewchPrtEspAplicar._PermitirConfigUser = true;
            this.ewchPrtEspAplicar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchPrtEspAplicar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchPrtEspAplicar._UsuarioPermiteConfigUser = false;
            this.ewchPrtEspAplicar.AutoSize = true;
            this.ewchPrtEspAplicar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchPrtEspAplicar.Location = new System.Drawing.Point(14, 5);
            this.ewchPrtEspAplicar.Name = "ewchPrtEspAplicar";
            this.ewchPrtEspAplicar.Size = new System.Drawing.Size(173, 21);
            this.ewchPrtEspAplicar.TabIndex = 0;
            this.ewchPrtEspAplicar.Text = "Aplicar regla de prorrata";
            this.ewchPrtEspAplicar.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloAutoFactura
            // 
            // 
            // ewPanelTituloAutoFactura._Panel
            // 
            this.ewPanelTituloAutoFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAutoFactura._Panel.Name = "_Panel";
            this.ewPanelTituloAutoFactura._Panel.Size = new System.Drawing.Size(481, 41);
            this.ewPanelTituloAutoFactura._Panel.TabIndex = 1;
            this.ewPanelTituloAutoFactura._Titulo = "Emisión autofactura";
            this.ewPanelTituloAutoFactura.AllowDrop = true;
            this.ewPanelTituloAutoFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAutoFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAutoFactura.Location = new System.Drawing.Point(0, 359);
            this.ewPanelTituloAutoFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAutoFactura.Name = "ewPanelTituloAutoFactura";
            this.ewPanelTituloAutoFactura.Size = new System.Drawing.Size(539, 20);
            this.ewPanelTituloAutoFactura.TabIndex = 10;
            // 
            // ewpanelAutoFactura
            // 
            this.ewpanelAutoFactura.Controls.Add(this.txtSerieAutoFactura);
            this.ewpanelAutoFactura.Controls.Add(this.ewlabel3);
            this.ewpanelAutoFactura.Controls.Add(this.ewcmbSistemaCertificacionProveedor);
            this.ewpanelAutoFactura.Controls.Add(this.ewlabel2);
            this.ewpanelAutoFactura.Controls.Add(this.ewchkCrearAutofactura);
            this.ewpanelAutoFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelAutoFactura.Location = new System.Drawing.Point(3, 385);
            this.ewpanelAutoFactura.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.ewpanelAutoFactura.Name = "ewpanelAutoFactura";
            this.ewpanelAutoFactura.Size = new System.Drawing.Size(533, 101);
            this.ewpanelAutoFactura.TabIndex = 11;
            // 
            // txtSerieAutoFactura
            // 
            this.txtSerieAutoFactura._Alto_Despleg_Combo = 106;
            this.txtSerieAutoFactura._Ancho_Despleg_Combo = 197;
            this.txtSerieAutoFactura._AnchoCombo = 0;
            this.txtSerieAutoFactura._Autoload_Mante_FirstValue = false;
            this.txtSerieAutoFactura._CaracterAncho = ' ';
            this.txtSerieAutoFactura._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerieAutoFactura._ColumnasMultiLine")));
            this.txtSerieAutoFactura._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieAutoFactura._CrearManteSiCodigoNoExiste = true;
            this.txtSerieAutoFactura._DesactivarRespuestasAutomaticas = false;
            this.txtSerieAutoFactura._DescripcionError = "";
            this.txtSerieAutoFactura._DescripcionOpcional = null;
            this.txtSerieAutoFactura._EditMode = false;
            this.txtSerieAutoFactura._EsOpcionalConfigUser = false;
            this.txtSerieAutoFactura._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieAutoFactura._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieAutoFactura._ListaTodosCodigos")));
            this.txtSerieAutoFactura._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieAutoFactura._Mostrar_Mensaje = true;
            this.txtSerieAutoFactura._PermitirConfigUser = true;
            this.txtSerieAutoFactura._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieAutoFactura._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieAutoFactura._UsuarioPermiteConfigUser = false;
            this.txtSerieAutoFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerieAutoFactura.Enabled = false;
            this.txtSerieAutoFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieAutoFactura.Location = new System.Drawing.Point(61, 38);
            this.txtSerieAutoFactura.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieAutoFactura.Name = "txtSerieAutoFactura";
            this.txtSerieAutoFactura.Size = new System.Drawing.Size(469, 25);
            this.txtSerieAutoFactura.TabIndex = 9;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel3.ForeColor = System.Drawing.Color.Black;
            this.ewlabel3.Location = new System.Drawing.Point(12, 41);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(40, 17);
            this.ewlabel3.TabIndex = 3;
            this.ewlabel3.Text = "Serie:";
            // 
            // ewcmbSistemaCertificacionProveedor
            // 
            this.ewcmbSistemaCertificacionProveedor._DescripcionError = "";
            this.ewcmbSistemaCertificacionProveedor._DescripcionOpcional = null;
            this.ewcmbSistemaCertificacionProveedor._EditMode = false;
            this.ewcmbSistemaCertificacionProveedor._ErrorValidation = false;
            this.ewcmbSistemaCertificacionProveedor._EsOpcionalConfigUser = false;
            this.ewcmbSistemaCertificacionProveedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbSistemaCertificacionProveedor._PermitirConfigUser = true;
            this.ewcmbSistemaCertificacionProveedor._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbSistemaCertificacionProveedor._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbSistemaCertificacionProveedor._UsuarioPermiteConfigUser = false;
            this.ewcmbSistemaCertificacionProveedor.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbSistemaCertificacionProveedor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbSistemaCertificacionProveedor.Enabled = false;
            this.ewcmbSistemaCertificacionProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbSistemaCertificacionProveedor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbSistemaCertificacionProveedor.FormattingEnabled = true;
            this.ewcmbSistemaCertificacionProveedor.Location = new System.Drawing.Point(254, 70);
            this.ewcmbSistemaCertificacionProveedor.Name = "ewcmbSistemaCertificacionProveedor";
            this.ewcmbSistemaCertificacionProveedor.Size = new System.Drawing.Size(274, 24);
            this.ewcmbSistemaCertificacionProveedor.TabIndex = 2;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.ForeColor = System.Drawing.Color.Black;
            this.ewlabel2.Location = new System.Drawing.Point(12, 73);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(236, 17);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Sistema de certificación del proveedor:";
            // 
            // ewchkCrearAutofactura
            // 
            this.ewchkCrearAutofactura._DescripcionError = "";
            this.ewchkCrearAutofactura._DescripcionOpcional = null;
            this.ewchkCrearAutofactura._EditMode = false;
            this.ewchkCrearAutofactura._EsOpcionalConfigUser = false;
            this.ewchkCrearAutofactura._GuardarEnSettings = false;
            this.ewchkCrearAutofactura._OpcionConfiguracion = "";
            this.ewchkCrearAutofactura._PermitirConfigUser = true;
            this.ewchkCrearAutofactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkCrearAutofactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkCrearAutofactura._UsuarioPermiteConfigUser = false;
            this.ewchkCrearAutofactura.AutoSize = true;
            this.ewchkCrearAutofactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkCrearAutofactura.Location = new System.Drawing.Point(14, 7);
            this.ewchkCrearAutofactura.Name = "ewchkCrearAutofactura";
            this.ewchkCrearAutofactura.Size = new System.Drawing.Size(129, 21);
            this.ewchkCrearAutofactura.TabIndex = 0;
            this.ewchkCrearAutofactura.Text = "Crear autofactura";
            this.ewchkCrearAutofactura.UseVisualStyleBackColor = true;
            // 
            // frmFacturaCompraCalculoVencimientos
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 559);
            this.Controls.Add(this.ewtablelayoutpanelFacturacion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmFacturaCompraCalculoVencimientos";
            this.Text = "Facturación de compras";
            this.Controls.SetChildIndex(this.ewtablelayoutpanelFacturacion, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanelFacturacion.ResumeLayout(false);
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelcotizacion.ResumeLayout(false);
            this.ewpanelcotizacion.PerformLayout();
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelAsiento.ResumeLayout(false);
            this.ewpanelAsiento.PerformLayout();
            this.ewPaneOpcioneslVencimientos.ResumeLayout(false);
            this.ewPaneOpcioneslVencimientos.PerformLayout();
            this.ewpanelContabilizar.ResumeLayout(false);
            this.ewpanelContabilizar.PerformLayout();
            this.ewPanelContaFactu.ResumeLayout(false);
            this.ewPanelTituloProrrata.ResumeLayout(false);
            this.ewpanelProrrata.ResumeLayout(false);
            this.ewpanelProrrata.PerformLayout();
            this.ewPanelTituloAutoFactura.ResumeLayout(false);
            this.ewpanelAutoFactura.ResumeLayout(false);
            this.ewpanelAutoFactura.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
