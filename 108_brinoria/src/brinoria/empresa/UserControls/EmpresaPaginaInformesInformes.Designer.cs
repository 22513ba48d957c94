namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaInformesInformes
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
            this.ewpanelInformes = new brinoria.objetos.ewpanel();
            this.ewTablelayouttInformes = new brinoria.objetos.ewtablelayoutpanel();
            this.FlowRecibos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel59 = new brinoria.objetos.ewpanel();
            this.ewlabel133 = new brinoria.objetos.ewlabel();
            this.txtReportReciboNormal = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel60 = new brinoria.objetos.ewpanel();
            this.ewlabel134 = new brinoria.objetos.ewlabel();
            this.txtReportReciboEspecial = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel61 = new brinoria.objetos.ewpanel();
            this.ewlabel135 = new brinoria.objetos.ewlabel();
            this.txtReportReciboCuota = new brinoria.txtbox.UserControls.txtReport();
            this.FlowEtiquetas = new brinoria.objetos.ewFlowLayoutPanel();
            this.PanelEtiquetaEnvio = new brinoria.objetos.ewpanel();
            this.txtReportSelectorEnvio = new brinoria.ewbase.UserControls.txtReportSelector();
            this.lblEnvio = new brinoria.objetos.ewlabel();
            this.txtReportEtiquetaEnvio = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelReportEtiContenido = new brinoria.objetos.ewpanel();
            this.ewlabel72 = new brinoria.objetos.ewlabel();
            this.txtReportEtiContenido = new brinoria.txtbox.UserControls.txtReport();
            this.PanelHojaReparto = new brinoria.objetos.ewpanel();
            this.txtReportSelectorHojaReparto = new brinoria.ewbase.UserControls.txtReportSelector();
            this.lblHojaReparto = new brinoria.objetos.ewlabel();
            this.txtReportHojaReparto = new brinoria.txtbox.UserControls.txtReport();
            this.TituloEtiquetas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.FlowCompras = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.txtReportSelectorPrecom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel46 = new brinoria.objetos.ewlabel();
            this.txtReportPrecom = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.txtReportSelectorPedicom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel47 = new brinoria.objetos.ewlabel();
            this.txtReportPedicom = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel10 = new brinoria.objetos.ewpanel();
            this.txtReportSelectorAlbacom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel62 = new brinoria.objetos.ewlabel();
            this.txtReportAlbacom = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel11 = new brinoria.objetos.ewpanel();
            this.txtReportSelectorFactucom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel68 = new brinoria.objetos.ewlabel();
            this.txtReportFactucom = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelReportDepositoCompras = new brinoria.objetos.ewpanel();
            this.txtReportSelectorDepocom = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel70 = new brinoria.objetos.ewlabel();
            this.txtReportDepocom = new brinoria.txtbox.UserControls.txtReport();
            this.FlowVentas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelReportPresupuestoVenta = new brinoria.objetos.ewpanel();
            this.txtReportSelectorPresuVen = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabelReportPresuven = new brinoria.objetos.ewlabel();
            this.txtReportPresuven = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelReportPedidoVenta = new brinoria.objetos.ewpanel();
            this.txtReportSelectorPeviden = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabelInfoPedido = new brinoria.objetos.ewlabel();
            this.txtReportPediven = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelReportAlbaranVenta = new brinoria.objetos.ewpanel();
            this.txtReportSelectorAlbaven = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel24 = new brinoria.objetos.ewlabel();
            this.txtReportAlbaven = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelReportFacturaVenta = new brinoria.objetos.ewpanel();
            this.txtReportSelectorFactuven = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel26 = new brinoria.objetos.ewlabel();
            this.txtReportFactuven = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelReportDepositoVentas = new brinoria.objetos.ewpanel();
            this.txtReportSelectorDepoven = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabelReportDepoven = new brinoria.objetos.ewlabel();
            this.txtReportDepoven = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelReportTicketVenta = new brinoria.objetos.ewpanel();
            this.txtReportSelectorTicket = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel71 = new brinoria.objetos.ewlabel();
            this.txtReportTicket = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelTituloVentas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel3 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloCompras = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloRecibos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelInformes.SuspendLayout();
            this.ewTablelayouttInformes.SuspendLayout();
            this.FlowRecibos.SuspendLayout();
            this.ewpanel59.SuspendLayout();
            this.ewpanel60.SuspendLayout();
            this.ewpanel61.SuspendLayout();
            this.FlowEtiquetas.SuspendLayout();
            this.PanelEtiquetaEnvio.SuspendLayout();
            this.ewPanelReportEtiContenido.SuspendLayout();
            this.PanelHojaReparto.SuspendLayout();
            this.TituloEtiquetas.SuspendLayout();
            this.FlowCompras.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.ewpanel10.SuspendLayout();
            this.ewpanel11.SuspendLayout();
            this.ewPanelReportDepositoCompras.SuspendLayout();
            this.FlowVentas.SuspendLayout();
            this.ewPanelReportPresupuestoVenta.SuspendLayout();
            this.ewPanelReportPedidoVenta.SuspendLayout();
            this.ewPanelReportAlbaranVenta.SuspendLayout();
            this.ewPanelReportFacturaVenta.SuspendLayout();
            this.ewPanelReportDepositoVentas.SuspendLayout();
            this.ewPanelReportTicketVenta.SuspendLayout();
            this.ewPanelTituloVentas._Panel.SuspendLayout();
            this.ewPanelTituloVentas.SuspendLayout();
            this.ewPanelTituloCompras.SuspendLayout();
            this.ewPanelTituloRecibos.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelInformes
            // 
            this.ewpanelInformes.Controls.Add(this.ewTablelayouttInformes);
            this.ewpanelInformes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelInformes.Location = new System.Drawing.Point(3, 3);
            this.ewpanelInformes.Name = "ewpanelInformes";
            this.ewpanelInformes.Size = new System.Drawing.Size(1036, 449);
            this.ewpanelInformes.TabIndex = 0;
            // 
            // ewTablelayouttInformes
            // 
            this.ewTablelayouttInformes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTablelayouttInformes.ColumnCount = 1;
            this.ewTablelayouttInformes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewTablelayouttInformes.Controls.Add(this.FlowRecibos, 0, 7);
            this.ewTablelayouttInformes.Controls.Add(this.FlowEtiquetas, 0, 5);
            this.ewTablelayouttInformes.Controls.Add(this.TituloEtiquetas, 0, 4);
            this.ewTablelayouttInformes.Controls.Add(this.FlowCompras, 0, 3);
            this.ewTablelayouttInformes.Controls.Add(this.FlowVentas, 0, 1);
            this.ewTablelayouttInformes.Controls.Add(this.ewPanelTituloVentas, 0, 0);
            this.ewTablelayouttInformes.Controls.Add(this.ewPanelTituloCompras, 0, 2);
            this.ewTablelayouttInformes.Controls.Add(this.ewPanelTituloRecibos, 0, 6);
            this.ewTablelayouttInformes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTablelayouttInformes.Location = new System.Drawing.Point(19, 0);
            this.ewTablelayouttInformes.Margin = new System.Windows.Forms.Padding(4);
            this.ewTablelayouttInformes.Name = "ewTablelayouttInformes";
            this.ewTablelayouttInformes.RowCount = 10;
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewTablelayouttInformes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTablelayouttInformes.Size = new System.Drawing.Size(999, 442);
            this.ewTablelayouttInformes.TabIndex = 4;
            // 
            // FlowRecibos
            // 
            this.FlowRecibos.AutoSize = true;
            this.FlowRecibos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FlowRecibos.Controls.Add(this.ewpanel59);
            this.FlowRecibos.Controls.Add(this.ewpanel60);
            this.FlowRecibos.Controls.Add(this.ewpanel61);
            this.FlowRecibos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowRecibos.Location = new System.Drawing.Point(3, 338);
            this.FlowRecibos.MaximumSize = new System.Drawing.Size(1011, 0);
            this.FlowRecibos.Name = "FlowRecibos";
            this.FlowRecibos.Size = new System.Drawing.Size(993, 43);
            this.FlowRecibos.TabIndex = 8;
            // 
            // ewpanel59
            // 
            this.ewpanel59.AutoSize = true;
            this.ewpanel59.Controls.Add(this.ewlabel133);
            this.ewpanel59.Controls.Add(this.txtReportReciboNormal);
            this.ewpanel59.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel59.Location = new System.Drawing.Point(3, 3);
            this.ewpanel59.Name = "ewpanel59";
            this.ewpanel59.Size = new System.Drawing.Size(313, 37);
            this.ewpanel59.TabIndex = 0;
            // 
            // ewlabel133
            // 
            this.ewlabel133._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel133.AutoSize = true;
            this.ewlabel133.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel133.Location = new System.Drawing.Point(3, 10);
            this.ewlabel133.Name = "ewlabel133";
            this.ewlabel133.Size = new System.Drawing.Size(55, 17);
            this.ewlabel133.TabIndex = 1;
            this.ewlabel133.Text = "Normal:";
            // 
            // txtReportReciboNormal
            // 
            this.txtReportReciboNormal._Fichero = null;
            this.txtReportReciboNormal._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportReciboNormal._Len = 15;
            this.txtReportReciboNormal._RutaReportsServDef = "";
            this.txtReportReciboNormal._RutaReportsTermDef = "";
            this.txtReportReciboNormal._TipoEtiqueta = "";
            this.txtReportReciboNormal._TipoImpresion = 0;
            this.txtReportReciboNormal._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Recibo;
            this.txtReportReciboNormal._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportReciboNormal.AutoSize = true;
            this.txtReportReciboNormal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportReciboNormal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportReciboNormal.Location = new System.Drawing.Point(94, 6);
            this.txtReportReciboNormal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportReciboNormal.Name = "txtReportReciboNormal";
            this.txtReportReciboNormal.Size = new System.Drawing.Size(216, 26);
            this.txtReportReciboNormal.TabIndex = 0;
            // 
            // ewpanel60
            // 
            this.ewpanel60.AutoSize = true;
            this.ewpanel60.Controls.Add(this.ewlabel134);
            this.ewpanel60.Controls.Add(this.txtReportReciboEspecial);
            this.ewpanel60.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel60.Location = new System.Drawing.Point(322, 3);
            this.ewpanel60.Name = "ewpanel60";
            this.ewpanel60.Size = new System.Drawing.Size(313, 37);
            this.ewpanel60.TabIndex = 1;
            // 
            // ewlabel134
            // 
            this.ewlabel134._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel134.AutoSize = true;
            this.ewlabel134.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel134.Location = new System.Drawing.Point(3, 10);
            this.ewlabel134.Name = "ewlabel134";
            this.ewlabel134.Size = new System.Drawing.Size(58, 17);
            this.ewlabel134.TabIndex = 0;
            this.ewlabel134.Text = "Especial:";
            // 
            // txtReportReciboEspecial
            // 
            this.txtReportReciboEspecial._Fichero = null;
            this.txtReportReciboEspecial._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportReciboEspecial._Len = 15;
            this.txtReportReciboEspecial._RutaReportsServDef = "";
            this.txtReportReciboEspecial._RutaReportsTermDef = "";
            this.txtReportReciboEspecial._TipoEtiqueta = "";
            this.txtReportReciboEspecial._TipoImpresion = 0;
            this.txtReportReciboEspecial._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Rec_espe;
            this.txtReportReciboEspecial._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportReciboEspecial.AutoSize = true;
            this.txtReportReciboEspecial.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportReciboEspecial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportReciboEspecial.Location = new System.Drawing.Point(94, 6);
            this.txtReportReciboEspecial.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportReciboEspecial.Name = "txtReportReciboEspecial";
            this.txtReportReciboEspecial.Size = new System.Drawing.Size(216, 26);
            this.txtReportReciboEspecial.TabIndex = 1;
            // 
            // ewpanel61
            // 
            this.ewpanel61.AutoSize = true;
            this.ewpanel61.Controls.Add(this.ewlabel135);
            this.ewpanel61.Controls.Add(this.txtReportReciboCuota);
            this.ewpanel61.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel61.Location = new System.Drawing.Point(641, 3);
            this.ewpanel61.Name = "ewpanel61";
            this.ewpanel61.Size = new System.Drawing.Size(313, 37);
            this.ewpanel61.TabIndex = 2;
            // 
            // ewlabel135
            // 
            this.ewlabel135._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel135.AutoSize = true;
            this.ewlabel135.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel135.Location = new System.Drawing.Point(3, 10);
            this.ewlabel135.Name = "ewlabel135";
            this.ewlabel135.Size = new System.Drawing.Size(51, 17);
            this.ewlabel135.TabIndex = 0;
            this.ewlabel135.Text = "Cuotas:";
            // 
            // txtReportReciboCuota
            // 
            this.txtReportReciboCuota._Fichero = null;
            this.txtReportReciboCuota._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportReciboCuota._Len = 15;
            this.txtReportReciboCuota._RutaReportsServDef = "";
            this.txtReportReciboCuota._RutaReportsTermDef = "";
            this.txtReportReciboCuota._TipoEtiqueta = "";
            this.txtReportReciboCuota._TipoImpresion = 0;
            this.txtReportReciboCuota._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Reccuota;
            this.txtReportReciboCuota._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportReciboCuota.AutoSize = true;
            this.txtReportReciboCuota.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportReciboCuota.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportReciboCuota.Location = new System.Drawing.Point(94, 6);
            this.txtReportReciboCuota.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportReciboCuota.Name = "txtReportReciboCuota";
            this.txtReportReciboCuota.Size = new System.Drawing.Size(216, 26);
            this.txtReportReciboCuota.TabIndex = 1;
            // 
            // FlowEtiquetas
            // 
            this.FlowEtiquetas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FlowEtiquetas.Controls.Add(this.PanelEtiquetaEnvio);
            this.FlowEtiquetas.Controls.Add(this.ewPanelReportEtiContenido);
            this.FlowEtiquetas.Controls.Add(this.PanelHojaReparto);
            this.FlowEtiquetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowEtiquetas.Location = new System.Drawing.Point(3, 258);
            this.FlowEtiquetas.MaximumSize = new System.Drawing.Size(1011, 0);
            this.FlowEtiquetas.Name = "FlowEtiquetas";
            this.FlowEtiquetas.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.FlowEtiquetas.Size = new System.Drawing.Size(993, 49);
            this.FlowEtiquetas.TabIndex = 0;
            // 
            // PanelEtiquetaEnvio
            // 
            this.PanelEtiquetaEnvio.AutoSize = true;
            this.PanelEtiquetaEnvio.Controls.Add(this.txtReportSelectorEnvio);
            this.PanelEtiquetaEnvio.Controls.Add(this.lblEnvio);
            this.PanelEtiquetaEnvio.Controls.Add(this.txtReportEtiquetaEnvio);
            this.PanelEtiquetaEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelEtiquetaEnvio.Location = new System.Drawing.Point(3, 3);
            this.PanelEtiquetaEnvio.Name = "PanelEtiquetaEnvio";
            this.PanelEtiquetaEnvio.Size = new System.Drawing.Size(313, 37);
            this.PanelEtiquetaEnvio.TabIndex = 5;
            // 
            // txtReportSelectorEnvio
            // 
            this.txtReportSelectorEnvio._Codigo = "";
            this.txtReportSelectorEnvio._MostrarMante = true;
            this.txtReportSelectorEnvio._ReportTemplates = null;
            this.txtReportSelectorEnvio._TipoReport = 15;
            this.txtReportSelectorEnvio._ValorVacio = false;
            this.txtReportSelectorEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorEnvio.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorEnvio.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorEnvio.Name = "txtReportSelectorEnvio";
            this.txtReportSelectorEnvio.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorEnvio.TabIndex = 4;
            // 
            // lblEnvio
            // 
            this.lblEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEnvio.AutoSize = true;
            this.lblEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEnvio.Location = new System.Drawing.Point(3, 10);
            this.lblEnvio.Name = "lblEnvio";
            this.lblEnvio.Size = new System.Drawing.Size(42, 17);
            this.lblEnvio.TabIndex = 0;
            this.lblEnvio.Text = "Envío:";
            // 
            // txtReportEtiquetaEnvio
            // 
            this.txtReportEtiquetaEnvio._Fichero = null;
            this.txtReportEtiquetaEnvio._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportEtiquetaEnvio._Len = 15;
            this.txtReportEtiquetaEnvio._RutaReportsServDef = "";
            this.txtReportEtiquetaEnvio._RutaReportsTermDef = "";
            this.txtReportEtiquetaEnvio._TipoEtiqueta = "envioeti";
            this.txtReportEtiquetaEnvio._TipoImpresion = 0;
            this.txtReportEtiquetaEnvio._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Envio;
            this.txtReportEtiquetaEnvio._TipoReportPath = brinoria.reports.Report.TipoReport.Etiqueta;
            this.txtReportEtiquetaEnvio.AutoSize = true;
            this.txtReportEtiquetaEnvio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportEtiquetaEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportEtiquetaEnvio.Location = new System.Drawing.Point(94, 6);
            this.txtReportEtiquetaEnvio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportEtiquetaEnvio.Name = "txtReportEtiquetaEnvio";
            this.txtReportEtiquetaEnvio.Size = new System.Drawing.Size(216, 26);
            this.txtReportEtiquetaEnvio.TabIndex = 1;
            // 
            // ewPanelReportEtiContenido
            // 
            this.ewPanelReportEtiContenido.AutoSize = true;
            this.ewPanelReportEtiContenido.Controls.Add(this.ewlabel72);
            this.ewPanelReportEtiContenido.Controls.Add(this.txtReportEtiContenido);
            this.ewPanelReportEtiContenido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReportEtiContenido.Location = new System.Drawing.Point(322, 3);
            this.ewPanelReportEtiContenido.Name = "ewPanelReportEtiContenido";
            this.ewPanelReportEtiContenido.Size = new System.Drawing.Size(313, 37);
            this.ewPanelReportEtiContenido.TabIndex = 1;
            // 
            // ewlabel72
            // 
            this.ewlabel72._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel72.AutoSize = true;
            this.ewlabel72.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel72.Location = new System.Drawing.Point(3, 10);
            this.ewlabel72.Name = "ewlabel72";
            this.ewlabel72.Size = new System.Drawing.Size(82, 17);
            this.ewlabel72.TabIndex = 0;
            this.ewlabel72.Text = "L. contenido:";
            // 
            // txtReportEtiContenido
            // 
            this.txtReportEtiContenido._Fichero = null;
            this.txtReportEtiContenido._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportEtiContenido._Len = 15;
            this.txtReportEtiContenido._RutaReportsServDef = "";
            this.txtReportEtiContenido._RutaReportsTermDef = "";
            this.txtReportEtiContenido._TipoEtiqueta = "";
            this.txtReportEtiContenido._TipoImpresion = 0;
            this.txtReportEtiContenido._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Envio2;
            this.txtReportEtiContenido._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportEtiContenido.AutoSize = true;
            this.txtReportEtiContenido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportEtiContenido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportEtiContenido.Location = new System.Drawing.Point(94, 6);
            this.txtReportEtiContenido.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportEtiContenido.Name = "txtReportEtiContenido";
            this.txtReportEtiContenido.Size = new System.Drawing.Size(216, 26);
            this.txtReportEtiContenido.TabIndex = 1;
            // 
            // PanelHojaReparto
            // 
            this.PanelHojaReparto.AutoSize = true;
            this.PanelHojaReparto.Controls.Add(this.txtReportSelectorHojaReparto);
            this.PanelHojaReparto.Controls.Add(this.lblHojaReparto);
            this.PanelHojaReparto.Controls.Add(this.txtReportHojaReparto);
            this.PanelHojaReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelHojaReparto.Location = new System.Drawing.Point(641, 3);
            this.PanelHojaReparto.Name = "PanelHojaReparto";
            this.PanelHojaReparto.Size = new System.Drawing.Size(313, 37);
            this.PanelHojaReparto.TabIndex = 6;
            // 
            // txtReportSelectorHojaReparto
            // 
            this.txtReportSelectorHojaReparto._Codigo = "";
            this.txtReportSelectorHojaReparto._MostrarMante = true;
            this.txtReportSelectorHojaReparto._ReportTemplates = null;
            this.txtReportSelectorHojaReparto._TipoReport = 16;
            this.txtReportSelectorHojaReparto._ValorVacio = false;
            this.txtReportSelectorHojaReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorHojaReparto.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorHojaReparto.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorHojaReparto.Name = "txtReportSelectorHojaReparto";
            this.txtReportSelectorHojaReparto.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorHojaReparto.TabIndex = 4;
            // 
            // lblHojaReparto
            // 
            this.lblHojaReparto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblHojaReparto.AutoSize = true;
            this.lblHojaReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHojaReparto.Location = new System.Drawing.Point(3, 10);
            this.lblHojaReparto.Name = "lblHojaReparto";
            this.lblHojaReparto.Size = new System.Drawing.Size(58, 17);
            this.lblHojaReparto.TabIndex = 0;
            this.lblHojaReparto.Text = "Reparto:";
            // 
            // txtReportHojaReparto
            // 
            this.txtReportHojaReparto._Fichero = null;
            this.txtReportHojaReparto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportHojaReparto._Len = 15;
            this.txtReportHojaReparto._RutaReportsServDef = "";
            this.txtReportHojaReparto._RutaReportsTermDef = "";
            this.txtReportHojaReparto._TipoEtiqueta = "";
            this.txtReportHojaReparto._TipoImpresion = 0;
            this.txtReportHojaReparto._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Hoja_rep;
            this.txtReportHojaReparto._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportHojaReparto.AutoSize = true;
            this.txtReportHojaReparto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportHojaReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportHojaReparto.Location = new System.Drawing.Point(94, 6);
            this.txtReportHojaReparto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportHojaReparto.Name = "txtReportHojaReparto";
            this.txtReportHojaReparto.Size = new System.Drawing.Size(216, 26);
            this.txtReportHojaReparto.TabIndex = 1;
            // 
            // TituloEtiquetas
            // 
            this.TituloEtiquetas._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloEtiquetas._Panel.Name = "_Panel";
            this.TituloEtiquetas._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloEtiquetas._Panel.TabIndex = 1;
            this.TituloEtiquetas._Titulo = "Etiquetas";
            this.TituloEtiquetas.AllowDrop = true;
            this.TituloEtiquetas.BackColor = System.Drawing.SystemColors.Control;
            this.TituloEtiquetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloEtiquetas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloEtiquetas.Location = new System.Drawing.Point(0, 230);
            this.TituloEtiquetas.Margin = new System.Windows.Forms.Padding(0);
            this.TituloEtiquetas.Name = "TituloEtiquetas";
            this.TituloEtiquetas.Size = new System.Drawing.Size(999, 25);
            this.TituloEtiquetas.TabIndex = 2;
            // 
            // FlowCompras
            // 
            this.FlowCompras.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FlowCompras.Controls.Add(this.ewpanel8);
            this.FlowCompras.Controls.Add(this.ewpanel9);
            this.FlowCompras.Controls.Add(this.ewpanel10);
            this.FlowCompras.Controls.Add(this.ewpanel11);
            this.FlowCompras.Controls.Add(this.ewPanelReportDepositoCompras);
            this.FlowCompras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowCompras.Location = new System.Drawing.Point(3, 145);
            this.FlowCompras.Name = "FlowCompras";
            this.FlowCompras.Size = new System.Drawing.Size(993, 82);
            this.FlowCompras.TabIndex = 5;
            // 
            // ewpanel8
            // 
            this.ewpanel8.AutoSize = true;
            this.ewpanel8.Controls.Add(this.txtReportSelectorPrecom);
            this.ewpanel8.Controls.Add(this.ewlabel46);
            this.ewpanel8.Controls.Add(this.txtReportPrecom);
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(3, 3);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(313, 37);
            this.ewpanel8.TabIndex = 0;
            // 
            // txtReportSelectorPrecom
            // 
            this.txtReportSelectorPrecom._Codigo = "";
            this.txtReportSelectorPrecom._MostrarMante = true;
            this.txtReportSelectorPrecom._ReportTemplates = null;
            this.txtReportSelectorPrecom._TipoReport = 7;
            this.txtReportSelectorPrecom._ValorVacio = false;
            this.txtReportSelectorPrecom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPrecom.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorPrecom.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorPrecom.Name = "txtReportSelectorPrecom";
            this.txtReportSelectorPrecom.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorPrecom.TabIndex = 4;
            // 
            // ewlabel46
            // 
            this.ewlabel46._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel46.AutoSize = true;
            this.ewlabel46.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel46.Location = new System.Drawing.Point(3, 10);
            this.ewlabel46.Name = "ewlabel46";
            this.ewlabel46.Size = new System.Drawing.Size(70, 17);
            this.ewlabel46.TabIndex = 0;
            this.ewlabel46.Text = "Propuesta:";
            // 
            // txtReportPrecom
            // 
            this.txtReportPrecom._Fichero = null;
            this.txtReportPrecom._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPrecom._Len = 15;
            this.txtReportPrecom._RutaReportsServDef = "";
            this.txtReportPrecom._RutaReportsTermDef = "";
            this.txtReportPrecom._TipoEtiqueta = "";
            this.txtReportPrecom._TipoImpresion = 0;
            this.txtReportPrecom._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Precom;
            this.txtReportPrecom._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportPrecom.AutoSize = true;
            this.txtReportPrecom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportPrecom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPrecom.Location = new System.Drawing.Point(94, 6);
            this.txtReportPrecom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportPrecom.Name = "txtReportPrecom";
            this.txtReportPrecom.Size = new System.Drawing.Size(216, 26);
            this.txtReportPrecom.TabIndex = 1;
            // 
            // ewpanel9
            // 
            this.ewpanel9.AutoSize = true;
            this.ewpanel9.Controls.Add(this.txtReportSelectorPedicom);
            this.ewpanel9.Controls.Add(this.ewlabel47);
            this.ewpanel9.Controls.Add(this.txtReportPedicom);
            this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(322, 3);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(313, 37);
            this.ewpanel9.TabIndex = 1;
            // 
            // txtReportSelectorPedicom
            // 
            this.txtReportSelectorPedicom._Codigo = "";
            this.txtReportSelectorPedicom._MostrarMante = true;
            this.txtReportSelectorPedicom._ReportTemplates = null;
            this.txtReportSelectorPedicom._TipoReport = 8;
            this.txtReportSelectorPedicom._ValorVacio = false;
            this.txtReportSelectorPedicom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPedicom.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorPedicom.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorPedicom.Name = "txtReportSelectorPedicom";
            this.txtReportSelectorPedicom.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorPedicom.TabIndex = 4;
            // 
            // ewlabel47
            // 
            this.ewlabel47._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel47.AutoSize = true;
            this.ewlabel47.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel47.Location = new System.Drawing.Point(3, 10);
            this.ewlabel47.Name = "ewlabel47";
            this.ewlabel47.Size = new System.Drawing.Size(52, 17);
            this.ewlabel47.TabIndex = 0;
            this.ewlabel47.Text = "Pedido:";
            // 
            // txtReportPedicom
            // 
            this.txtReportPedicom._Fichero = null;
            this.txtReportPedicom._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPedicom._Len = 15;
            this.txtReportPedicom._RutaReportsServDef = "";
            this.txtReportPedicom._RutaReportsTermDef = "";
            this.txtReportPedicom._TipoEtiqueta = "";
            this.txtReportPedicom._TipoImpresion = 0;
            this.txtReportPedicom._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Pedicom;
            this.txtReportPedicom._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportPedicom.AutoSize = true;
            this.txtReportPedicom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportPedicom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPedicom.Location = new System.Drawing.Point(94, 6);
            this.txtReportPedicom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportPedicom.Name = "txtReportPedicom";
            this.txtReportPedicom.Size = new System.Drawing.Size(216, 26);
            this.txtReportPedicom.TabIndex = 1;
            // 
            // ewpanel10
            // 
            this.ewpanel10.AutoSize = true;
            this.ewpanel10.Controls.Add(this.txtReportSelectorAlbacom);
            this.ewpanel10.Controls.Add(this.ewlabel62);
            this.ewpanel10.Controls.Add(this.txtReportAlbacom);
            this.ewpanel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel10.Location = new System.Drawing.Point(641, 3);
            this.ewpanel10.Name = "ewpanel10";
            this.ewpanel10.Size = new System.Drawing.Size(313, 37);
            this.ewpanel10.TabIndex = 2;
            // 
            // txtReportSelectorAlbacom
            // 
            this.txtReportSelectorAlbacom._Codigo = "";
            this.txtReportSelectorAlbacom._MostrarMante = true;
            this.txtReportSelectorAlbacom._ReportTemplates = null;
            this.txtReportSelectorAlbacom._TipoReport = 9;
            this.txtReportSelectorAlbacom._ValorVacio = false;
            this.txtReportSelectorAlbacom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorAlbacom.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorAlbacom.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorAlbacom.Name = "txtReportSelectorAlbacom";
            this.txtReportSelectorAlbacom.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorAlbacom.TabIndex = 4;
            // 
            // ewlabel62
            // 
            this.ewlabel62._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel62.AutoSize = true;
            this.ewlabel62.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel62.Location = new System.Drawing.Point(3, 10);
            this.ewlabel62.Name = "ewlabel62";
            this.ewlabel62.Size = new System.Drawing.Size(56, 17);
            this.ewlabel62.TabIndex = 0;
            this.ewlabel62.Text = "Albarán:";
            // 
            // txtReportAlbacom
            // 
            this.txtReportAlbacom._Fichero = null;
            this.txtReportAlbacom._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportAlbacom._Len = 15;
            this.txtReportAlbacom._RutaReportsServDef = "";
            this.txtReportAlbacom._RutaReportsTermDef = "";
            this.txtReportAlbacom._TipoEtiqueta = "";
            this.txtReportAlbacom._TipoImpresion = 0;
            this.txtReportAlbacom._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Albacom;
            this.txtReportAlbacom._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportAlbacom.AutoSize = true;
            this.txtReportAlbacom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportAlbacom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportAlbacom.Location = new System.Drawing.Point(94, 6);
            this.txtReportAlbacom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportAlbacom.Name = "txtReportAlbacom";
            this.txtReportAlbacom.Size = new System.Drawing.Size(216, 26);
            this.txtReportAlbacom.TabIndex = 1;
            // 
            // ewpanel11
            // 
            this.ewpanel11.AutoSize = true;
            this.ewpanel11.Controls.Add(this.txtReportSelectorFactucom);
            this.ewpanel11.Controls.Add(this.ewlabel68);
            this.ewpanel11.Controls.Add(this.txtReportFactucom);
            this.ewpanel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel11.Location = new System.Drawing.Point(3, 46);
            this.ewpanel11.Name = "ewpanel11";
            this.ewpanel11.Size = new System.Drawing.Size(313, 37);
            this.ewpanel11.TabIndex = 3;
            // 
            // txtReportSelectorFactucom
            // 
            this.txtReportSelectorFactucom._Codigo = "";
            this.txtReportSelectorFactucom._MostrarMante = true;
            this.txtReportSelectorFactucom._ReportTemplates = null;
            this.txtReportSelectorFactucom._TipoReport = 10;
            this.txtReportSelectorFactucom._ValorVacio = false;
            this.txtReportSelectorFactucom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorFactucom.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorFactucom.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorFactucom.Name = "txtReportSelectorFactucom";
            this.txtReportSelectorFactucom.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorFactucom.TabIndex = 4;
            // 
            // ewlabel68
            // 
            this.ewlabel68._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel68.AutoSize = true;
            this.ewlabel68.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel68.Location = new System.Drawing.Point(3, 10);
            this.ewlabel68.Name = "ewlabel68";
            this.ewlabel68.Size = new System.Drawing.Size(53, 17);
            this.ewlabel68.TabIndex = 0;
            this.ewlabel68.Text = "Factura:";
            // 
            // txtReportFactucom
            // 
            this.txtReportFactucom._Fichero = null;
            this.txtReportFactucom._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportFactucom._Len = 15;
            this.txtReportFactucom._RutaReportsServDef = "";
            this.txtReportFactucom._RutaReportsTermDef = "";
            this.txtReportFactucom._TipoEtiqueta = "";
            this.txtReportFactucom._TipoImpresion = 0;
            this.txtReportFactucom._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Factucom;
            this.txtReportFactucom._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportFactucom.AutoSize = true;
            this.txtReportFactucom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportFactucom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportFactucom.Location = new System.Drawing.Point(94, 6);
            this.txtReportFactucom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportFactucom.Name = "txtReportFactucom";
            this.txtReportFactucom.Size = new System.Drawing.Size(216, 26);
            this.txtReportFactucom.TabIndex = 1;
            // 
            // ewPanelReportDepositoCompras
            // 
            this.ewPanelReportDepositoCompras.AutoSize = true;
            this.ewPanelReportDepositoCompras.Controls.Add(this.txtReportSelectorDepocom);
            this.ewPanelReportDepositoCompras.Controls.Add(this.ewlabel70);
            this.ewPanelReportDepositoCompras.Controls.Add(this.txtReportDepocom);
            this.ewPanelReportDepositoCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReportDepositoCompras.Location = new System.Drawing.Point(322, 46);
            this.ewPanelReportDepositoCompras.Name = "ewPanelReportDepositoCompras";
            this.ewPanelReportDepositoCompras.Size = new System.Drawing.Size(313, 37);
            this.ewPanelReportDepositoCompras.TabIndex = 4;
            // 
            // txtReportSelectorDepocom
            // 
            this.txtReportSelectorDepocom._Codigo = "";
            this.txtReportSelectorDepocom._MostrarMante = true;
            this.txtReportSelectorDepocom._ReportTemplates = null;
            this.txtReportSelectorDepocom._TipoReport = 11;
            this.txtReportSelectorDepocom._ValorVacio = false;
            this.txtReportSelectorDepocom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorDepocom.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorDepocom.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorDepocom.Name = "txtReportSelectorDepocom";
            this.txtReportSelectorDepocom.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorDepocom.TabIndex = 4;
            // 
            // ewlabel70
            // 
            this.ewlabel70._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel70.AutoSize = true;
            this.ewlabel70.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel70.Location = new System.Drawing.Point(3, 10);
            this.ewlabel70.Name = "ewlabel70";
            this.ewlabel70.Size = new System.Drawing.Size(64, 17);
            this.ewlabel70.TabIndex = 0;
            this.ewlabel70.Text = "Depósito:";
            // 
            // txtReportDepocom
            // 
            this.txtReportDepocom._Fichero = null;
            this.txtReportDepocom._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportDepocom._Len = 15;
            this.txtReportDepocom._RutaReportsServDef = "";
            this.txtReportDepocom._RutaReportsTermDef = "";
            this.txtReportDepocom._TipoEtiqueta = "";
            this.txtReportDepocom._TipoImpresion = 0;
            this.txtReportDepocom._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Depocom;
            this.txtReportDepocom._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportDepocom.AutoSize = true;
            this.txtReportDepocom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportDepocom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportDepocom.Location = new System.Drawing.Point(94, 6);
            this.txtReportDepocom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportDepocom.Name = "txtReportDepocom";
            this.txtReportDepocom.Size = new System.Drawing.Size(216, 26);
            this.txtReportDepocom.TabIndex = 1;
            // 
            // FlowVentas
            // 
            this.FlowVentas.AutoSize = true;
            this.FlowVentas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FlowVentas.Controls.Add(this.ewPanelReportPresupuestoVenta);
            this.FlowVentas.Controls.Add(this.ewPanelReportPedidoVenta);
            this.FlowVentas.Controls.Add(this.ewPanelReportAlbaranVenta);
            this.FlowVentas.Controls.Add(this.ewPanelReportFacturaVenta);
            this.FlowVentas.Controls.Add(this.ewPanelReportDepositoVentas);
            this.FlowVentas.Controls.Add(this.ewPanelReportTicketVenta);
            this.FlowVentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowVentas.Location = new System.Drawing.Point(3, 28);
            this.FlowVentas.Name = "FlowVentas";
            this.FlowVentas.Size = new System.Drawing.Size(993, 86);
            this.FlowVentas.TabIndex = 1;
            // 
            // ewPanelReportPresupuestoVenta
            // 
            this.ewPanelReportPresupuestoVenta.AutoSize = true;
            this.ewPanelReportPresupuestoVenta.Controls.Add(this.txtReportSelectorPresuVen);
            this.ewPanelReportPresupuestoVenta.Controls.Add(this.ewlabelReportPresuven);
            this.ewPanelReportPresupuestoVenta.Controls.Add(this.txtReportPresuven);
            this.ewPanelReportPresupuestoVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReportPresupuestoVenta.Location = new System.Drawing.Point(3, 3);
            this.ewPanelReportPresupuestoVenta.Name = "ewPanelReportPresupuestoVenta";
            this.ewPanelReportPresupuestoVenta.Size = new System.Drawing.Size(313, 37);
            this.ewPanelReportPresupuestoVenta.TabIndex = 0;
            // 
            // txtReportSelectorPresuVen
            // 
            this.txtReportSelectorPresuVen._Codigo = "";
            this.txtReportSelectorPresuVen._MostrarMante = true;
            this.txtReportSelectorPresuVen._ReportTemplates = null;
            this.txtReportSelectorPresuVen._TipoReport = 1;
            this.txtReportSelectorPresuVen._ValorVacio = false;
            this.txtReportSelectorPresuVen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPresuVen.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorPresuVen.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorPresuVen.Name = "txtReportSelectorPresuVen";
            this.txtReportSelectorPresuVen.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorPresuVen.TabIndex = 2;
            // 
            // ewlabelReportPresuven
            // 
            this.ewlabelReportPresuven._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelReportPresuven.AutoSize = true;
            this.ewlabelReportPresuven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelReportPresuven.Location = new System.Drawing.Point(3, 10);
            this.ewlabelReportPresuven.Name = "ewlabelReportPresuven";
            this.ewlabelReportPresuven.Size = new System.Drawing.Size(83, 17);
            this.ewlabelReportPresuven.TabIndex = 1;
            this.ewlabelReportPresuven.Text = "Presupuesto:";
            // 
            // txtReportPresuven
            // 
            this.txtReportPresuven._Fichero = null;
            this.txtReportPresuven._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPresuven._Len = 15;
            this.txtReportPresuven._RutaReportsServDef = "";
            this.txtReportPresuven._RutaReportsTermDef = "";
            this.txtReportPresuven._TipoEtiqueta = "";
            this.txtReportPresuven._TipoImpresion = 0;
            this.txtReportPresuven._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Presuven;
            this.txtReportPresuven._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportPresuven.AutoSize = true;
            this.txtReportPresuven.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportPresuven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPresuven.Location = new System.Drawing.Point(94, 6);
            this.txtReportPresuven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportPresuven.Name = "txtReportPresuven";
            this.txtReportPresuven.Size = new System.Drawing.Size(216, 26);
            this.txtReportPresuven.TabIndex = 1;
            // 
            // ewPanelReportPedidoVenta
            // 
            this.ewPanelReportPedidoVenta.AutoSize = true;
            this.ewPanelReportPedidoVenta.Controls.Add(this.txtReportSelectorPeviden);
            this.ewPanelReportPedidoVenta.Controls.Add(this.ewlabelInfoPedido);
            this.ewPanelReportPedidoVenta.Controls.Add(this.txtReportPediven);
            this.ewPanelReportPedidoVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReportPedidoVenta.Location = new System.Drawing.Point(322, 3);
            this.ewPanelReportPedidoVenta.Name = "ewPanelReportPedidoVenta";
            this.ewPanelReportPedidoVenta.Size = new System.Drawing.Size(313, 37);
            this.ewPanelReportPedidoVenta.TabIndex = 0;
            // 
            // txtReportSelectorPeviden
            // 
            this.txtReportSelectorPeviden._Codigo = "";
            this.txtReportSelectorPeviden._MostrarMante = true;
            this.txtReportSelectorPeviden._ReportTemplates = null;
            this.txtReportSelectorPeviden._TipoReport = 2;
            this.txtReportSelectorPeviden._ValorVacio = false;
            this.txtReportSelectorPeviden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPeviden.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorPeviden.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorPeviden.Name = "txtReportSelectorPeviden";
            this.txtReportSelectorPeviden.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorPeviden.TabIndex = 3;
            // 
            // ewlabelInfoPedido
            // 
            this.ewlabelInfoPedido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelInfoPedido.AutoSize = true;
            this.ewlabelInfoPedido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInfoPedido.Location = new System.Drawing.Point(3, 10);
            this.ewlabelInfoPedido.Name = "ewlabelInfoPedido";
            this.ewlabelInfoPedido.Size = new System.Drawing.Size(52, 17);
            this.ewlabelInfoPedido.TabIndex = 0;
            this.ewlabelInfoPedido.Text = "Pedido:";
            // 
            // txtReportPediven
            // 
            this.txtReportPediven._Fichero = null;
            this.txtReportPediven._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPediven._Len = 15;
            this.txtReportPediven._RutaReportsServDef = "";
            this.txtReportPediven._RutaReportsTermDef = "";
            this.txtReportPediven._TipoEtiqueta = "";
            this.txtReportPediven._TipoImpresion = 0;
            this.txtReportPediven._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Pediven;
            this.txtReportPediven._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportPediven.AutoSize = true;
            this.txtReportPediven.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportPediven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPediven.Location = new System.Drawing.Point(94, 6);
            this.txtReportPediven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportPediven.Name = "txtReportPediven";
            this.txtReportPediven.Size = new System.Drawing.Size(216, 26);
            this.txtReportPediven.TabIndex = 1;
            // 
            // ewPanelReportAlbaranVenta
            // 
            this.ewPanelReportAlbaranVenta.AutoSize = true;
            this.ewPanelReportAlbaranVenta.Controls.Add(this.txtReportSelectorAlbaven);
            this.ewPanelReportAlbaranVenta.Controls.Add(this.ewlabel24);
            this.ewPanelReportAlbaranVenta.Controls.Add(this.txtReportAlbaven);
            this.ewPanelReportAlbaranVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReportAlbaranVenta.Location = new System.Drawing.Point(641, 3);
            this.ewPanelReportAlbaranVenta.Name = "ewPanelReportAlbaranVenta";
            this.ewPanelReportAlbaranVenta.Size = new System.Drawing.Size(313, 37);
            this.ewPanelReportAlbaranVenta.TabIndex = 1;
            // 
            // txtReportSelectorAlbaven
            // 
            this.txtReportSelectorAlbaven._Codigo = "";
            this.txtReportSelectorAlbaven._MostrarMante = true;
            this.txtReportSelectorAlbaven._ReportTemplates = null;
            this.txtReportSelectorAlbaven._TipoReport = 3;
            this.txtReportSelectorAlbaven._ValorVacio = false;
            this.txtReportSelectorAlbaven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorAlbaven.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorAlbaven.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorAlbaven.Name = "txtReportSelectorAlbaven";
            this.txtReportSelectorAlbaven.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorAlbaven.TabIndex = 4;
            // 
            // ewlabel24
            // 
            this.ewlabel24._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel24.AutoSize = true;
            this.ewlabel24.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel24.Location = new System.Drawing.Point(3, 10);
            this.ewlabel24.Name = "ewlabel24";
            this.ewlabel24.Size = new System.Drawing.Size(56, 17);
            this.ewlabel24.TabIndex = 1;
            this.ewlabel24.Text = "Albarán:";
            // 
            // txtReportAlbaven
            // 
            this.txtReportAlbaven._Fichero = null;
            this.txtReportAlbaven._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportAlbaven._Len = 15;
            this.txtReportAlbaven._RutaReportsServDef = "";
            this.txtReportAlbaven._RutaReportsTermDef = "";
            this.txtReportAlbaven._TipoEtiqueta = "";
            this.txtReportAlbaven._TipoImpresion = 0;
            this.txtReportAlbaven._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Albaven;
            this.txtReportAlbaven._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportAlbaven.AutoSize = true;
            this.txtReportAlbaven.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportAlbaven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportAlbaven.Location = new System.Drawing.Point(94, 6);
            this.txtReportAlbaven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportAlbaven.Name = "txtReportAlbaven";
            this.txtReportAlbaven.Size = new System.Drawing.Size(216, 26);
            this.txtReportAlbaven.TabIndex = 0;
            // 
            // ewPanelReportFacturaVenta
            // 
            this.ewPanelReportFacturaVenta.AutoSize = true;
            this.ewPanelReportFacturaVenta.Controls.Add(this.txtReportSelectorFactuven);
            this.ewPanelReportFacturaVenta.Controls.Add(this.ewlabel26);
            this.ewPanelReportFacturaVenta.Controls.Add(this.txtReportFactuven);
            this.ewPanelReportFacturaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReportFacturaVenta.Location = new System.Drawing.Point(3, 46);
            this.ewPanelReportFacturaVenta.Name = "ewPanelReportFacturaVenta";
            this.ewPanelReportFacturaVenta.Size = new System.Drawing.Size(313, 37);
            this.ewPanelReportFacturaVenta.TabIndex = 2;
            // 
            // txtReportSelectorFactuven
            // 
            this.txtReportSelectorFactuven._Codigo = "";
            this.txtReportSelectorFactuven._MostrarMante = true;
            this.txtReportSelectorFactuven._ReportTemplates = null;
            this.txtReportSelectorFactuven._TipoReport = 4;
            this.txtReportSelectorFactuven._ValorVacio = false;
            this.txtReportSelectorFactuven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorFactuven.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorFactuven.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorFactuven.Name = "txtReportSelectorFactuven";
            this.txtReportSelectorFactuven.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorFactuven.TabIndex = 4;
            // 
            // ewlabel26
            // 
            this.ewlabel26._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel26.AutoSize = true;
            this.ewlabel26.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel26.Location = new System.Drawing.Point(3, 10);
            this.ewlabel26.Name = "ewlabel26";
            this.ewlabel26.Size = new System.Drawing.Size(53, 17);
            this.ewlabel26.TabIndex = 0;
            this.ewlabel26.Text = "Factura:";
            // 
            // txtReportFactuven
            // 
            this.txtReportFactuven._Fichero = null;
            this.txtReportFactuven._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportFactuven._Len = 15;
            this.txtReportFactuven._RutaReportsServDef = "";
            this.txtReportFactuven._RutaReportsTermDef = "";
            this.txtReportFactuven._TipoEtiqueta = "";
            this.txtReportFactuven._TipoImpresion = 0;
            this.txtReportFactuven._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Factuven;
            this.txtReportFactuven._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportFactuven.AutoSize = true;
            this.txtReportFactuven.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportFactuven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportFactuven.Location = new System.Drawing.Point(94, 6);
            this.txtReportFactuven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportFactuven.Name = "txtReportFactuven";
            this.txtReportFactuven.Size = new System.Drawing.Size(216, 26);
            this.txtReportFactuven.TabIndex = 1;
            // 
            // ewPanelReportDepositoVentas
            // 
            this.ewPanelReportDepositoVentas.AutoSize = true;
            this.ewPanelReportDepositoVentas.Controls.Add(this.txtReportSelectorDepoven);
            this.ewPanelReportDepositoVentas.Controls.Add(this.ewlabelReportDepoven);
            this.ewPanelReportDepositoVentas.Controls.Add(this.txtReportDepoven);
            this.ewPanelReportDepositoVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReportDepositoVentas.Location = new System.Drawing.Point(322, 46);
            this.ewPanelReportDepositoVentas.Name = "ewPanelReportDepositoVentas";
            this.ewPanelReportDepositoVentas.Size = new System.Drawing.Size(313, 37);
            this.ewPanelReportDepositoVentas.TabIndex = 3;
            // 
            // txtReportSelectorDepoven
            // 
            this.txtReportSelectorDepoven._Codigo = "";
            this.txtReportSelectorDepoven._MostrarMante = true;
            this.txtReportSelectorDepoven._ReportTemplates = null;
            this.txtReportSelectorDepoven._TipoReport = 5;
            this.txtReportSelectorDepoven._ValorVacio = false;
            this.txtReportSelectorDepoven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorDepoven.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorDepoven.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorDepoven.Name = "txtReportSelectorDepoven";
            this.txtReportSelectorDepoven.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorDepoven.TabIndex = 4;
            // 
            // ewlabelReportDepoven
            // 
            this.ewlabelReportDepoven._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelReportDepoven.AutoSize = true;
            this.ewlabelReportDepoven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelReportDepoven.Location = new System.Drawing.Point(3, 10);
            this.ewlabelReportDepoven.Name = "ewlabelReportDepoven";
            this.ewlabelReportDepoven.Size = new System.Drawing.Size(64, 17);
            this.ewlabelReportDepoven.TabIndex = 1;
            this.ewlabelReportDepoven.Text = "Depósito:";
            // 
            // txtReportDepoven
            // 
            this.txtReportDepoven._Fichero = null;
            this.txtReportDepoven._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportDepoven._Len = 15;
            this.txtReportDepoven._RutaReportsServDef = "";
            this.txtReportDepoven._RutaReportsTermDef = "";
            this.txtReportDepoven._TipoEtiqueta = "";
            this.txtReportDepoven._TipoImpresion = 0;
            this.txtReportDepoven._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Depoven;
            this.txtReportDepoven._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportDepoven.AutoSize = true;
            this.txtReportDepoven.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportDepoven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportDepoven.Location = new System.Drawing.Point(94, 6);
            this.txtReportDepoven.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportDepoven.Name = "txtReportDepoven";
            this.txtReportDepoven.Size = new System.Drawing.Size(216, 26);
            this.txtReportDepoven.TabIndex = 1;
            // 
            // ewPanelReportTicketVenta
            // 
            this.ewPanelReportTicketVenta.AutoSize = true;
            this.ewPanelReportTicketVenta.Controls.Add(this.txtReportSelectorTicket);
            this.ewPanelReportTicketVenta.Controls.Add(this.ewlabel71);
            this.ewPanelReportTicketVenta.Controls.Add(this.txtReportTicket);
            this.ewPanelReportTicketVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReportTicketVenta.Location = new System.Drawing.Point(641, 46);
            this.ewPanelReportTicketVenta.Name = "ewPanelReportTicketVenta";
            this.ewPanelReportTicketVenta.Size = new System.Drawing.Size(313, 37);
            this.ewPanelReportTicketVenta.TabIndex = 4;
            // 
            // txtReportSelectorTicket
            // 
            this.txtReportSelectorTicket._Codigo = "";
            this.txtReportSelectorTicket._MostrarMante = true;
            this.txtReportSelectorTicket._ReportTemplates = null;
            this.txtReportSelectorTicket._TipoReport = 6;
            this.txtReportSelectorTicket._ValorVacio = false;
            this.txtReportSelectorTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorTicket.Location = new System.Drawing.Point(94, 4);
            this.txtReportSelectorTicket.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorTicket.Name = "txtReportSelectorTicket";
            this.txtReportSelectorTicket.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorTicket.TabIndex = 4;
            // 
            // ewlabel71
            // 
            this.ewlabel71._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel71.AutoSize = true;
            this.ewlabel71.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel71.Location = new System.Drawing.Point(3, 10);
            this.ewlabel71.Name = "ewlabel71";
            this.ewlabel71.Size = new System.Drawing.Size(44, 17);
            this.ewlabel71.TabIndex = 0;
            this.ewlabel71.Text = "Ticket:";
            // 
            // txtReportTicket
            // 
            this.txtReportTicket._Fichero = null;
            this.txtReportTicket._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportTicket._Len = 15;
            this.txtReportTicket._RutaReportsServDef = "";
            this.txtReportTicket._RutaReportsTermDef = "";
            this.txtReportTicket._TipoEtiqueta = "";
            this.txtReportTicket._TipoImpresion = 0;
            this.txtReportTicket._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Ticket;
            this.txtReportTicket._TipoReportPath = default(brinoria.reports.Report.TipoReport);
            this.txtReportTicket.AutoSize = true;
            this.txtReportTicket.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportTicket.Location = new System.Drawing.Point(94, 6);
            this.txtReportTicket.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportTicket.Name = "txtReportTicket";
            this.txtReportTicket.Size = new System.Drawing.Size(216, 26);
            this.txtReportTicket.TabIndex = 1;
            // 
            // ewPanelTituloVentas
            // 
            this.ewPanelTituloVentas._Panel.AllowDrop = true;
            this.ewPanelTituloVentas._Panel.AutoSize = true;
            this.ewPanelTituloVentas._Panel.Controls.Add(this.ewFlowLayoutPanel3);
            this.ewPanelTituloVentas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloVentas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloVentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVentas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloVentas._Panel.Name = "_Panel";
            this.ewPanelTituloVentas._Panel.Size = new System.Drawing.Size(999, 25);
            this.ewPanelTituloVentas._Panel.TabIndex = 1;
            this.ewPanelTituloVentas._Titulo = "Ventas";
            this.ewPanelTituloVentas.AllowDrop = true;
            this.ewPanelTituloVentas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloVentas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVentas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloVentas.Name = "ewPanelTituloVentas";
            this.ewPanelTituloVentas.Size = new System.Drawing.Size(999, 25);
            this.ewPanelTituloVentas.TabIndex = 0;
            // 
            // ewFlowLayoutPanel3
            // 
            this.ewFlowLayoutPanel3.AutoSize = true;
            this.ewFlowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel3.MaximumSize = new System.Drawing.Size(1011, 0);
            this.ewFlowLayoutPanel3.Name = "ewFlowLayoutPanel3";
            this.ewFlowLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 25, 0, 5);
            this.ewFlowLayoutPanel3.Size = new System.Drawing.Size(0, 30);
            this.ewFlowLayoutPanel3.TabIndex = 0;
            // 
            // ewPanelTituloCompras
            // 
            this.ewPanelTituloCompras._Panel.AllowDrop = true;
            this.ewPanelTituloCompras._Panel.AutoSize = true;
            this.ewPanelTituloCompras._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCompras._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCompras._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCompras._Panel.Name = "_Panel";
            this.ewPanelTituloCompras._Panel.Size = new System.Drawing.Size(999, 27);
            this.ewPanelTituloCompras._Panel.TabIndex = 1;
            this.ewPanelTituloCompras._Titulo = "Compras";
            this.ewPanelTituloCompras.AllowDrop = true;
            this.ewPanelTituloCompras.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCompras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCompras.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCompras.Location = new System.Drawing.Point(0, 117);
            this.ewPanelTituloCompras.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCompras.Name = "ewPanelTituloCompras";
            this.ewPanelTituloCompras.Size = new System.Drawing.Size(999, 25);
            this.ewPanelTituloCompras.TabIndex = 2;
            // 
            // ewPanelTituloRecibos
            // 
            this.ewPanelTituloRecibos._Panel.AutoSize = true;
            this.ewPanelTituloRecibos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRecibos._Panel.Name = "_Panel";
            this.ewPanelTituloRecibos._Panel.Size = new System.Drawing.Size(999, 22);
            this.ewPanelTituloRecibos._Panel.TabIndex = 1;
            this.ewPanelTituloRecibos._Titulo = "Recibos";
            this.ewPanelTituloRecibos.AllowDrop = true;
            this.ewPanelTituloRecibos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRecibos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloRecibos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRecibos.Location = new System.Drawing.Point(0, 310);
            this.ewPanelTituloRecibos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRecibos.Name = "ewPanelTituloRecibos";
            this.ewPanelTituloRecibos.Size = new System.Drawing.Size(999, 25);
            this.ewPanelTituloRecibos.TabIndex = 3;
            // 
            // EmpresaPaginaInformesInformes
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelInformes);
            this.Name = "EmpresaPaginaInformesInformes";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(1042, 452);
            this.ewpanelInformes.ResumeLayout(false);
            this.ewTablelayouttInformes.ResumeLayout(false);
            this.ewTablelayouttInformes.PerformLayout();
            this.FlowRecibos.ResumeLayout(false);
            this.FlowRecibos.PerformLayout();
            this.ewpanel59.ResumeLayout(false);
            this.ewpanel59.PerformLayout();
            this.ewpanel60.ResumeLayout(false);
            this.ewpanel60.PerformLayout();
            this.ewpanel61.ResumeLayout(false);
            this.ewpanel61.PerformLayout();
            this.FlowEtiquetas.ResumeLayout(false);
            this.FlowEtiquetas.PerformLayout();
            this.PanelEtiquetaEnvio.ResumeLayout(false);
            this.PanelEtiquetaEnvio.PerformLayout();
            this.ewPanelReportEtiContenido.ResumeLayout(false);
            this.ewPanelReportEtiContenido.PerformLayout();
            this.PanelHojaReparto.ResumeLayout(false);
            this.PanelHojaReparto.PerformLayout();
            this.TituloEtiquetas.ResumeLayout(false);
            this.FlowCompras.ResumeLayout(false);
            this.FlowCompras.PerformLayout();
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel8.PerformLayout();
            this.ewpanel9.ResumeLayout(false);
            this.ewpanel9.PerformLayout();
            this.ewpanel10.ResumeLayout(false);
            this.ewpanel10.PerformLayout();
            this.ewpanel11.ResumeLayout(false);
            this.ewpanel11.PerformLayout();
            this.ewPanelReportDepositoCompras.ResumeLayout(false);
            this.ewPanelReportDepositoCompras.PerformLayout();
            this.FlowVentas.ResumeLayout(false);
            this.FlowVentas.PerformLayout();
            this.ewPanelReportPresupuestoVenta.ResumeLayout(false);
            this.ewPanelReportPresupuestoVenta.PerformLayout();
            this.ewPanelReportPedidoVenta.ResumeLayout(false);
            this.ewPanelReportPedidoVenta.PerformLayout();
            this.ewPanelReportAlbaranVenta.ResumeLayout(false);
            this.ewPanelReportAlbaranVenta.PerformLayout();
            this.ewPanelReportFacturaVenta.ResumeLayout(false);
            this.ewPanelReportFacturaVenta.PerformLayout();
            this.ewPanelReportDepositoVentas.ResumeLayout(false);
            this.ewPanelReportDepositoVentas.PerformLayout();
            this.ewPanelReportTicketVenta.ResumeLayout(false);
            this.ewPanelReportTicketVenta.PerformLayout();
            this.ewPanelTituloVentas._Panel.ResumeLayout(false);
            this.ewPanelTituloVentas._Panel.PerformLayout();
            this.ewPanelTituloVentas.ResumeLayout(false);
            this.ewPanelTituloVentas.PerformLayout();
            this.ewPanelTituloCompras.ResumeLayout(false);
            this.ewPanelTituloCompras.PerformLayout();
            this.ewPanelTituloRecibos.ResumeLayout(false);
            this.ewPanelTituloRecibos.PerformLayout();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewpanel ewpanelInformes;
        private brinoria.objetos.ewtablelayoutpanel ewTablelayouttInformes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloVentas;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel3;
        private brinoria.objetos.ewpanel ewPanelReportPresupuestoVenta;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPresuVen;
        private brinoria.objetos.ewlabel ewlabelReportPresuven;
        private brinoria.txtbox.UserControls.txtReport txtReportPresuven;
        private brinoria.objetos.ewpanel ewPanelReportPedidoVenta;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPeviden;
        private brinoria.objetos.ewlabel ewlabelInfoPedido;
        private brinoria.txtbox.UserControls.txtReport txtReportPediven;
        private brinoria.objetos.ewpanel ewPanelReportAlbaranVenta;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorAlbaven;
        private brinoria.objetos.ewlabel ewlabel24;
        private brinoria.txtbox.UserControls.txtReport txtReportAlbaven;
        private brinoria.objetos.ewpanel ewPanelReportFacturaVenta;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorFactuven;
        private brinoria.objetos.ewlabel ewlabel26;
        private brinoria.txtbox.UserControls.txtReport txtReportFactuven;
        private brinoria.objetos.ewpanel ewPanelReportDepositoVentas;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorDepoven;
        private brinoria.objetos.ewlabel ewlabelReportDepoven;
        private brinoria.txtbox.UserControls.txtReport txtReportDepoven;
        private brinoria.objetos.ewpanel ewPanelReportTicketVenta;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorTicket;
        private brinoria.objetos.ewlabel ewlabel71;
        private brinoria.txtbox.UserControls.txtReport txtReportTicket;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCompras;
        private brinoria.objetos.ewpanel ewpanel8;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPrecom;
        private brinoria.objetos.ewlabel ewlabel46;
        private brinoria.txtbox.UserControls.txtReport txtReportPrecom;
        private brinoria.objetos.ewpanel ewpanel9;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPedicom;
        private brinoria.objetos.ewlabel ewlabel47;
        private brinoria.txtbox.UserControls.txtReport txtReportPedicom;
        private brinoria.objetos.ewpanel ewpanel10;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorAlbacom;
        private brinoria.objetos.ewlabel ewlabel62;
        private brinoria.txtbox.UserControls.txtReport txtReportAlbacom;
        private brinoria.objetos.ewpanel ewpanel11;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorFactucom;
        private brinoria.objetos.ewlabel ewlabel68;
        private brinoria.txtbox.UserControls.txtReport txtReportFactucom;
        private brinoria.objetos.ewpanel ewPanelReportDepositoCompras;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorDepocom;
        private brinoria.objetos.ewlabel ewlabel70;
        private brinoria.txtbox.UserControls.txtReport txtReportDepocom;
        private brinoria.objetos.ewFlowLayoutPanel FlowEtiquetas;
        private brinoria.objetos.ewpanel ewPanelReportEtiContenido;
        private brinoria.objetos.ewlabel ewlabel72;
        private brinoria.txtbox.UserControls.txtReport txtReportEtiContenido;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRecibos;
        private brinoria.objetos.ewFlowLayoutPanel FlowRecibos;
        private brinoria.objetos.ewpanel ewpanel59;
        private brinoria.objetos.ewlabel ewlabel133;
        private brinoria.txtbox.UserControls.txtReport txtReportReciboNormal;
        private brinoria.objetos.ewpanel ewpanel60;
        private brinoria.objetos.ewlabel ewlabel134;
        private brinoria.txtbox.UserControls.txtReport txtReportReciboEspecial;
        private brinoria.objetos.ewpanel ewpanel61;
        private brinoria.objetos.ewlabel ewlabel135;
        private brinoria.txtbox.UserControls.txtReport txtReportReciboCuota;
        private brinoria.objetos.ewpanel PanelEtiquetaEnvio;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorEnvio;
        private brinoria.objetos.ewlabel lblEnvio;
        private brinoria.txtbox.UserControls.txtReport txtReportEtiquetaEnvio;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloEtiquetas;
        private brinoria.objetos.ewFlowLayoutPanel FlowCompras;
        private brinoria.objetos.ewFlowLayoutPanel FlowVentas;
        private brinoria.objetos.ewpanel PanelHojaReparto;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorHojaReparto;
        private brinoria.objetos.ewlabel lblHojaReparto;
        private brinoria.txtbox.UserControls.txtReport txtReportHojaReparto;
    }
}
