namespace brinoria.docscompra.Forms {
    partial class frmFacturaCompraCalculoVencimientos {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.ewlabelFechafactura = new brinoria.objetos.ewlabel();
            this.ewFechaFactura = new brinoria.objetos.ewdate();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.txtNumFacCompra = new brinoria.docscompra.UserControls.txtNumFacCompra();
            this.ewFechaAsiento = new brinoria.objetos.ewdate();
            this.ewlabelFechaAsiento = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelFacturacion = new brinoria.objetos.ewtablelayoutpanel();
            this.chContabilizarFactura = new brinoria.objetos.ewcheckbox();
            this.ewpanelProrrata = new brinoria.objetos.ewpanel();
            this.ewchPrtEspOperNoDeduc = new brinoria.objetos.ewcheckbox();
            this.ewchPrtEspAplicar = new brinoria.objetos.ewcheckbox();
            this.ewpanelFechaAsiento = new brinoria.objetos.ewpanel();
            this.ewpanelcotizacion = new brinoria.objetos.ewpanel();
            this.ewlabelCotizacion = new brinoria.objetos.ewlabel();
            this.divisaDocumentos = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewPanelTituloDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloProrrata = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelContabilizar = new brinoria.objetos.ewpanel();
            this.ewPanelContaFactu = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAsiento = new brinoria.objetos.ewpanel();
            this.ewPaneOpcioneslVencimientos = new System.Windows.Forms.Panel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.rbAsiento = new brinoria.objetos.ewradiobutton();
            this.rbFactura = new brinoria.objetos.ewradiobutton();
            this.rbOperacion = new brinoria.objetos.ewradiobutton();
            this.ewchkContabAFechaFactura = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloAutoFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAutoFactura = new brinoria.objetos.ewpanel();
            this.ewchkCrearAutofactura = new brinoria.objetos.ewcheckbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewcmbSistemaCertificacionProveedor = new brinoria.objetos.ewcombobox();
            this.txtSerieAutoFactura = new brinoria.txtbox.UserControls.txtSerieAutoFacturaCompras();
            this.ewtablelayoutpanelFacturacion.SuspendLayout();
            this.ewpanelProrrata.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelcotizacion.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelContabilizar.SuspendLayout();
            this.ewpanelAsiento.SuspendLayout();
            this.ewPaneOpcioneslVencimientos.SuspendLayout();
            this.ewpanelAutoFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelFechafactura
            // 
            this.ewlabelFechafactura.AutoSize = true;
            this.ewlabelFechafactura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewlabelFechafactura.Generic = false;
            this.ewlabelFechafactura.Location = new System.Drawing.Point(3, 32);
            this.ewlabelFechafactura.Margin = new System.Windows.Forms.Padding(3);
            this.ewlabelFechafactura.Name = "ewlabelFechafactura";
            this.ewlabelFechafactura.Size = new System.Drawing.Size(141, 13);
            this.ewlabelFechafactura.TabIndex = 5;
            this.ewlabelFechafactura.Text = "Fecha factura proveedor";
            // 
            // ewFechaFactura
            // 
            this.ewFechaFactura.BackColor = System.Drawing.SystemColors.Window;
            this.ewFechaFactura.BackgroundControl = null;
            this.ewFechaFactura.BackgroundControl1 = null;
            this.ewFechaFactura.BackgroundControl2 = null;
            this.ewFechaFactura.BackgroundControl3 = null;
            this.ewFechaFactura.BackgroundControl4 = null;
            this.ewFechaFactura.BackgroundControl5 = null;
            this.ewFechaFactura.BackgroundControl6 = null;
            this.ewFechaFactura.BackgroundControl7 = null;
            this.ewFechaFactura.BackgroundControl8 = null;
            this.ewFechaFactura.BackgroundControl9 = null;
            this.ewFechaFactura.BackgroundControlBlocked = null;
            this.ewFechaFactura.BackgroundControlBlocked1 = null;
            this.ewFechaFactura.BackgroundControlBlocked2 = null;
            this.ewFechaFactura.BackgroundControlBlocked3 = null;
            this.ewFechaFactura.BackgroundControlBlocked4 = null;
            this.ewFechaFactura.BackgroundControlBlocked5 = null;
            this.ewFechaFactura.BackgroundControlBlocked6 = null;
            this.ewFechaFactura.BackgroundControlBlocked7 = null;
            this.ewFechaFactura.BackgroundControlBlocked8 = null;
            this.ewFechaFactura.BackgroundControlBlocked9 = null;
            this.ewFechaFactura.Formato = "dd/MM/yyyy";
            this.ewFechaFactura.Location = new System.Drawing.Point(3, 48);
            this.ewFechaFactura.Mask = "0000/00/00";
            this.ewFechaFactura.MaskEnCadena = false;
            this.ewFechaFactura.Name = "ewFechaFactura";
            this.ewFechaFactura.ReadOnly = true;
            this.ewFechaFactura.Size = new System.Drawing.Size(147, 20);
            this.ewFechaFactura.TabIndex = 10;
            this.ewFechaFactura.Texto = "";
            this.ewFechaFactura.ToolTipErrorSemaforo = "";
            this.ewFechaFactura.Value = new System.DateTime(((long)(0)));
            this.ewFechaFactura.Validado = false;
            // 
            // ewlabel10
            // 
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewlabel10.Generic = false;
            this.ewlabel10.Location = new System.Drawing.Point(3, 3);
            this.ewlabel10.Margin = new System.Windows.Forms.Padding(3);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(115, 13);
            this.ewlabel10.TabIndex = 34;
            this.ewlabel10.Text = "Número de factura:";
            // 
            // txtNumFacCompra
            // 
            this.txtNumFacCompra.BackColor = System.Drawing.Color.Transparent;
            this.ewtablelayoutpanelFacturacion.SetColumnSpan(this.txtNumFacCompra, 2);
            this.txtNumFacCompra.Location = new System.Drawing.Point(3, 19);
            this.txtNumFacCompra.MaximumSize = new System.Drawing.Size(814, 26);
            this.txtNumFacCompra.MinimumSize = new System.Drawing.Size(200, 26);
            this.txtNumFacCompra.Name = "txtNumFacCompra";
            this.txtNumFacCompra.Size = new System.Drawing.Size(227, 26);
            this.txtNumFacCompra.TabIndex = 3;
            this.txtNumFacCompra.Descripcion = null;
            this.txtNumFacCompra.EntornoWindows = false;
            this.txtNumFacCompra.EwProveedor = null;
            this.txtNumFacCompra.FiltraPorProveedor = true;
            this.txtNumFacCompra.Formulario = null;
            this.txtNumFacCompra.OnLoad = false;
            this.txtNumFacCompra.SelectedIndex = -1;
            this.txtNumFacCompra.Serie = null;
            this.txtNumFacCompra.ServerBD = null;
            this.txtNumFacCompra.Text = "";
            this.txtNumFacCompra.ValorFactura = 0;
            // 
            // ewFechaAsiento
            // 
            this.ewFechaAsiento.BackColor = System.Drawing.SystemColors.Window;
            this.ewFechaAsiento.BackgroundControl = null;
            this.ewFechaAsiento.BackgroundControl1 = null;
            this.ewFechaAsiento.BackgroundControl2 = null;
            this.ewFechaAsiento.BackgroundControl3 = null;
            this.ewFechaAsiento.BackgroundControl4 = null;
            this.ewFechaAsiento.BackgroundControl5 = null;
            this.ewFechaAsiento.BackgroundControl6 = null;
            this.ewFechaAsiento.BackgroundControl7 = null;
            this.ewFechaAsiento.BackgroundControl8 = null;
            this.ewFechaAsiento.BackgroundControl9 = null;
            this.ewFechaAsiento.BackgroundControlBlocked = null;
            this.ewFechaAsiento.BackgroundControlBlocked1 = null;
            this.ewFechaAsiento.BackgroundControlBlocked2 = null;
            this.ewFechaAsiento.BackgroundControlBlocked3 = null;
            this.ewFechaAsiento.BackgroundControlBlocked4 = null;
            this.ewFechaAsiento.BackgroundControlBlocked5 = null;
            this.ewFechaAsiento.BackgroundControlBlocked6 = null;
            this.ewFechaAsiento.BackgroundControlBlocked7 = null;
            this.ewFechaAsiento.BackgroundControlBlocked8 = null;
            this.ewFechaAsiento.BackgroundControlBlocked9 = null;
            this.ewFechaAsiento.Formato = "dd/MM/yyyy";
            this.ewFechaAsiento.Location = new System.Drawing.Point(3, 32);
            this.ewFechaAsiento.Mask = "0000/00/00";
            this.ewFechaAsiento.MaskEnCadena = false;
            this.ewFechaAsiento.Name = "ewFechaAsiento";
            this.ewFechaAsiento.ReadOnly = true;
            this.ewFechaAsiento.Size = new System.Drawing.Size(147, 20);
            this.ewFechaAsiento.TabIndex = 73;
            this.ewFechaAsiento.Texto = "";
            this.ewFechaAsiento.ToolTipErrorSemaforo = "";
            this.ewFechaAsiento.Value = new System.DateTime(((long)(0)));
            this.ewFechaAsiento.Validado = false;
            // 
            // ewlabelFechaAsiento
            // 
            this.ewlabelFechaAsiento.AutoSize = true;
            this.ewlabelFechaAsiento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewlabelFechaAsiento.Generic = false;
            this.ewlabelFechaAsiento.Location = new System.Drawing.Point(3, 16);
            this.ewlabelFechaAsiento.Margin = new System.Windows.Forms.Padding(3);
            this.ewlabelFechaAsiento.Name = "ewlabelFechaAsiento";
            this.ewlabelFechaAsiento.Size = new System.Drawing.Size(85, 13);
            this.ewlabelFechaAsiento.TabIndex = 77;
            this.ewlabelFechaAsiento.Text = "Fecha asiento:";
            // 
            // ewtablelayoutpanelFacturacion
            // 
            this.ewtablelayoutpanelFacturacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewtablelayoutpanelFacturacion.ColumnCount = 2;
            this.ewtablelayoutpanelFacturacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 233F));
            this.ewtablelayoutpanelFacturacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.chContabilizarFactura, 1, 0);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.txtSerieAutoFactura, 0, 5);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewlabel2, 0, 4);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewlabel3, 1, 4);
            this.ewtablelayoutpanelFacturacion.Controls.Add(this.ewcmbSistemaCertificacionProveedor, 1, 5);
            this.ewtablelayoutpanelFacturacion.Location = new System.Drawing.Point(7, 48);
            this.ewtablelayoutpanelFacturacion.Name = "ewtablelayoutpanelFacturacion";
            this.ewtablelayoutpanelFacturacion.RowCount = 6;
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanelFacturacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.ewtablelayoutpanelFacturacion.Size = new System.Drawing.Size(692, 206);
            this.ewtablelayoutpanelFacturacion.TabIndex = 1;
            // 
            // chContabilizarFactura
            // 
            this.chContabilizarFactura.AutoSize = true;
            this.chContabilizarFactura.Checked = true;
            this.chContabilizarFactura.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chContabilizarFactura.Location = new System.Drawing.Point(236, 3);
            this.chContabilizarFactura.Name = "chContabilizarFactura";
            this.chContabilizarFactura.Size = new System.Drawing.Size(221, 17);
            this.chContabilizarFactura.TabIndex = 14;
            this.chContabilizarFactura.Text = "Contabilizar al registrar la factura de proveedor";
            this.chContabilizarFactura.UseVisualStyleBackColor = false;
            // 
            // ewpanelProrrata
            // 
            this.ewpanelProrrata.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewpanelProrrata.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelProrrata.Controls.Add(this.ewchPrtEspOperNoDeduc);
            this.ewpanelProrrata.Controls.Add(this.ewchPrtEspAplicar);
            this.ewpanelProrrata.Location = new System.Drawing.Point(243, 51);
            this.ewpanelProrrata.Name = "ewpanelProrrata";
            this.ewpanelProrrata.Size = new System.Drawing.Size(350, 58);
            this.ewpanelProrrata.TabIndex = 82;
            // 
            // ewchPrtEspOperNoDeduc
            // 
            this.ewchPrtEspOperNoDeduc.AutoSize = true;
            this.ewchPrtEspOperNoDeduc.Location = new System.Drawing.Point(8, 28);
            this.ewchPrtEspOperNoDeduc.Name = "ewchPrtEspOperNoDeduc";
            this.ewchPrtEspOperNoDeduc.Size = new System.Drawing.Size(224, 17);
            this.ewchPrtEspOperNoDeduc.TabIndex = 36;
            this.ewchPrtEspOperNoDeduc.Text = "Este proveedor tiene operaciones no deducibles";
            this.ewchPrtEspOperNoDeduc.UseVisualStyleBackColor = false;
            // 
            // ewchPrtEspAplicar
            // 
            this.ewchPrtEspAplicar.AutoSize = true;
            this.ewchPrtEspAplicar.Location = new System.Drawing.Point(8, 5);
            this.ewchPrtEspAplicar.Name = "ewchPrtEspAplicar";
            this.ewchPrtEspAplicar.Size = new System.Drawing.Size(333, 17);
            this.ewchPrtEspAplicar.TabIndex = 35;
            this.ewchPrtEspAplicar.Text = "Se aplica el régimen especial de prorrata en esta operación, del ";
            this.ewchPrtEspAplicar.UseVisualStyleBackColor = false;
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewpanelFechaAsiento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelFechaAsiento.Controls.Add(this.ewpanelcotizacion);
            this.ewpanelFechaAsiento.Controls.Add(this.ewlabelFechaAsiento);
            this.ewpanelFechaAsiento.Controls.Add(this.ewFechaAsiento);
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(7, 8);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(644, 37);
            this.ewpanelFechaAsiento.TabIndex = 1;
            // 
            // ewpanelcotizacion
            // 
            this.ewpanelcotizacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewpanelcotizacion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelcotizacion.Controls.Add(this.ewlabelCotizacion);
            this.ewpanelcotizacion.Controls.Add(this.divisaDocumentos);
            this.ewpanelcotizacion.Location = new System.Drawing.Point(156, -1);
            this.ewpanelcotizacion.Name = "ewpanelcotizacion";
            this.ewpanelcotizacion.Size = new System.Drawing.Size(484, 37);
            this.ewpanelcotizacion.TabIndex = 80;
            // 
            // ewlabelCotizacion
            // 
            this.ewlabelCotizacion.AutoSize = true;
            this.ewlabelCotizacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewlabelCotizacion.Generic = false;
            this.ewlabelCotizacion.Location = new System.Drawing.Point(6, 20);
            this.ewlabelCotizacion.Margin = new System.Windows.Forms.Padding(3);
            this.ewlabelCotizacion.Name = "ewlabelCotizacion";
            this.ewlabelCotizacion.Size = new System.Drawing.Size(56, 13);
            this.ewlabelCotizacion.TabIndex = 79;
            this.ewlabelCotizacion.Text = "Divisa/cb:";
            // 
            // divisaDocumentos
            // 
            this.divisaDocumentos.BackgroundControl = null;
            this.divisaDocumentos.BackgroundControl1 = null;
            this.divisaDocumentos.BackgroundControl2 = null;
            this.divisaDocumentos.BackgroundControl3 = null;
            this.divisaDocumentos.BackgroundControl4 = null;
            this.divisaDocumentos.BackgroundControl5 = null;
            this.divisaDocumentos.BackgroundControl6 = null;
            this.divisaDocumentos.BackgroundControl7 = null;
            this.divisaDocumentos.BackgroundControl8 = null;
            this.divisaDocumentos.BackgroundControl9 = null;
            this.divisaDocumentos.BackgroundControlBlocked = null;
            this.divisaDocumentos.BackgroundControlBlocked1 = null;
            this.divisaDocumentos.BackgroundControlBlocked2 = null;
            this.divisaDocumentos.BackgroundControlBlocked3 = null;
            this.divisaDocumentos.BackgroundControlBlocked4 = null;
            this.divisaDocumentos.BackgroundControlBlocked5 = null;
            this.divisaDocumentos.BackgroundControlBlocked6 = null;
            this.divisaDocumentos.BackgroundControlBlocked7 = null;
            this.divisaDocumentos.BackgroundControlBlocked8 = null;
            this.divisaDocumentos.BackgroundControlBlocked9 = null;
            this.divisaDocumentos.Location = new System.Drawing.Point(122, 1);
            this.divisaDocumentos.Name = "divisaDocumentos";
            this.divisaDocumentos.Size = new System.Drawing.Size(360, 32);
            this.divisaDocumentos.TabIndex = 78;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelFactura.Controls.Add(this.ewPanelTituloDatosFactura);
            this.ewpanelFactura.Controls.Add(this.ewpanelProrrata);
            this.ewpanelFactura.Controls.Add(this.ewlabel10);
            this.ewpanelFactura.Controls.Add(this.txtNumFacCompra);
            this.ewpanelFactura.Controls.Add(this.ewlabelFechafactura);
            this.ewpanelFactura.Controls.Add(this.ewFechaFactura);
            this.ewpanelFactura.Controls.Add(this.ewPanelTituloProrrata);
            this.ewpanelFactura.Location = new System.Drawing.Point(12, 12);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(645, 174);
            this.ewpanelFactura.TabIndex = 0;
            // 
            // ewPanelTituloDatosFactura
            // 
            this.ewPanelTituloDatosFactura.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloDatosFactura.Cursor = System.Windows.Forms.Cursors.Default;
            this.ewPanelTituloDatosFactura.Donde = brinoria.objetos.ewframe.DimensionWindows.MainWindow;
            this.ewPanelTituloDatosFactura.Location = new System.Drawing.Point(3, 0);
            this.ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(396, 16);
            this.ewPanelTituloDatosFactura.TabIndex = 0;
            this.ewPanelTituloDatosFactura.Titulo = "Datos de la factura";
            // 
            // ewPanelTituloProrrata
            // 
            this.ewPanelTituloProrrata.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloProrrata.Cursor = System.Windows.Forms.Cursors.Default;
            this.ewPanelTituloProrrata.Donde = brinoria.objetos.ewframe.DimensionWindows.MainWindow;
            this.ewPanelTituloProrrata.Location = new System.Drawing.Point(161, 38);
            this.ewPanelTituloProrrata.Name = "ewPanelTituloProrrata";
            this.ewPanelTituloProrrata.Size = new System.Drawing.Size(482, 16);
            this.ewPanelTituloProrrata.TabIndex = 33;
            this.ewPanelTituloProrrata.Titulo = "Régimen especial prorrata";
            // 
            // ewpanelContabilizar
            // 
            this.ewpanelContabilizar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelContabilizar.Controls.Add(this.ewPanelContaFactu);
            this.ewpanelContabilizar.Controls.Add(this.ewchkContabAFechaFactura);
            this.ewpanelContabilizar.Location = new System.Drawing.Point(12, 191);
            this.ewpanelContabilizar.Name = "ewpanelContabilizar";
            this.ewpanelContabilizar.Size = new System.Drawing.Size(645, 37);
            this.ewpanelContabilizar.TabIndex = 2;
            // 
            // ewPanelContaFactu
            // 
            this.ewPanelContaFactu.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelContaFactu.Cursor = System.Windows.Forms.Cursors.Default;
            this.ewPanelContaFactu.Donde = brinoria.objetos.ewframe.DimensionWindows.MainWindow;
            this.ewPanelContaFactu.Location = new System.Drawing.Point(298, 0);
            this.ewPanelContaFactu.Name = "ewPanelContaFactu";
            this.ewPanelContaFactu.Size = new System.Drawing.Size(345, 16);
            this.ewPanelContaFactu.TabIndex = 34;
            this.ewPanelContaFactu.Titulo = "Contabilizar al registrar la factura de proveedor";
            // 
            // ewpanelAsiento
            // 
            this.ewpanelAsiento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelAsiento.Controls.Add(this.ewPaneOpcioneslVencimientos);
            this.ewpanelAsiento.Controls.Add(this.ewpanelFechaAsiento);
            this.ewpanelAsiento.Location = new System.Drawing.Point(12, 234);
            this.ewpanelAsiento.Name = "ewpanelAsiento";
            this.ewpanelAsiento.Size = new System.Drawing.Size(648, 107);
            this.ewpanelAsiento.TabIndex = 3;
            // 
            // ewPaneOpcioneslVencimientos
            // 
            this.ewPaneOpcioneslVencimientos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewPaneOpcioneslVencimientos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewPaneOpcioneslVencimientos.Controls.Add(this.ewlabel1);
            this.ewPaneOpcioneslVencimientos.Controls.Add(this.rbAsiento);
            this.ewPaneOpcioneslVencimientos.Controls.Add(this.rbFactura);
            this.ewPaneOpcioneslVencimientos.Controls.Add(this.rbOperacion);
            this.ewPaneOpcioneslVencimientos.Location = new System.Drawing.Point(13, 54);
            this.ewPaneOpcioneslVencimientos.Name = "ewPaneOpcioneslVencimientos";
            this.ewPaneOpcioneslVencimientos.Size = new System.Drawing.Size(626, 37);
            this.ewPaneOpcioneslVencimientos.TabIndex = 35;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Generic = false;
            this.ewlabel1.Location = new System.Drawing.Point(3, 13);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(3);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(140, 13);
            this.ewlabel1.TabIndex = 39;
            this.ewlabel1.Text = "Fecha vencimientos toma:";
            // 
            // rbAsiento
            // 
            this.rbAsiento.AutoSize = true;
            this.rbAsiento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.rbAsiento.Checked = false;
            this.rbAsiento.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.rbAsiento.Location = new System.Drawing.Point(524, 12);
            this.rbAsiento.Name = "rbAsiento";
            this.rbAsiento.Rotation = 0D;
            this.rbAsiento.Size = new System.Drawing.Size(103, 17);
            this.rbAsiento.TabIndex = 38;
            this.rbAsiento.Text = "Fecha asiento";
            this.rbAsiento.UseVisualStyleBackColor = false;
            // 
            // rbFactura
            // 
            this.rbFactura.AutoSize = true;
            this.rbFactura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.rbFactura.Checked = true;
            this.rbFactura.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbFactura.Location = new System.Drawing.Point(399, 12);
            this.rbFactura.Name = "rbFactura";
            this.rbFactura.Rotation = 0D;
            this.rbFactura.Size = new System.Drawing.Size(105, 17);
            this.rbFactura.TabIndex = 37;
            this.rbFactura.TabStop = true;
            this.rbFactura.Text = "Fecha factura";
            this.rbFactura.UseVisualStyleBackColor = false;
            // 
            // rbOperacion
            // 
            this.rbOperacion.AutoSize = true;
            this.rbOperacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.rbOperacion.Checked = false;
            this.rbOperacion.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.rbOperacion.Location = new System.Drawing.Point(232, 12);
            this.rbOperacion.Name = "rbOperacion";
            this.rbOperacion.Rotation = 0D;
            this.rbOperacion.Size = new System.Drawing.Size(139, 17);
            this.rbOperacion.TabIndex = 35;
            this.rbOperacion.Text = "Fecha de la operación";
            this.rbOperacion.UseVisualStyleBackColor = false;
            // 
            // ewchkContabAFechaFactura
            // 
            this.ewchkContabAFechaFactura.AutoSize = true;
            this.ewchkContabAFechaFactura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewchkContabAFechaFactura.Location = new System.Drawing.Point(7, 18);
            this.ewchkContabAFechaFactura.Name = "ewchkContabAFechaFactura";
            this.ewchkContabAFechaFactura.Size = new System.Drawing.Size(264, 17);
            this.ewchkContabAFechaFactura.TabIndex = 33;
            this.ewchkContabAFechaFactura.Text = "Fecha de la vencimiento toma la fecha de factura";
            this.ewchkContabAFechaFactura.UseVisualStyleBackColor = false;
            this.ewchkContabAFechaFactura.Visible = false;
            // 
            // ewPanelTituloAutoFactura
            // 
            this.ewPanelTituloAutoFactura.AutoSize = true;
            this.ewPanelTituloAutoFactura.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloAutoFactura.CausesValidation = false;
            this.ewPanelTituloAutoFactura.Cursor = System.Windows.Forms.Cursors.Default;
            this.ewPanelTituloAutoFactura.Donde = brinoria.objetos.ewframe.DimensionWindows.MainWindow;
            this.ewPanelTituloAutoFactura.Location = new System.Drawing.Point(171, 279);
            this.ewPanelTituloAutoFactura.Name = "ewPanelTituloAutoFactura";
            this.ewPanelTituloAutoFactura.Size = new System.Drawing.Size(475, 16);
            this.ewPanelTituloAutoFactura.TabIndex = 35;
            this.ewPanelTituloAutoFactura.Titulo = "Datos de la autofactura";
            // 
            // ewpanelAutoFactura
            // 
            this.ewpanelAutoFactura.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelAutoFactura.Controls.Add(this.ewPanelTituloAutoFactura);
            this.ewpanelAutoFactura.Controls.Add(this.ewtablelayoutpanelFacturacion);
            this.ewpanelAutoFactura.Location = new System.Drawing.Point(12, 352);
            this.ewpanelAutoFactura.Name = "ewpanelAutoFactura";
            this.ewpanelAutoFactura.Size = new System.Drawing.Size(646, 295);
            this.ewpanelAutoFactura.TabIndex = 4;
            // 
            // ewchkCrearAutofactura
            // 
            this.ewchkCrearAutofactura.AutoSize = true;
            this.ewchkCrearAutofactura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.ewchkCrearAutofactura.Location = new System.Drawing.Point(302, 672);
            this.ewchkCrearAutofactura.Name = "ewchkCrearAutofactura";
            this.ewchkCrearAutofactura.Size = new System.Drawing.Size(163, 17);
            this.ewchkCrearAutofactura.TabIndex = 32;
            this.ewchkCrearAutofactura.Text = "Crear automáticamente";
            this.ewchkCrearAutofactura.UseVisualStyleBackColor = false;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel2.Generic = false;
            this.ewlabel2.Location = new System.Drawing.Point(0, 115);
            this.ewlabel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(233, 13);
            this.ewlabel2.TabIndex = 35;
            this.ewlabel2.Text = "Serie de autofactura:";
            this.ewlabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel3.Generic = false;
            this.ewlabel3.Location = new System.Drawing.Point(233, 115);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(456, 13);
            this.ewlabel3.TabIndex = 36;
            this.ewlabel3.Text = "Sistema de certificación proveedor:";
            this.ewlabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewcmbSistemaCertificacionProveedor
            // 
            this.ewcmbSistemaCertificacionProveedor.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl1 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl2 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl3 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl4 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl5 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl6 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl7 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl8 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControl9 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked1 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked2 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked3 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked4 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked5 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked6 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked7 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked8 = null;
            this.ewcmbSistemaCertificacionProveedor.BackgroundControlBlocked9 = null;
            this.ewcmbSistemaCertificacionProveedor.Location = new System.Drawing.Point(236, 151);
            this.ewcmbSistemaCertificacionProveedor.Name = "ewcmbSistemaCertificacionProveedor";
            this.ewcmbSistemaCertificacionProveedor.Size = new System.Drawing.Size(450, 21);
            this.ewcmbSistemaCertificacionProveedor.TabIndex = 33;
            // 
            // txtSerieAutoFactura
            // 
            this.txtSerieAutoFactura.BackColor = System.Drawing.Color.Transparent;
            this.ewtablelayoutpanelFacturacion.SetColumnSpan(this.txtSerieAutoFactura, 2);
            this.txtSerieAutoFactura.Location = new System.Drawing.Point(0, 150);
            this.txtSerieAutoFactura.Margin = new System.Windows.Forms.Padding(0);
            this.txtSerieAutoFactura.MaximumSize = new System.Drawing.Size(810, 23);
            this.txtSerieAutoFactura.MinimumSize = new System.Drawing.Size(200, 23);
            this.txtSerieAutoFactura.Name = "txtSerieAutoFactura";
            this.txtSerieAutoFactura.Serie = null;
            this.txtSerieAutoFactura.Size = new System.Drawing.Size(236, 23);
            this.txtSerieAutoFactura.TabIndex = 2;
            this.txtSerieAutoFactura.Valida = true;
            // 
            // frmFacturaCompraCalculoVencimientos
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(153)))));
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(671, 597);
            this.ControlBox = false;
            this.Controls.Add(this.ewpanelAutoFactura);
            this.Controls.Add(this.ewchkCrearAutofactura);
            this.Controls.Add(this.ewpanelAsiento);
            this.Controls.Add(this.ewpanelContabilizar);
            this.Controls.Add(this.ewpanelFactura);
            this.Controls.Add(this.ewPanelTituloDatosFactura);
            this.EnableSaveButton = true;
            this.ExitButton = null;
            this.ExitOnClick = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmFacturaCompraCalculoVencimientos_MouseDown);
            this.Name = "frmFacturaCompraCalculoVencimientos";
            this.Opacity = 1D;
            this.SaveOnClick = false;
            this.ShowInTaskbar = false;
            this.ShowMeslorriTia = true;
            this.StartLoadConfig = true;
            this.Text = "Opciones de facturación y asiento";
            this.ewtablelayoutpanelFacturacion.ResumeLayout(false);
            this.ewtablelayoutpanelFacturacion.PerformLayout();
            this.ewpanelProrrata.ResumeLayout(false);
            this.ewpanelProrrata.PerformLayout();
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            this.ewpanelcotizacion.ResumeLayout(false);
            this.ewpanelcotizacion.PerformLayout();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelContabilizar.ResumeLayout(false);
            this.ewpanelContabilizar.PerformLayout();
            this.ewpanelAsiento.ResumeLayout(false);
            this.ewPaneOpcioneslVencimientos.ResumeLayout(false);
            this.ewPaneOpcioneslVencimientos.PerformLayout();
            this.ewpanelAutoFactura.ResumeLayout(false);
            this.ewpanelAutoFactura.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelFechafactura;
        private brinoria.objetos.ewdate ewFechaFactura;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.docscompra.UserControls.txtNumFacCompra txtNumFacCompra;
        private brinoria.objetos.ewdate ewFechaAsiento;
        private brinoria.objetos.ewlabel ewlabelFechaAsiento;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFacturacion;
        private brinoria.objetos.ewpanel ewpanelFactura;
        private brinoria.objetos.ewpanel ewpanelFechaAsiento;
        private brinoria.objetos.ewpanel ewpanelcotizacion;
        private brinoria.objetos.ewlabel ewlabelCotizacion;
        private brinoria.objetos.UserControls.DivisaDocumentos divisaDocumentos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloProrrata;
        private brinoria.objetos.ewpanel ewpanelProrrata;
        private brinoria.objetos.ewcheckbox ewchPrtEspOperNoDeduc;
        private brinoria.objetos.ewcheckbox ewchPrtEspAplicar;
        private brinoria.objetos.ewcheckbox chContabilizarFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelContaFactu;
        private brinoria.objetos.ewpanel ewpanelContabilizar;
        private brinoria.objetos.ewpanel ewpanelAsiento;
        private System.Windows.Forms.Panel ewPaneOpcioneslVencimientos;
        private brinoria.objetos.ewradiobutton rbOperacion;
        private brinoria.objetos.ewradiobutton rbFactura;
        private brinoria.objetos.ewradiobutton rbAsiento;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox ewchkContabAFechaFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAutoFactura;
        private brinoria.objetos.ewpanel ewpanelAutoFactura;
        private brinoria.objetos.ewcheckbox ewchkCrearAutofactura;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcombobox ewcmbSistemaCertificacionProveedor;
        private brinoria.txtbox.UserControls.txtSerieAutoFacturaCompras txtSerieAutoFactura;
    }
}
