using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.tools;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.cliente.Forms;
using brinoria.objetos.UserControls;


namespace brinoria.cliente.Forms
{
	public partial class frmPrevisionCobroMante : brinoria.formul.Forms.FormMante
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrevisionCobroMante));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tpCobro = new System.Windows.Forms.TabPage();
			this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
			this.ewPanelTituloDatosCobro = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanelDatosCobro = new brinoria.objetos.ewpanel();
			this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
			this.ewPanelBancoPrevisto = new brinoria.objetos.ewpanel();
			this.txtCambioDivisaCobro = new brinoria.objetos.txtImporte();
			this.ewlblCambioDivisaCobro = new brinoria.objetos.ewlabel();
			this.ewlblBancoPrevisto = new brinoria.objetos.ewlabel();
			this.txtBancoPrevisto = new brinoria.txtbox.UserControls.txtCuenta();
			this.ewpanel2 = new brinoria.objetos.ewpanel();
			this.ewlblBanco = new brinoria.objetos.ewlabel();
			this.txtBanco = new brinoria.txtbox.UserControls.txtCuenta();
			this.ewpanel3 = new brinoria.objetos.ewpanel();
			this.txtDescuento = new brinoria.objetos.ewdate();
			this.ewlabel11 = new brinoria.objetos.ewlabel();
			this.ewPanelTituloRemesa = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanelRemesa = new brinoria.objetos.ewpanel();
			this.btManteRemesa = new brinoria.botones.btMante();
			this.ewlabel30 = new brinoria.objetos.ewlabel();
			this.txtRemesaImporte = new brinoria.objetos.txtImporte();
			this.txtRemesa = new brinoria.objetos.ewtextbox();
			this.ewlabel9 = new brinoria.objetos.ewlabel();
			this.ewPanelTituloPagare = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanelPagare = new brinoria.objetos.ewpanel();
			this.btMantePagare = new brinoria.botones.btMante();
			this.txtPagare = new brinoria.objetos.ewtextbox();
			this.ewlabel16 = new brinoria.objetos.ewlabel();
			this.txtPagareVencim = new brinoria.objetos.ewdate();
			this.ewlabel15 = new brinoria.objetos.ewlabel();
			this.txtPagareImporte = new brinoria.objetos.txtImporte();
			this.ewlabel14 = new brinoria.objetos.ewlabel();
			this.ewPanelTituloAgrupacion = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanelAgrupacion = new brinoria.objetos.ewpanel();
			this.btManteRefundida = new brinoria.botones.btMante();
			this.ewlabel20 = new brinoria.objetos.ewlabel();
			this.txtRefundida = new brinoria.objetos.ewtextbox();
			this.tpObserva = new System.Windows.Forms.TabPage();
			this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
			this.ewPanelTituloObservacion = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.txtObservaciones = new System.Windows.Forms.RichTextBox();
			this.ewPanelTituloDatosOrigen = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanelDatosOrigen = new brinoria.objetos.ewpanel();
			this.ewlabel22 = new brinoria.objetos.ewlabel();
			this.txtFraExpedicion = new brinoria.objetos.ewtextbox();
			this.ewlblReferencia = new brinoria.objetos.ewlabel();
			this.txtReferencia = new brinoria.objetos.ewtextbox();
			this.ewlblConcepto = new brinoria.objetos.ewlabel();
			this.txtConcepto = new brinoria.objetos.ewtextbox();
			this.txtFactura = new brinoria.docsven.UserControls.txtFacturaDoc();
			this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
			this.tpImpagos = new System.Windows.Forms.TabPage();
			this.ewpanelImpagos = new brinoria.objetos.ewpanel();
			this.ewSelloCobrada = new brinoria.objetos.UserControls.ewSello();
			this.lblEnDocumento = new brinoria.objetos.ewlabel();
			this.lblImporte = new brinoria.objetos.ewlabel();
			this.nudOrden = new brinoria.objetos.ewnumericupdown();
			this.txtImporte = new brinoria.objetos.txtImporte();
			this.ewlabel2 = new brinoria.objetos.ewlabel();
			this.lbFactura = new brinoria.objetos.ewlabel();
			this.lbPeriodo = new brinoria.objetos.ewlabel();
			this.nudPeriodo = new brinoria.objetos.ewnumericupdown();
			this.lbOrden = new brinoria.objetos.ewlabel();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this.ewpanelCaracteristicas = new brinoria.objetos.ewpanel();
			this.chkRECC = new brinoria.objetos.ewcheckbox();
			this.txtFormaPago = new brinoria.txtbox.UserControls.txtFormaPagoVentas();
			this.txtCobrador = new brinoria.txtbox.UserControls.txtVendedor();
			this.ewlblFormaPago = new brinoria.objetos.ewlabel();
			this.txtVendedor = new brinoria.txtbox.UserControls.txtVendedor();
			this.ewlblVendedor = new brinoria.objetos.ewlabel();
			this.ewlblCobrador = new brinoria.objetos.ewlabel();
			this.ewpanelFechas = new brinoria.objetos.ewpanel();
			this.txtVencimiento = new brinoria.objetos.ewdate();
			this.ewlabel26 = new brinoria.objetos.ewlabel();
			this.ewlabel29 = new brinoria.objetos.ewlabel();
			this.txtCobroGeneral = new brinoria.objetos.ewdate();
			this.txtOperacion = new brinoria.objetos.ewdate();
			this.txtEmision = new brinoria.objetos.ewdate();
			this.ewlabel28 = new brinoria.objetos.ewlabel();
			this.ewlabel27 = new brinoria.objetos.ewlabel();
			this.ewpanelDatosBancarios = new brinoria.objetos.ewpanel();
			this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancaria();
			this.chkContado = new brinoria.objetos.ewcheckbox();
			this.ewlabel13 = new brinoria.objetos.ewlabel();
			this.ewlabel17 = new brinoria.objetos.ewlabel();
			this.cmbBancos = new brinoria.objetos.ewcombobox();
			this.txtMandatos = new brinoria.txtbox.UserControls.txtMandatos();
			this.ewlabel18 = new brinoria.objetos.ewlabel();
			this.ewPanelTituloCaracteristicas = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewPanelTituloFechas = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewPanelTituloBanco = new brinoria.objetos.UserControls.ewPanelTitulo();
			this._TableLayout = new brinoria.objetos.ewtablelayoutpanel();
			this.ewlabel7 = new brinoria.objetos.ewlabel();
			this.ewlabel8 = new brinoria.objetos.ewlabel();
			this.ewlabel4 = new brinoria.objetos.ewlabel();
			this.ewlabel3 = new brinoria.objetos.ewlabel();
			this.ewlabel5 = new brinoria.objetos.ewlabel();
			this.ewlabel12 = new brinoria.objetos.ewlabel();
			this.ewlabel10 = new brinoria.objetos.ewlabel();
			this.ewlabel31 = new brinoria.objetos.ewlabel();
			this.txtCuenta1 = new brinoria.txtbox.UserControls.txtCuenta();
			this.ewlabel24 = new brinoria.objetos.ewlabel();
			this.ewlabel6 = new brinoria.objetos.ewlabel();
			this.ewSelloAgrupacion = new brinoria.objetos.UserControls.ewSello();
			this.tpHistorico = new System.Windows.Forms.TabPage();
			this.ewpanelNavegacion = new brinoria.objetos.ewpanel();
			this.ewgridHistorico = new brinoria.objetos.ewgrid();
			this.cmdVerPrevision = new brinoria.objetos.ewbutton();
			this.cmdVerAsiento = new brinoria.objetos.ewbutton();
			this.btVerAsiento = new brinoria.objetos.ewbutton();
			this.btVerPrevision = new brinoria.objetos.ewbutton();
			this.ewpanelBotonNavegacion = new brinoria.objetos.ewpanel();
			this.btAsiento = new brinoria.objetos.ewbutton();
			this.ewgridStocksResumen = new brinoria.objetos.ewgrid();
			this.ewgridHis = new brinoria.objetos.ewgrid();
			this.oSimbolo = new brinoria.objetos.ewlabel();
			this.txtImporteDiv = new brinoria.objetos.txtImporte();
			this.oDivisaCambio = new brinoria.objetos.UserControls.DivisaDocumentos();
			this.ewlabel19 = new brinoria.objetos.ewlabel();
			this.ewPanelTituloConcepto = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.tpAgrupacion = new System.Windows.Forms.TabPage();
			this.ewgridAgrupacion = new brinoria.objetos.ewgrid();
			this.ewpanel5 = new brinoria.objetos.ewpanel();
			this.cmdVerPrevisionAgrupacion = new brinoria.objetos.ewbutton();
			this.ewPanelConcepto = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.previsionCobroImpagos = new PrevisionCobroImpagos();
			this.ewtcCodigoNombre.SuspendLayout();
			this.tabPageCodigoNombre.SuspendLayout();
			this.tabPageAdicional.SuspendLayout();
			this.ewtcPaginas.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this._oToolStripContainer.SuspendLayout();
			this.ewPanelTituloLineaDetalles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.tpCobro.SuspendLayout();
			this.ewFlowLayoutPanel1.SuspendLayout();
			this.ewPanelTituloDatosCobro.SuspendLayout();
			this.ewpanelDatosCobro.SuspendLayout();
			this.ewFlowLayoutPanel2.SuspendLayout();
			this.ewPanelBancoPrevisto.SuspendLayout();
			this.ewpanel2.SuspendLayout();
			this.ewpanel3.SuspendLayout();
			this.ewPanelTituloRemesa.SuspendLayout();
			this.ewpanelRemesa.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRemesaImporte)).BeginInit();
			this.ewPanelTituloPagare.SuspendLayout();
			this.ewpanelPagare.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPagareImporte)).BeginInit();
			this.ewPanelTituloAgrupacion.SuspendLayout();
			this.ewpanelAgrupacion.SuspendLayout();
			this.tpObserva.SuspendLayout();
			this.ewtablelayoutpanel1.SuspendLayout();
			this.ewPanelTituloObservacion.SuspendLayout();
			this.ewpanel1.SuspendLayout();
			this.ewPanelTituloDatosOrigen.SuspendLayout();
			this.ewpanelDatosOrigen.SuspendLayout();
			this.tpImpagos.SuspendLayout();
			this.ewpanelImpagos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudOrden)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImporte)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPeriodo)).BeginInit();
			this.ewpanelCaracteristicas.SuspendLayout();
			this.ewpanelFechas.SuspendLayout();
			this.ewpanelDatosBancarios.SuspendLayout();
			this.ewPanelTituloCaracteristicas.SuspendLayout();
			this.ewPanelTituloFechas.SuspendLayout();
			this.ewPanelTituloBanco.SuspendLayout();
			this.tpHistorico.SuspendLayout();
			this.ewpanelNavegacion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridHistorico)).BeginInit();
			this.ewpanelBotonNavegacion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridStocksResumen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewgridHis)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImporteDiv)).BeginInit();
			this.ewPanelTituloConcepto.SuspendLayout();
			this.tpAgrupacion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridAgrupacion)).BeginInit();
			this.ewpanel5.SuspendLayout();
			this.ewPanelConcepto.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btBrowser
			// 
			this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
			this._btBrowser.FlatAppearance.BorderSize = 0;
			// 
			// ewtextboxNombre
			// 
			this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
			this.ewtextboxNombre.TabStop = false;
			// 
			// ewtextboxCodigo
			// 
			this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
			this.ewtextboxCodigo.TabStop = false;
			// 
			// ewtcCodigoNombre
			// 
			this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtcCodigoNombre.Size = new System.Drawing.Size(680, 160);
			this.ewtcCodigoNombre.TabStop = false;
			// 
			// tabPageCodigoNombre
			// 
			this.tabPageCodigoNombre.Size = new System.Drawing.Size(672, 128);
			// 
			// tabPageAdicional
			// 
			this.tabPageAdicional.Controls.Add(this.oSimbolo);
			this.tabPageAdicional.Controls.Add(this.txtImporteDiv);
			this.tabPageAdicional.Controls.Add(this.oDivisaCambio);
			this.tabPageAdicional.Controls.Add(this.ewlabel19);
			this.tabPageAdicional.Controls.Add(this.lblEnDocumento);
			this.tabPageAdicional.Controls.Add(this.lblImporte);
			this.tabPageAdicional.Controls.Add(this.nudOrden);
			this.tabPageAdicional.Controls.Add(this.txtImporte);
			this.tabPageAdicional.Controls.Add(this.ewlabel2);
			this.tabPageAdicional.Controls.Add(this.txtFactura);
			this.tabPageAdicional.Controls.Add(this.lbFactura);
			this.tabPageAdicional.Controls.Add(this.lbPeriodo);
			this.tabPageAdicional.Controls.Add(this.nudPeriodo);
			this.tabPageAdicional.Controls.Add(this.lbOrden);
			this.tabPageAdicional.Controls.Add(this.txtCliente);
			this.tabPageAdicional.Controls.Add(this.ewlabel1);
			// 
			// ewtcPaginas
			// 
			this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtcPaginas.Controls.Add(this.tpCobro);
			this.ewtcPaginas.Controls.Add(this.tpImpagos);
			this.ewtcPaginas.Controls.Add(this.tpHistorico);
			this.ewtcPaginas.Controls.Add(this.tpObserva);
			this.ewtcPaginas.Controls.Add(this.tpAgrupacion);
			this.ewtcPaginas.Size = new System.Drawing.Size(680, 527);
			this.ewtcPaginas.Controls.SetChildIndex(this.tpAgrupacion, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tpObserva, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tpHistorico, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tpImpagos, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tpCobro, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.ewpanelDatosOrigen);
			this.tpGeneral.Controls.Add(this.ewPanelTituloBanco);
			this.tpGeneral.Controls.Add(this.ewpanelDatosBancarios);
			this.tpGeneral.Controls.Add(this.ewPanelTituloFechas);
			this.tpGeneral.Controls.Add(this.ewpanelFechas);
			this.tpGeneral.Controls.Add(this.ewPanelTituloCaracteristicas);
			this.tpGeneral.Controls.Add(this.ewpanelCaracteristicas);
			this.tpGeneral.Controls.Add(this.ewPanelTituloDatosOrigen);
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(0);
			this.tpGeneral.Size = new System.Drawing.Size(672, 495);
			this.tpGeneral.Text = "General";
			// 
			// _oToolStripContainer
			// 
			this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(680, 739);
			this._oToolStripContainer.Size = new System.Drawing.Size(680, 764);
			this._oToolStripContainer.TopToolStripPanelVisible = true;
			// 
			// ewPanelTituloLineaDetalles
			// 
			this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(2516, 17);
			this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 73);
			this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(2516, 17);
			// 
			// ewLinea1
			// 
			this.ewLinea1.Size = new System.Drawing.Size(2529, 1);
			// 
			// tpCobro
			// 
			this.tpCobro.BackColor = System.Drawing.SystemColors.Control;
			this.tpCobro.Controls.Add(this.ewFlowLayoutPanel1);
			this.tpCobro.Location = new System.Drawing.Point(4, 28);
			this.tpCobro.Name = "tpCobro";
			this.tpCobro.Padding = new System.Windows.Forms.Padding(5, 12, 5, 0);
			this.tpCobro.Size = new System.Drawing.Size(672, 495);
			this.tpCobro.TabIndex = 1;
			this.tpCobro.Text = "Cobro";
			// 
			// ewFlowLayoutPanel1
			// 
			this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloDatosCobro);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelDatosCobro);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloRemesa);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelRemesa);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloPagare);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelPagare);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloAgrupacion);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelAgrupacion);
			this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(5, 0);
			this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
			this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(662, 452);
			this.ewFlowLayoutPanel1.TabIndex = 34;
			// 
			// ewPanelTituloDatosCobro
			// 
			this.ewPanelTituloDatosCobro._Panel.AllowDrop = true;
			this.ewPanelTituloDatosCobro._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloDatosCobro._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloDatosCobro._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloDatosCobro._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloDatosCobro._Panel.Name = "_Panel";
			this.ewPanelTituloDatosCobro._Panel.Size = new System.Drawing.Size(662, 30);
			this.ewPanelTituloDatosCobro._Panel.TabIndex = 1;
			this.ewPanelTituloDatosCobro._Titulo = "Datos del cobro";
			this.ewPanelTituloDatosCobro.AllowDrop = true;
			this.ewPanelTituloDatosCobro.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloDatosCobro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloDatosCobro.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloDatosCobro.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloDatosCobro.Name = "ewPanelTituloDatosCobro";
			this.ewPanelTituloDatosCobro.Size = new System.Drawing.Size(662, 30);
			this.ewPanelTituloDatosCobro.TabIndex = 30;
			// 
			// ewpanelDatosCobro
			// 
			this.ewpanelDatosCobro.AutoSize = true;
			this.ewpanelDatosCobro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelDatosCobro.Controls.Add(this.ewFlowLayoutPanel2);
			this.ewpanelDatosCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelDatosCobro.Location = new System.Drawing.Point(3, 33);
			this.ewpanelDatosCobro.Name = "ewpanelDatosCobro";
			this.ewpanelDatosCobro.Size = new System.Drawing.Size(658, 100);
			this.ewpanelDatosCobro.TabIndex = 0;
			// 
			// ewFlowLayoutPanel2
			// 
			this.ewFlowLayoutPanel2.AutoSize = true;
			this.ewFlowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelBancoPrevisto);
			this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel2);
			this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel3);
			this.ewFlowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.ewFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
			this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(658, 100);
			this.ewFlowLayoutPanel2.TabIndex = 8;
			// 
			// ewPanelBancoPrevisto
			// 
			this.ewPanelBancoPrevisto.AutoSize = true;
			this.ewPanelBancoPrevisto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewPanelBancoPrevisto.Controls.Add(this.txtCambioDivisaCobro);
			this.ewPanelBancoPrevisto.Controls.Add(this.ewlblCambioDivisaCobro);
			this.ewPanelBancoPrevisto.Controls.Add(this.ewlblBancoPrevisto);
			this.ewPanelBancoPrevisto.Controls.Add(this.txtBancoPrevisto);
			this.ewPanelBancoPrevisto.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelBancoPrevisto.Location = new System.Drawing.Point(0, 2);
			this.ewPanelBancoPrevisto.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.ewPanelBancoPrevisto.Name = "ewPanelBancoPrevisto";
			this.ewPanelBancoPrevisto.Size = new System.Drawing.Size(658, 31);
			this.ewPanelBancoPrevisto.TabIndex = 0;
			// 
			// txtCambioDivisaCobro
			// 
			this.txtCambioDivisaCobro._DescripcionError = "";
			this.txtCambioDivisaCobro._DescripcionOpcional = null;
			this.txtCambioDivisaCobro._Divisa = "";
			this.txtCambioDivisaCobro._EditMode = false;
			this.txtCambioDivisaCobro._ErrorValidation = false;
			this.txtCambioDivisaCobro._EsOpcionalConfigUser = false;
			this.txtCambioDivisaCobro._PermitirConfigUser = true;
			this.txtCambioDivisaCobro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtCambioDivisaCobro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtCambioDivisaCobro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtCambioDivisaCobro._ReadOnly = false;
			this.txtCambioDivisaCobro._SelectOnEntry = false;
			this.txtCambioDivisaCobro._Tooltip = "";
			this.txtCambioDivisaCobro._UsuarioPermiteConfigUser = false;
			this.txtCambioDivisaCobro.BackColor = System.Drawing.SystemColors.Window;
			this.txtCambioDivisaCobro.DecimalPlaces = 6;
			this.txtCambioDivisaCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCambioDivisaCobro.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtCambioDivisaCobro.Location = new System.Drawing.Point(535, 5);
			this.txtCambioDivisaCobro.Name = "txtCambioDivisaCobro";
			this.txtCambioDivisaCobro.Size = new System.Drawing.Size(120, 24);
			this.txtCambioDivisaCobro.TabIndex = 9;
			this.txtCambioDivisaCobro.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// ewlblCambioDivisaCobro
			// 
			this.ewlblCambioDivisaCobro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblCambioDivisaCobro.AutoSize = true;
			this.ewlblCambioDivisaCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblCambioDivisaCobro.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblCambioDivisaCobro.Location = new System.Drawing.Point(397, 8);
			this.ewlblCambioDivisaCobro.Name = "ewlblCambioDivisaCobro";
			this.ewlblCambioDivisaCobro.Size = new System.Drawing.Size(132, 17);
			this.ewlblCambioDivisaCobro.TabIndex = 10;
			this.ewlblCambioDivisaCobro.Text = "Cambio divisa cobro:";
			// 
			// ewlblBancoPrevisto
			// 
			this.ewlblBancoPrevisto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblBancoPrevisto.AutoSize = true;
			this.ewlblBancoPrevisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblBancoPrevisto.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblBancoPrevisto.Location = new System.Drawing.Point(7, 8);
			this.ewlblBancoPrevisto.Name = "ewlblBancoPrevisto";
			this.ewlblBancoPrevisto.Size = new System.Drawing.Size(97, 17);
			this.ewlblBancoPrevisto.TabIndex = 0;
			this.ewlblBancoPrevisto.Text = "Banco previsto:";
			// 
			// txtBancoPrevisto
			// 
			this.txtBancoPrevisto._Alto_Despleg_Combo = 106;
			this.txtBancoPrevisto._Ancho_Despleg_Combo = 197;
			this.txtBancoPrevisto._AnchoCombo = 0;
			this.txtBancoPrevisto._Autoload_Mante_FirstValue = false;
			this.txtBancoPrevisto._Browser_Campo_Predet = "NOMBRE";
			this.txtBancoPrevisto._Browser_Campos = "CODIGO, NOMBRE ";
			this.txtBancoPrevisto._Browser_Clave = "CODIGO";
			this.txtBancoPrevisto._Browser_Database = "GESTION";
			this.txtBancoPrevisto._Browser_Tabla = "CUENTAS";
			this.txtBancoPrevisto._Browser_Titulo = "Listado de cuentas";
			this.txtBancoPrevisto._Browser_Titulos_Campos = "Código, Nombre ";
			this.txtBancoPrevisto._CaracterAncho = ' ';
			this.txtBancoPrevisto._Clave = "CODIGO";
			this.txtBancoPrevisto._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoPrevisto._ColumnasMultiLine")));
			this.txtBancoPrevisto._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtBancoPrevisto._CrearManteSiCodigoNoExiste = true;
			this.txtBancoPrevisto._Database = "GESTION";
			this.txtBancoPrevisto._DesactivarRespuestasAutomaticas = false;
			this.txtBancoPrevisto._DescripcionError = "";
			this.txtBancoPrevisto._DescripcionOpcional = null;
			this.txtBancoPrevisto._EditMode = false;
			this.txtBancoPrevisto._EsOpcionalConfigUser = false;
			this.txtBancoPrevisto._Expandir = true;
			this.txtBancoPrevisto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtBancoPrevisto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoPrevisto._ListaTodosCodigos")));
			this.txtBancoPrevisto._Mante = "CUENTAS";
			this.txtBancoPrevisto._Mensaje_No_Existe = "El código de cuenta no existe";
			this.txtBancoPrevisto._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtBancoPrevisto._Mostrar_Mensaje = true;
			this.txtBancoPrevisto._MostrarCif = false;
			this.txtBancoPrevisto._Nombre = "NOMBRE";
			this.txtBancoPrevisto._PermitirConfigUser = true;
			this.txtBancoPrevisto._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtBancoPrevisto._Relleno = '0';
			this.txtBancoPrevisto._Tabla = "CUENTAS";
			this.txtBancoPrevisto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtBancoPrevisto._UsuarioPermiteConfigUser = false;
			this.txtBancoPrevisto._Valor_Vacio = true;
			this.txtBancoPrevisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtBancoPrevisto.Location = new System.Drawing.Point(115, 4);
			this.txtBancoPrevisto.Margin = new System.Windows.Forms.Padding(2);
			this.txtBancoPrevisto.Name = "txtBancoPrevisto";
			this.txtBancoPrevisto.Size = new System.Drawing.Size(540, 25);
			this.txtBancoPrevisto.TabIndex = 1;
			// 
			// ewpanel2
			// 
			this.ewpanel2.AutoSize = true;
			this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanel2.Controls.Add(this.ewlblBanco);
			this.ewpanel2.Controls.Add(this.txtBanco);
			this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel2.Location = new System.Drawing.Point(0, 35);
			this.ewpanel2.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.ewpanel2.Name = "ewpanel2";
			this.ewpanel2.Size = new System.Drawing.Size(658, 31);
			this.ewpanel2.TabIndex = 5;
			// 
			// ewlblBanco
			// 
			this.ewlblBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblBanco.AutoSize = true;
			this.ewlblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblBanco.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblBanco.Location = new System.Drawing.Point(7, 8);
			this.ewlblBanco.Name = "ewlblBanco";
			this.ewlblBanco.Size = new System.Drawing.Size(46, 17);
			this.ewlblBanco.TabIndex = 2;
			this.ewlblBanco.Text = "Banco:";
			// 
			// txtBanco
			// 
			this.txtBanco._Alto_Despleg_Combo = 106;
			this.txtBanco._Ancho_Despleg_Combo = 197;
			this.txtBanco._AnchoCombo = 0;
			this.txtBanco._Autoload_Mante_FirstValue = false;
			this.txtBanco._Browser_Campo_Predet = "NOMBRE";
			this.txtBanco._Browser_Campos = "CODIGO, NOMBRE ";
			this.txtBanco._Browser_Clave = "CODIGO";
			this.txtBanco._Browser_Database = "GESTION";
			this.txtBanco._Browser_Tabla = "CUENTAS";
			this.txtBanco._Browser_Titulo = "Listado de cuentas";
			this.txtBanco._Browser_Titulos_Campos = "Código, Nombre ";
			this.txtBanco._CaracterAncho = ' ';
			this.txtBanco._Clave = "CODIGO";
			this.txtBanco._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBanco._ColumnasMultiLine")));
			this.txtBanco._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtBanco._CrearManteSiCodigoNoExiste = true;
			this.txtBanco._Database = "GESTION";
			this.txtBanco._DesactivarRespuestasAutomaticas = false;
			this.txtBanco._DescripcionError = "";
			this.txtBanco._DescripcionOpcional = null;
			this.txtBanco._EditMode = false;
			this.txtBanco._EsOpcionalConfigUser = false;
			this.txtBanco._Expandir = true;
			this.txtBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco._ListaTodosCodigos")));
			this.txtBanco._Mante = "CUENTAS";
			this.txtBanco._Mensaje_No_Existe = "El código de cuenta no existe";
			this.txtBanco._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtBanco._Mostrar_Mensaje = true;
			this.txtBanco._MostrarCif = false;
			this.txtBanco._Nombre = "NOMBRE";
			this.txtBanco._PermitirConfigUser = true;
			this.txtBanco._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtBanco._Relleno = '0';
			this.txtBanco._Tabla = "CUENTAS";
			this.txtBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtBanco._UsuarioPermiteConfigUser = false;
			this.txtBanco._Valor_Vacio = true;
			this.txtBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtBanco.Location = new System.Drawing.Point(115, 4);
			this.txtBanco.Margin = new System.Windows.Forms.Padding(2);
			this.txtBanco.Name = "txtBanco";
			this.txtBanco.Size = new System.Drawing.Size(541, 25);
			this.txtBanco.TabIndex = 3;
			// 
			// ewpanel3
			// 
			this.ewpanel3.AutoSize = true;
			this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanel3.Controls.Add(this.txtDescuento);
			this.ewpanel3.Controls.Add(this.ewlabel11);
			this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel3.Location = new System.Drawing.Point(0, 68);
			this.ewpanel3.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.ewpanel3.Name = "ewpanel3";
			this.ewpanel3.Size = new System.Drawing.Size(244, 30);
			this.ewpanel3.TabIndex = 5;
			// 
			// txtDescuento
			// 
			this.txtDescuento._ErrorValidation = false;
			this.txtDescuento._FechaFinIntervalo = new System.DateTime(0L);
			this.txtDescuento._FechaIniIntervalo = new System.DateTime(0L);
			this.txtDescuento._Intervalo_Ejercicio = false;
			this.txtDescuento.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
			this.txtDescuento.Checked = false;
			this.txtDescuento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.txtDescuento.Font = new System.Drawing.Font("Segoe UI", 9.4F);
			this.txtDescuento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtDescuento.Location = new System.Drawing.Point(115, 4);
			this.txtDescuento.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtDescuento.Name = "txtDescuento";
			this.txtDescuento.Size = new System.Drawing.Size(126, 24);
			this.txtDescuento.TabIndex = 7;
			// 
			// ewlabel11
			// 
			this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel11.AutoSize = true;
			this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel11.Location = new System.Drawing.Point(7, 8);
			this.ewlabel11.Name = "ewlabel11";
			this.ewlabel11.Size = new System.Drawing.Size(72, 17);
			this.ewlabel11.TabIndex = 6;
			this.ewlabel11.Text = "Descuento:";
			// 
			// ewPanelTituloRemesa
			// 
			this.ewPanelTituloRemesa._Panel.AllowDrop = true;
			this.ewPanelTituloRemesa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloRemesa._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloRemesa._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloRemesa._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloRemesa._Panel.Name = "_Panel";
			this.ewPanelTituloRemesa._Panel.Size = new System.Drawing.Size(662, 30);
			this.ewPanelTituloRemesa._Panel.TabIndex = 1;
			this.ewPanelTituloRemesa._Titulo = "Remesa";
			this.ewPanelTituloRemesa.AllowDrop = true;
			this.ewPanelTituloRemesa.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloRemesa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloRemesa.Location = new System.Drawing.Point(0, 136);
			this.ewPanelTituloRemesa.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloRemesa.Name = "ewPanelTituloRemesa";
			this.ewPanelTituloRemesa.Size = new System.Drawing.Size(662, 30);
			this.ewPanelTituloRemesa.TabIndex = 31;
			// 
			// ewpanelRemesa
			// 
			this.ewpanelRemesa.Controls.Add(this.btManteRemesa);
			this.ewpanelRemesa.Controls.Add(this.ewlabel30);
			this.ewpanelRemesa.Controls.Add(this.txtRemesaImporte);
			this.ewpanelRemesa.Controls.Add(this.txtRemesa);
			this.ewpanelRemesa.Controls.Add(this.ewlabel9);
			this.ewpanelRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelRemesa.Location = new System.Drawing.Point(3, 169);
			this.ewpanelRemesa.Name = "ewpanelRemesa";
			this.ewpanelRemesa.Size = new System.Drawing.Size(656, 68);
			this.ewpanelRemesa.TabIndex = 1;
			// 
			// btManteRemesa
			// 
			this.btManteRemesa._Codigo = null;
			this.btManteRemesa._CrearNuevoCodigo = false;
			this.btManteRemesa._Form = null;
			this.btManteRemesa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btManteRemesa._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btManteRemesa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btManteRemesa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btManteRemesa._ShowDialog = false;
			this.btManteRemesa._Tooltip = "Ver remesa";
			this.btManteRemesa.FlatAppearance.BorderSize = 0;
			this.btManteRemesa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btManteRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btManteRemesa.Image = ((System.Drawing.Image)(resources.GetObject("btManteRemesa.Image")));
			this.btManteRemesa.Location = new System.Drawing.Point(238, 7);
			this.btManteRemesa.Name = "btManteRemesa";
			this.btManteRemesa.Size = new System.Drawing.Size(19, 21);
			this.btManteRemesa.TabIndex = 2;
			this.btManteRemesa.UseVisualStyleBackColor = true;
			// 
			// ewlabel30
			// 
			this.ewlabel30._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel30.AutoSize = true;
			this.ewlabel30.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel30.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel30.Location = new System.Drawing.Point(7, 41);
			this.ewlabel30.Name = "ewlabel30";
			this.ewlabel30.Size = new System.Drawing.Size(57, 17);
			this.ewlabel30.TabIndex = 3;
			this.ewlabel30.Text = "Importe:";
			// 
			// txtRemesaImporte
			// 
			this.txtRemesaImporte._DescripcionError = "";
			this.txtRemesaImporte._DescripcionOpcional = null;
			this.txtRemesaImporte._Divisa = "";
			this.txtRemesaImporte._EditMode = false;
			this.txtRemesaImporte._ErrorValidation = false;
			this.txtRemesaImporte._EsOpcionalConfigUser = false;
			this.txtRemesaImporte._PermitirConfigUser = true;
			this.txtRemesaImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtRemesaImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtRemesaImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtRemesaImporte._ReadOnly = false;
			this.txtRemesaImporte._SelectOnEntry = false;
			this.txtRemesaImporte._Tooltip = "";
			this.txtRemesaImporte._UsuarioPermiteConfigUser = false;
			this.txtRemesaImporte.BackColor = System.Drawing.SystemColors.Window;
			this.txtRemesaImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtRemesaImporte.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtRemesaImporte.Location = new System.Drawing.Point(115, 37);
			this.txtRemesaImporte.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtRemesaImporte.Name = "txtRemesaImporte";
			this.txtRemesaImporte.Size = new System.Drawing.Size(120, 24);
			this.txtRemesaImporte.TabIndex = 4;
			this.txtRemesaImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRemesaImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// txtRemesa
			// 
			this.txtRemesa._CanChangeStyle = false;
			this.txtRemesa._DescripcionError = "";
			this.txtRemesa._DescripcionOpcional = null;
			this.txtRemesa._EditMode = false;
			this.txtRemesa._ErrorValidation = false;
			this.txtRemesa._EsOpcionalConfigUser = false;
			this.txtRemesa._NoMostrarTecladoTactil = false;
			this.txtRemesa._PasswordChar = '\0';
			this.txtRemesa._PermitirConfigUser = true;
			this.txtRemesa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtRemesa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtRemesa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtRemesa._SoloNumeros = false;
			this.txtRemesa._Tactil_Teclat_Numeric = false;
			this.txtRemesa._Tooltip = "";
			this.txtRemesa._UsuarioPermiteConfigUser = false;
			this.txtRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtRemesa.Location = new System.Drawing.Point(115, 4);
			this.txtRemesa.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtRemesa.Name = "txtRemesa";
			this.txtRemesa.Size = new System.Drawing.Size(119, 24);
			this.txtRemesa.TabIndex = 1;
			this.txtRemesa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ewlabel9
			// 
			this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel9.AutoSize = true;
			this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel9.Location = new System.Drawing.Point(7, 8);
			this.ewlabel9.Name = "ewlabel9";
			this.ewlabel9.Size = new System.Drawing.Size(59, 17);
			this.ewlabel9.TabIndex = 0;
			this.ewlabel9.Text = "Número:";
			// 
			// ewPanelTituloPagare
			// 
			this.ewPanelTituloPagare._Panel.AllowDrop = true;
			this.ewPanelTituloPagare._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloPagare._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloPagare._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloPagare._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloPagare._Panel.Name = "_Panel";
			this.ewPanelTituloPagare._Panel.Size = new System.Drawing.Size(662, 30);
			this.ewPanelTituloPagare._Panel.TabIndex = 1;
			this.ewPanelTituloPagare._Titulo = "Pagaré";
			this.ewPanelTituloPagare.AllowDrop = true;
			this.ewPanelTituloPagare.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloPagare.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloPagare.Location = new System.Drawing.Point(0, 240);
			this.ewPanelTituloPagare.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloPagare.Name = "ewPanelTituloPagare";
			this.ewPanelTituloPagare.Size = new System.Drawing.Size(662, 30);
			this.ewPanelTituloPagare.TabIndex = 32;
			// 
			// ewpanelPagare
			// 
			this.ewpanelPagare.Controls.Add(this.btMantePagare);
			this.ewpanelPagare.Controls.Add(this.txtPagare);
			this.ewpanelPagare.Controls.Add(this.ewlabel16);
			this.ewpanelPagare.Controls.Add(this.txtPagareVencim);
			this.ewpanelPagare.Controls.Add(this.ewlabel15);
			this.ewpanelPagare.Controls.Add(this.txtPagareImporte);
			this.ewpanelPagare.Controls.Add(this.ewlabel14);
			this.ewpanelPagare.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelPagare.Location = new System.Drawing.Point(3, 273);
			this.ewpanelPagare.Name = "ewpanelPagare";
			this.ewpanelPagare.Size = new System.Drawing.Size(656, 103);
			this.ewpanelPagare.TabIndex = 2;
			// 
			// btMantePagare
			// 
			this.btMantePagare._Codigo = null;
			this.btMantePagare._CrearNuevoCodigo = false;
			this.btMantePagare._Form = "RECEP_PA";
			this.btMantePagare._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btMantePagare._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btMantePagare._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btMantePagare._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btMantePagare._ShowDialog = false;
			this.btMantePagare._Tooltip = "Ver pagaré";
			this.btMantePagare.FlatAppearance.BorderSize = 0;
			this.btMantePagare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btMantePagare.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btMantePagare.Image = ((System.Drawing.Image)(resources.GetObject("btMantePagare.Image")));
			this.btMantePagare.Location = new System.Drawing.Point(238, 7);
			this.btMantePagare.Name = "btMantePagare";
			this.btMantePagare.Size = new System.Drawing.Size(19, 21);
			this.btMantePagare.TabIndex = 2;
			this.btMantePagare.UseVisualStyleBackColor = true;
			// 
			// txtPagare
			// 
			this.txtPagare._CanChangeStyle = false;
			this.txtPagare._DescripcionError = "";
			this.txtPagare._DescripcionOpcional = null;
			this.txtPagare._EditMode = false;
			this.txtPagare._ErrorValidation = false;
			this.txtPagare._EsOpcionalConfigUser = false;
			this.txtPagare._NoMostrarTecladoTactil = false;
			this.txtPagare._PasswordChar = '\0';
			this.txtPagare._PermitirConfigUser = true;
			this.txtPagare._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtPagare._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtPagare._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtPagare._SoloNumeros = false;
			this.txtPagare._Tactil_Teclat_Numeric = false;
			this.txtPagare._Tooltip = "";
			this.txtPagare._UsuarioPermiteConfigUser = false;
			this.txtPagare.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtPagare.Location = new System.Drawing.Point(115, 5);
			this.txtPagare.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtPagare.Name = "txtPagare";
			this.txtPagare.Size = new System.Drawing.Size(119, 24);
			this.txtPagare.TabIndex = 1;
			this.txtPagare.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ewlabel16
			// 
			this.ewlabel16._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel16.AutoSize = true;
			this.ewlabel16.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel16.Location = new System.Drawing.Point(7, 8);
			this.ewlabel16.Name = "ewlabel16";
			this.ewlabel16.Size = new System.Drawing.Size(59, 17);
			this.ewlabel16.TabIndex = 0;
			this.ewlabel16.Text = "Número:";
			// 
			// txtPagareVencim
			// 
			this.txtPagareVencim._ErrorValidation = false;
			this.txtPagareVencim._FechaFinIntervalo = new System.DateTime(0L);
			this.txtPagareVencim._FechaIniIntervalo = new System.DateTime(0L);
			this.txtPagareVencim._Intervalo_Ejercicio = false;
			this.txtPagareVencim.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
			this.txtPagareVencim.Checked = false;
			this.txtPagareVencim.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.txtPagareVencim.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtPagareVencim.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtPagareVencim.Location = new System.Drawing.Point(115, 71);
			this.txtPagareVencim.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtPagareVencim.Name = "txtPagareVencim";
			this.txtPagareVencim.Size = new System.Drawing.Size(119, 24);
			this.txtPagareVencim.TabIndex = 6;
			// 
			// ewlabel15
			// 
			this.ewlabel15._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel15.AutoSize = true;
			this.ewlabel15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel15.Location = new System.Drawing.Point(7, 42);
			this.ewlabel15.Name = "ewlabel15";
			this.ewlabel15.Size = new System.Drawing.Size(57, 17);
			this.ewlabel15.TabIndex = 3;
			this.ewlabel15.Text = "Importe:";
			// 
			// txtPagareImporte
			// 
			this.txtPagareImporte._DescripcionError = "";
			this.txtPagareImporte._DescripcionOpcional = null;
			this.txtPagareImporte._Divisa = "";
			this.txtPagareImporte._EditMode = false;
			this.txtPagareImporte._ErrorValidation = false;
			this.txtPagareImporte._EsOpcionalConfigUser = false;
			this.txtPagareImporte._PermitirConfigUser = true;
			this.txtPagareImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtPagareImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtPagareImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtPagareImporte._ReadOnly = false;
			this.txtPagareImporte._SelectOnEntry = false;
			this.txtPagareImporte._Tooltip = "";
			this.txtPagareImporte._UsuarioPermiteConfigUser = false;
			this.txtPagareImporte.BackColor = System.Drawing.SystemColors.Window;
			this.txtPagareImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtPagareImporte.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtPagareImporte.Location = new System.Drawing.Point(115, 38);
			this.txtPagareImporte.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtPagareImporte.Name = "txtPagareImporte";
			this.txtPagareImporte.Size = new System.Drawing.Size(120, 24);
			this.txtPagareImporte.TabIndex = 4;
			this.txtPagareImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPagareImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// ewlabel14
			// 
			this.ewlabel14._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel14.AutoSize = true;
			this.ewlabel14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel14.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel14.Location = new System.Drawing.Point(7, 75);
			this.ewlabel14.Name = "ewlabel14";
			this.ewlabel14.Size = new System.Drawing.Size(81, 17);
			this.ewlabel14.TabIndex = 5;
			this.ewlabel14.Text = "Vencimiento:";
			// 
			// ewPanelTituloAgrupacion
			// 
			this.ewPanelTituloAgrupacion._Panel.AllowDrop = true;
			this.ewPanelTituloAgrupacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloAgrupacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloAgrupacion._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloAgrupacion._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloAgrupacion._Panel.Name = "_Panel";
			this.ewPanelTituloAgrupacion._Panel.Size = new System.Drawing.Size(657, 30);
			this.ewPanelTituloAgrupacion._Panel.TabIndex = 1;
			this.ewPanelTituloAgrupacion._Titulo = "Agrupación";
			this.ewPanelTituloAgrupacion.AllowDrop = true;
			this.ewPanelTituloAgrupacion.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloAgrupacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloAgrupacion.Location = new System.Drawing.Point(5, 379);
			this.ewPanelTituloAgrupacion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.ewPanelTituloAgrupacion.Name = "ewPanelTituloAgrupacion";
			this.ewPanelTituloAgrupacion.Size = new System.Drawing.Size(657, 30);
			this.ewPanelTituloAgrupacion.TabIndex = 33;
			// 
			// ewpanelAgrupacion
			// 
			this.ewpanelAgrupacion.Controls.Add(this.btManteRefundida);
			this.ewpanelAgrupacion.Controls.Add(this.ewlabel20);
			this.ewpanelAgrupacion.Controls.Add(this.txtRefundida);
			this.ewpanelAgrupacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelAgrupacion.Location = new System.Drawing.Point(3, 412);
			this.ewpanelAgrupacion.Name = "ewpanelAgrupacion";
			this.ewpanelAgrupacion.Size = new System.Drawing.Size(656, 30);
			this.ewpanelAgrupacion.TabIndex = 3;
			// 
			// btManteRefundida
			// 
			this.btManteRefundida._Codigo = null;
			this.btManteRefundida._CrearNuevoCodigo = false;
			this.btManteRefundida._Form = "RECEP_PA";
			this.btManteRefundida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btManteRefundida._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btManteRefundida._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btManteRefundida._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btManteRefundida._ShowDialog = false;
			this.btManteRefundida._Tooltip = "Ver agrupación";
			this.btManteRefundida.FlatAppearance.BorderSize = 0;
			this.btManteRefundida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btManteRefundida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btManteRefundida.Image = ((System.Drawing.Image)(resources.GetObject("btManteRefundida.Image")));
			this.btManteRefundida.Location = new System.Drawing.Point(238, 4);
			this.btManteRefundida.Name = "btManteRefundida";
			this.btManteRefundida.Size = new System.Drawing.Size(19, 21);
			this.btManteRefundida.TabIndex = 3;
			this.btManteRefundida.UseVisualStyleBackColor = true;
			this.btManteRefundida.Visible = false;
			// 
			// ewlabel20
			// 
			this.ewlabel20._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel20.AutoSize = true;
			this.ewlabel20.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel20.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel20.Location = new System.Drawing.Point(7, 6);
			this.ewlabel20.Name = "ewlabel20";
			this.ewlabel20.Size = new System.Drawing.Size(59, 17);
			this.ewlabel20.TabIndex = 0;
			this.ewlabel20.Text = "Número:";
			// 
			// txtRefundida
			// 
			this.txtRefundida._CanChangeStyle = false;
			this.txtRefundida._DescripcionError = "";
			this.txtRefundida._DescripcionOpcional = null;
			this.txtRefundida._EditMode = false;
			this.txtRefundida._ErrorValidation = false;
			this.txtRefundida._EsOpcionalConfigUser = false;
			this.txtRefundida._NoMostrarTecladoTactil = false;
			this.txtRefundida._PasswordChar = '\0';
			this.txtRefundida._PermitirConfigUser = true;
			this.txtRefundida._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtRefundida._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtRefundida._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtRefundida._SoloNumeros = false;
			this.txtRefundida._Tactil_Teclat_Numeric = false;
			this.txtRefundida._Tooltip = "";
			this.txtRefundida._UsuarioPermiteConfigUser = false;
			this.txtRefundida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtRefundida.Location = new System.Drawing.Point(115, 2);
			this.txtRefundida.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtRefundida.Name = "txtRefundida";
			this.txtRefundida.Size = new System.Drawing.Size(119, 24);
			this.txtRefundida.TabIndex = 1;
			this.txtRefundida.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tpObserva
			// 
			this.tpObserva.BackColor = System.Drawing.SystemColors.Control;
			this.tpObserva.Controls.Add(this.ewtablelayoutpanel1);
			this.tpObserva.Location = new System.Drawing.Point(4, 28);
			this.tpObserva.Name = "tpObserva";
			this.tpObserva.Size = new System.Drawing.Size(672, 495);
			this.tpObserva.TabIndex = 2;
			this.tpObserva.Text = "Observaciones";
			// 
			// ewtablelayoutpanel1
			// 
			this.ewtablelayoutpanel1.ColumnCount = 1;
			this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloObservacion, 0, 0);
			this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
			this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
			this.ewtablelayoutpanel1.RowCount = 4;
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.ewtablelayoutpanel1.Size = new System.Drawing.Size(672, 495);
			this.ewtablelayoutpanel1.TabIndex = 4;
			// 
			// ewPanelTituloObservacion
			// 
			this.ewPanelTituloObservacion._Panel.AllowDrop = true;
			this.ewPanelTituloObservacion._Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewPanelTituloObservacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloObservacion._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloObservacion._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloObservacion._Panel.Name = "_Panel";
			this.ewPanelTituloObservacion._Panel.Size = new System.Drawing.Size(672, 9398);
			this.ewPanelTituloObservacion._Panel.TabIndex = 1;
			this.ewPanelTituloObservacion._Titulo = "Observaciones";
			this.ewPanelTituloObservacion.AllowDrop = true;
			this.ewPanelTituloObservacion.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloObservacion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloObservacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloObservacion.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloObservacion.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloObservacion.Name = "ewPanelTituloObservacion";
			this.ewPanelTituloObservacion.Size = new System.Drawing.Size(672, 28);
			this.ewPanelTituloObservacion.TabIndex = 0;
			this.ewPanelTituloObservacion.TabStop = false;
			// 
			// ewpanel1
			// 
			this.ewpanel1.Controls.Add(this.txtObservaciones);
			this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(0, 28);
			this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(672, 351);
			this.ewpanel1.TabIndex = 0;
			// 
			// txtObservaciones
			// 
			this.txtObservaciones.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtObservaciones.Location = new System.Drawing.Point(10, 10);
			this.txtObservaciones.Name = "txtObservaciones";
			this.txtObservaciones.Size = new System.Drawing.Size(662, 325);
			this.txtObservaciones.TabIndex = 0;
			this.txtObservaciones.Text = "";
			// 
			// ewPanelTituloDatosOrigen
			// 
			this.ewPanelTituloDatosOrigen._Panel.AllowDrop = true;
			this.ewPanelTituloDatosOrigen._Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewPanelTituloDatosOrigen._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloDatosOrigen._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloDatosOrigen._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloDatosOrigen._Panel.Name = "_Panel";
			this.ewPanelTituloDatosOrigen._Panel.Size = new System.Drawing.Size(669, 434);
			this.ewPanelTituloDatosOrigen._Panel.TabIndex = 1;
			this.ewPanelTituloDatosOrigen._Titulo = "Datos origen";
			this.ewPanelTituloDatosOrigen.AllowDrop = true;
			this.ewPanelTituloDatosOrigen.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloDatosOrigen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloDatosOrigen.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloDatosOrigen.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.ewPanelTituloDatosOrigen.Name = "ewPanelTituloDatosOrigen";
			this.ewPanelTituloDatosOrigen.Size = new System.Drawing.Size(669, 30);
			this.ewPanelTituloDatosOrigen.TabIndex = 3;
			this.ewPanelTituloDatosOrigen.TabStop = false;
			// 
			// ewpanelDatosOrigen
			// 
			this.ewpanelDatosOrigen.Controls.Add(this.ewlabel22);
			this.ewpanelDatosOrigen.Controls.Add(this.txtFraExpedicion);
			this.ewpanelDatosOrigen.Controls.Add(this.ewlblReferencia);
			this.ewpanelDatosOrigen.Controls.Add(this.txtReferencia);
			this.ewpanelDatosOrigen.Controls.Add(this.ewlblConcepto);
			this.ewpanelDatosOrigen.Controls.Add(this.txtConcepto);
			this.ewpanelDatosOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelDatosOrigen.Location = new System.Drawing.Point(0, 30);
			this.ewpanelDatosOrigen.Name = "ewpanelDatosOrigen";
			this.ewpanelDatosOrigen.Size = new System.Drawing.Size(667, 90);
			this.ewpanelDatosOrigen.TabIndex = 1;
			// 
			// ewlabel22
			// 
			this.ewlabel22._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel22.AutoSize = true;
			this.ewlabel22.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel22.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel22.Location = new System.Drawing.Point(3, 67);
			this.ewlabel22.Name = "ewlabel22";
			this.ewlabel22.Size = new System.Drawing.Size(119, 17);
			this.ewlabel22.TabIndex = 6;
			this.ewlabel22.Text = "Nº Fra. Expedición:";
			// 
			// txtFraExpedicion
			// 
			this.txtFraExpedicion._CanChangeStyle = false;
			this.txtFraExpedicion._DescripcionError = "";
			this.txtFraExpedicion._DescripcionOpcional = null;
			this.txtFraExpedicion._EditMode = false;
			this.txtFraExpedicion._ErrorValidation = false;
			this.txtFraExpedicion._EsOpcionalConfigUser = false;
			this.txtFraExpedicion._NoMostrarTecladoTactil = false;
			this.txtFraExpedicion._PasswordChar = '\0';
			this.txtFraExpedicion._PermitirConfigUser = true;
			this.txtFraExpedicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtFraExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtFraExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtFraExpedicion._SoloNumeros = false;
			this.txtFraExpedicion._Tactil_Teclat_Numeric = false;
			this.txtFraExpedicion._Tooltip = "";
			this.txtFraExpedicion._UsuarioPermiteConfigUser = false;
			this.txtFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtFraExpedicion.Location = new System.Drawing.Point(122, 64);
			this.txtFraExpedicion.MaxLength = 60;
			this.txtFraExpedicion.Name = "txtFraExpedicion";
			this.txtFraExpedicion.Size = new System.Drawing.Size(338, 24);
			this.txtFraExpedicion.TabIndex = 5;
			// 
			// ewlblReferencia
			// 
			this.ewlblReferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblReferencia.AutoSize = true;
			this.ewlblReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblReferencia.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblReferencia.Location = new System.Drawing.Point(3, 37);
			this.ewlblReferencia.Name = "ewlblReferencia";
			this.ewlblReferencia.Size = new System.Drawing.Size(72, 17);
			this.ewlblReferencia.TabIndex = 4;
			this.ewlblReferencia.Text = "Referencia:";
			// 
			// txtReferencia
			// 
			this.txtReferencia._CanChangeStyle = false;
			this.txtReferencia._DescripcionError = "";
			this.txtReferencia._DescripcionOpcional = null;
			this.txtReferencia._EditMode = false;
			this.txtReferencia._ErrorValidation = false;
			this.txtReferencia._EsOpcionalConfigUser = false;
			this.txtReferencia._NoMostrarTecladoTactil = false;
			this.txtReferencia._PasswordChar = '\0';
			this.txtReferencia._PermitirConfigUser = true;
			this.txtReferencia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtReferencia._SoloNumeros = false;
			this.txtReferencia._Tactil_Teclat_Numeric = false;
			this.txtReferencia._Tooltip = "";
			this.txtReferencia._UsuarioPermiteConfigUser = false;
			this.txtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtReferencia.Location = new System.Drawing.Point(122, 34);
			this.txtReferencia.MaxLength = 25;
			this.txtReferencia.Name = "txtReferencia";
			this.txtReferencia.Size = new System.Drawing.Size(338, 24);
			this.txtReferencia.TabIndex = 3;
			// 
			// ewlblConcepto
			// 
			this.ewlblConcepto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblConcepto.AutoSize = true;
			this.ewlblConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblConcepto.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblConcepto.Location = new System.Drawing.Point(3, 7);
			this.ewlblConcepto.Name = "ewlblConcepto";
			this.ewlblConcepto.Size = new System.Drawing.Size(67, 17);
			this.ewlblConcepto.TabIndex = 2;
			this.ewlblConcepto.Text = "Concepto:";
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
			this.txtConcepto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtConcepto._SoloNumeros = false;
			this.txtConcepto._Tactil_Teclat_Numeric = false;
			this.txtConcepto._Tooltip = "";
			this.txtConcepto._UsuarioPermiteConfigUser = false;
			this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtConcepto.Location = new System.Drawing.Point(122, 4);
			this.txtConcepto.MaxLength = 80;
			this.txtConcepto.Name = "txtConcepto";
			this.txtConcepto.Size = new System.Drawing.Size(338, 24);
			this.txtConcepto.TabIndex = 0;
			// 
			// txtFactura
			// 
			this.txtFactura._Documento = null;
			this.txtFactura._EnabledLetra = true;
			this.txtFactura._Factura = "          ";
			this.txtFactura._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFactura._Letra = "  ";
			this.txtFactura._Numero = "        ";
			this.txtFactura._ReadOnly = false;
			this.txtFactura._SerieDefectoCliente = "";
			this.txtFactura._Validar_Valores = false;
			this.txtFactura._Valor_Vacio = false;
			this.txtFactura.BackColor = System.Drawing.Color.Transparent;
			this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFactura.Location = new System.Drawing.Point(109, 8);
			this.txtFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtFactura.MinimumSize = new System.Drawing.Size(0, 26);
			this.txtFactura.Name = "txtFactura";
			this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFactura.Size = new System.Drawing.Size(132, 32);
			this.txtFactura.TabIndex = 1;
			// 
			// txtCliente
			// 
			this.txtCliente._Alto_Despleg_Combo = 106;
			this.txtCliente._Ancho_Despleg_Combo = 197;
			this.txtCliente._AnchoCombo = 0;
			this.txtCliente._Autoload_Mante_FirstValue = false;
			this.txtCliente._CaracterAncho = ' ';
			this.txtCliente._Clave = "CODIGO";
			this.txtCliente._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliente._ColumnasMultiLine")));
			this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCliente._CrearManteSiCodigoNoExiste = true;
			this.txtCliente._Database = "GESTION";
			this.txtCliente._DesactivarRespuestasAutomaticas = false;
			this.txtCliente._DescripcionError = "";
			this.txtCliente._DescripcionOpcional = null;
			this.txtCliente._Documento = null;
			this.txtCliente._EditMode = false;
			this.txtCliente._EsOpcionalConfigUser = false;
			this.txtCliente._Expandir = true;
			this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
			this.txtCliente._Mante = "CLIENTES";
			this.txtCliente._Mensaje_No_Existe = "El código del cliente no existe";
			this.txtCliente._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtCliente._Mostrar_Mensaje = true;
			this.txtCliente._Nombre = "NOMBRE";
			this.txtCliente._PermitirConfigUser = true;
			this.txtCliente._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtCliente._Relleno = '0';
			this.txtCliente._Tabla = "CLIENTES";
			this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCliente._UsuarioPermiteConfigUser = false;
			this.txtCliente._Valor_Vacio = true;
			this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCliente.Location = new System.Drawing.Point(110, 42);
			this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
			this.txtCliente.Name = "txtCliente";
			this.txtCliente.Size = new System.Drawing.Size(511, 25);
			this.txtCliente.TabIndex = 4;
			// 
			// tpImpagos
			// 
			this.tpImpagos.BackColor = System.Drawing.SystemColors.Control;
			this.tpImpagos.Controls.Add(this.ewpanelImpagos);
			this.tpImpagos.Location = new System.Drawing.Point(4, 28);
			this.tpImpagos.Name = "tpImpagos";
			this.tpImpagos.Size = new System.Drawing.Size(672, 495);
			this.tpImpagos.TabIndex = 3;
			this.tpImpagos.Text = "Impagos";
			// 
			// ewpanelImpagos
			// 
			this.ewpanelImpagos.Controls.Add(this.previsionCobroImpagos);
			this.ewpanelImpagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelImpagos.Location = new System.Drawing.Point(3, 3);
			this.ewpanelImpagos.Name = "ewpanelImpagos";
			this.ewpanelImpagos.Size = new System.Drawing.Size(666, 475);
			this.ewpanelImpagos.TabIndex = 1;
			// 
			// previsionCobroImpagos
			// 
			this.previsionCobroImpagos._Enabled = true;
			this.previsionCobroImpagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.previsionCobroImpagos.Location = new System.Drawing.Point(0, 1);
			this.previsionCobroImpagos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.previsionCobroImpagos.Name = "previsionCobroImpagos";
			this.previsionCobroImpagos.Size = new System.Drawing.Size(666, 468);
			this.previsionCobroImpagos.TabIndex = 0;
			// 
			// ewSelloCobrada
			// 
			this.ewSelloCobrada._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
			this.ewSelloCobrada._Font = new System.Drawing.Font("Arial", 20F);
			this.ewSelloCobrada._Imagen = null;
			this.ewSelloCobrada._MarcoSelloTextoAncho = 0;
			this.ewSelloCobrada._MarcoSelloTextoMostrar = false;
			this.ewSelloCobrada._Modo_Diseño = false;
			this.ewSelloCobrada._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
			this.ewSelloCobrada.BackColor = System.Drawing.Color.Transparent;
			this.ewSelloCobrada.GlassColor = System.Drawing.Color.Transparent;
			this.ewSelloCobrada.Location = new System.Drawing.Point(275, 275);
			this.ewSelloCobrada.Name = "ewSelloCobrada";
			this.ewSelloCobrada.Opacity = 100;
			this.ewSelloCobrada.Size = new System.Drawing.Size(154, 149);
			this.ewSelloCobrada.TabIndex = 7;
			this.ewSelloCobrada.TabStop = false;
			this.ewSelloCobrada.TranspKey = System.Drawing.Color.White;
			this.ewSelloCobrada.Visible = false;
			this.ewSelloCobrada.Load += new System.EventHandler(this.ewSelloCobrada_Load);
			// 
			// lblEnDocumento
			// 
			this.lblEnDocumento._CanChangeStyle = true;
			this.lblEnDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblEnDocumento.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEnDocumento.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEnDocumento.Location = new System.Drawing.Point(420, 72);
			this.lblEnDocumento.Name = "lblEnDocumento";
			this.lblEnDocumento.Size = new System.Drawing.Size(200, 20);
			this.lblEnDocumento.TabIndex = 11;
			this.lblEnDocumento.Text = "En remesa";
			this.lblEnDocumento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblImporte
			// 
			this.lblImporte._CanChangeStyle = true;
			this.lblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblImporte.Font = new System.Drawing.Font("Segoe UI", 18F);
			this.lblImporte.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblImporte.Location = new System.Drawing.Point(398, 97);
			this.lblImporte.Name = "lblImporte";
			this.lblImporte.Size = new System.Drawing.Size(230, 30);
			this.lblImporte.TabIndex = 10;
			this.lblImporte.Text = "999.999,99";
			this.lblImporte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudOrden
			// 
			this.nudOrden._DescripcionError = "";
			this.nudOrden._DescripcionOpcional = null;
			this.nudOrden._EditMode = false;
			this.nudOrden._ErrorValidation = false;
			this.nudOrden._EsOpcionalConfigUser = false;
			this.nudOrden._PermitirConfigUser = true;
			this.nudOrden._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.nudOrden._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.nudOrden._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.nudOrden._ReadOnly = false;
			this.nudOrden._SelectOnEntry = true;
			this.nudOrden._Tooltip = "";
			this.nudOrden._UsuarioPermiteConfigUser = false;
			this.nudOrden.BackColor = System.Drawing.SystemColors.Window;
			this.nudOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.nudOrden.ForeColor = System.Drawing.SystemColors.ControlText;
			this.nudOrden.Location = new System.Drawing.Point(293, 11);
			this.nudOrden.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nudOrden.Name = "nudOrden";
			this.nudOrden.Size = new System.Drawing.Size(44, 24);
			this.nudOrden.TabIndex = 2;
			this.nudOrden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudOrden.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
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
			this.txtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtImporte._ReadOnly = false;
			this.txtImporte._SelectOnEntry = false;
			this.txtImporte._Tooltip = "";
			this.txtImporte._UsuarioPermiteConfigUser = false;
			this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
			this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImporte.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtImporte.Location = new System.Drawing.Point(110, 103);
			this.txtImporte.Name = "txtImporte";
			this.txtImporte.Size = new System.Drawing.Size(120, 24);
			this.txtImporte.TabIndex = 5;
			this.txtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// ewlabel2
			// 
			this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel2.AutoSize = true;
			this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel2.Location = new System.Drawing.Point(20, 107);
			this.ewlabel2.Name = "ewlabel2";
			this.ewlabel2.Size = new System.Drawing.Size(57, 17);
			this.ewlabel2.TabIndex = 8;
			this.ewlabel2.Text = "Importe:";
			// 
			// lbFactura
			// 
			this.lbFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lbFactura.AutoSize = true;
			this.lbFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lbFactura.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbFactura.Location = new System.Drawing.Point(20, 14);
			this.lbFactura.Name = "lbFactura";
			this.lbFactura.Size = new System.Drawing.Size(53, 17);
			this.lbFactura.TabIndex = 10;
			this.lbFactura.Text = "Factura:";
			// 
			// lbPeriodo
			// 
			this.lbPeriodo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lbPeriodo.AutoSize = true;
			this.lbPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lbPeriodo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbPeriodo.Location = new System.Drawing.Point(351, 14);
			this.lbPeriodo.Name = "lbPeriodo";
			this.lbPeriodo.Size = new System.Drawing.Size(34, 17);
			this.lbPeriodo.TabIndex = 4;
			this.lbPeriodo.Text = "Año:";
			// 
			// nudPeriodo
			// 
			this.nudPeriodo._DescripcionError = "";
			this.nudPeriodo._DescripcionOpcional = null;
			this.nudPeriodo._EditMode = false;
			this.nudPeriodo._ErrorValidation = false;
			this.nudPeriodo._EsOpcionalConfigUser = false;
			this.nudPeriodo._PermitirConfigUser = true;
			this.nudPeriodo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.nudPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.nudPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.nudPeriodo._ReadOnly = false;
			this.nudPeriodo._SelectOnEntry = true;
			this.nudPeriodo._Tooltip = "";
			this.nudPeriodo._UsuarioPermiteConfigUser = false;
			this.nudPeriodo.BackColor = System.Drawing.SystemColors.Window;
			this.nudPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.nudPeriodo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.nudPeriodo.Location = new System.Drawing.Point(386, 11);
			this.nudPeriodo.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.nudPeriodo.Name = "nudPeriodo";
			this.nudPeriodo.Size = new System.Drawing.Size(61, 24);
			this.nudPeriodo.TabIndex = 3;
			this.nudPeriodo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudPeriodo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// lbOrden
			// 
			this.lbOrden._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lbOrden.AutoSize = true;
			this.lbOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lbOrden.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbOrden.Location = new System.Drawing.Point(244, 14);
			this.lbOrden.Name = "lbOrden";
			this.lbOrden.Size = new System.Drawing.Size(48, 17);
			this.lbOrden.TabIndex = 2;
			this.lbOrden.Text = "Orden:";
			// 
			// ewlabel1
			// 
			this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel1.Location = new System.Drawing.Point(20, 45);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(50, 17);
			this.ewlabel1.TabIndex = 6;
			this.ewlabel1.Text = "Cliente:";
			// 
			// ewpanelCaracteristicas
			// 
			this.ewpanelCaracteristicas.Controls.Add(this.chkRECC);
			this.ewpanelCaracteristicas.Controls.Add(this.txtFormaPago);
			this.ewpanelCaracteristicas.Controls.Add(this.txtCobrador);
			this.ewpanelCaracteristicas.Controls.Add(this.ewlblFormaPago);
			this.ewpanelCaracteristicas.Controls.Add(this.txtVendedor);
			this.ewpanelCaracteristicas.Controls.Add(this.ewlblVendedor);
			this.ewpanelCaracteristicas.Controls.Add(this.ewlblCobrador);
			this.ewpanelCaracteristicas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelCaracteristicas.Location = new System.Drawing.Point(0, 390);
			this.ewpanelCaracteristicas.Name = "ewpanelCaracteristicas";
			this.ewpanelCaracteristicas.Size = new System.Drawing.Size(667, 89);
			this.ewpanelCaracteristicas.TabIndex = 5;
			// 
			// chkRECC
			// 
			this.chkRECC._DescripcionError = "";
			this.chkRECC._DescripcionOpcional = null;
			this.chkRECC._EditMode = false;
			this.chkRECC._EsOpcionalConfigUser = false;
			this.chkRECC._GuardarEnSettings = false;
			this.chkRECC._OpcionConfiguracion = "";
			this.chkRECC._PermitirConfigUser = true;
			this.chkRECC._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.chkRECC._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.chkRECC._UsuarioPermiteConfigUser = false;
			this.chkRECC.AutoSize = true;
			this.chkRECC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.chkRECC.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkRECC.Location = new System.Drawing.Point(590, 7);
			this.chkRECC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chkRECC.Name = "chkRECC";
			this.chkRECC.Size = new System.Drawing.Size(58, 21);
			this.chkRECC.TabIndex = 6;
			this.chkRECC.Text = "RECC";
			this.chkRECC.UseVisualStyleBackColor = true;
			// 
			// txtFormaPago
			// 
			this.txtFormaPago._Alto_Despleg_Combo = 106;
			this.txtFormaPago._Ancho_Despleg_Combo = 197;
			this.txtFormaPago._AnchoCombo = 0;
			this.txtFormaPago._Autoload_Mante_FirstValue = false;
			this.txtFormaPago._Browser_Campo_Predet = "nombre";
			this.txtFormaPago._Browser_Campos = "codigo,nombre";
			this.txtFormaPago._Browser_Clave = "CODIGO";
			this.txtFormaPago._Browser_Database = "gestion";
			this.txtFormaPago._Browser_Tabla = "fpag";
			this.txtFormaPago._Browser_Titulo = "Listado de formas de pago";
			this.txtFormaPago._Browser_Titulos_Campos = "Código,Nombre";
			this.txtFormaPago._CaracterAncho = ' ';
			this.txtFormaPago._Clave = "codigo";
			this.txtFormaPago._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFormaPago._ColumnasMultiLine")));
			this.txtFormaPago._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtFormaPago._CrearManteSiCodigoNoExiste = true;
			this.txtFormaPago._Database = "gestion";
			this.txtFormaPago._DesactivarRespuestasAutomaticas = false;
			this.txtFormaPago._DescripcionError = "";
			this.txtFormaPago._DescripcionOpcional = null;
			this.txtFormaPago._Documento = null;
			this.txtFormaPago._EditMode = false;
			this.txtFormaPago._EsOpcionalConfigUser = false;
			this.txtFormaPago._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtFormaPago._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPago._ListaTodosCodigos")));
			this.txtFormaPago._Mante = "fpago";
			this.txtFormaPago._Mensaje_No_Existe = "El código de la forma de pago no existe";
			this.txtFormaPago._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtFormaPago._Mostrar_Mensaje = true;
			this.txtFormaPago._Nombre = "nombre";
			this.txtFormaPago._PermitirConfigUser = true;
			this.txtFormaPago._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtFormaPago._Relleno = '0';
			this.txtFormaPago._Tabla = "fpag";
			this.txtFormaPago._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtFormaPago._UsuarioPermiteConfigUser = false;
			this.txtFormaPago._Valor_Vacio = true;
			this.txtFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtFormaPago.Location = new System.Drawing.Point(122, 4);
			this.txtFormaPago.Margin = new System.Windows.Forms.Padding(2);
			this.txtFormaPago.Name = "txtFormaPago";
			this.txtFormaPago.Size = new System.Drawing.Size(421, 25);
			this.txtFormaPago.TabIndex = 2;
			// 
			// txtCobrador
			// 
			this.txtCobrador._Alto_Despleg_Combo = 106;
			this.txtCobrador._Ancho_Despleg_Combo = 197;
			this.txtCobrador._AnchoCombo = 0;
			this.txtCobrador._Autoload_Mante_FirstValue = false;
			this.txtCobrador._Browser_Campo_Predet = "NOMBRE";
			this.txtCobrador._Browser_Campos = "CODIGO,NOMBRE";
			this.txtCobrador._Browser_Clave = "CODIGO";
			this.txtCobrador._Browser_Database = "GESTION";
			this.txtCobrador._Browser_Tabla = "VENDEDOR";
			this.txtCobrador._Browser_Titulo = "Listado de vendedores";
			this.txtCobrador._Browser_Titulos_Campos = "Código,Nombre";
			this.txtCobrador._CaracterAncho = ' ';
			this.txtCobrador._Clave = "CODIGO";
			this.txtCobrador._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCobrador._ColumnasMultiLine")));
			this.txtCobrador._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCobrador._CrearManteSiCodigoNoExiste = true;
			this.txtCobrador._Database = "GESTION";
			this.txtCobrador._DesactivarRespuestasAutomaticas = false;
			this.txtCobrador._DescripcionError = "";
			this.txtCobrador._DescripcionOpcional = null;
			this.txtCobrador._Documento = null;
			this.txtCobrador._EditMode = false;
			this.txtCobrador._EsOpcionalConfigUser = false;
			this.txtCobrador._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCobrador._Imagen = "FOTO";
			this.txtCobrador._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCobrador._ListaTodosCodigos")));
			this.txtCobrador._Mante = "VENDEDOR";
			this.txtCobrador._Mensaje_No_Existe = "El código de vendedor no existe";
			this.txtCobrador._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtCobrador._Mostrar_Mensaje = true;
			this.txtCobrador._Nombre = "NOMBRE";
			this.txtCobrador._PermitirConfigUser = true;
			this.txtCobrador._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtCobrador._Relleno = '0';
			this.txtCobrador._Tabla = "VENDEDOR";
			this.txtCobrador._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCobrador._UsuarioPermiteConfigUser = false;
			this.txtCobrador._Valor_Vacio = true;
			this.txtCobrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCobrador.Location = new System.Drawing.Point(122, 61);
			this.txtCobrador.Margin = new System.Windows.Forms.Padding(2);
			this.txtCobrador.Name = "txtCobrador";
			this.txtCobrador.Size = new System.Drawing.Size(412, 25);
			this.txtCobrador.TabIndex = 5;
			// 
			// ewlblFormaPago
			// 
			this.ewlblFormaPago._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblFormaPago.AutoSize = true;
			this.ewlblFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblFormaPago.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblFormaPago.Location = new System.Drawing.Point(7, 7);
			this.ewlblFormaPago.Name = "ewlblFormaPago";
			this.ewlblFormaPago.Size = new System.Drawing.Size(102, 17);
			this.ewlblFormaPago.TabIndex = 1;
			this.ewlblFormaPago.Text = "Forma de pago:";
			// 
			// txtVendedor
			// 
			this.txtVendedor._Alto_Despleg_Combo = 106;
			this.txtVendedor._Ancho_Despleg_Combo = 197;
			this.txtVendedor._AnchoCombo = 0;
			this.txtVendedor._Autoload_Mante_FirstValue = false;
			this.txtVendedor._Browser_Campo_Predet = "NOMBRE";
			this.txtVendedor._Browser_Campos = "CODIGO,NOMBRE";
			this.txtVendedor._Browser_Clave = "CODIGO";
			this.txtVendedor._Browser_Database = "GESTION";
			this.txtVendedor._Browser_Tabla = "VENDEDOR";
			this.txtVendedor._Browser_Titulo = "Listado de vendedores";
			this.txtVendedor._Browser_Titulos_Campos = "Código,Nombre";
			this.txtVendedor._CaracterAncho = ' ';
			this.txtVendedor._Clave = "CODIGO";
			this.txtVendedor._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtVendedor._ColumnasMultiLine")));
			this.txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtVendedor._CrearManteSiCodigoNoExiste = true;
			this.txtVendedor._Database = "GESTION";
			this.txtVendedor._DesactivarRespuestasAutomaticas = false;
			this.txtVendedor._DescripcionError = "";
			this.txtVendedor._DescripcionOpcional = null;
			this.txtVendedor._Documento = null;
			this.txtVendedor._EditMode = false;
			this.txtVendedor._EsOpcionalConfigUser = false;
			this.txtVendedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtVendedor._Imagen = "FOTO";
			this.txtVendedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtVendedor._ListaTodosCodigos")));
			this.txtVendedor._Mante = "VENDEDOR";
			this.txtVendedor._Mensaje_No_Existe = "El código de vendedor no existe";
			this.txtVendedor._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtVendedor._Mostrar_Mensaje = true;
			this.txtVendedor._Nombre = "NOMBRE";
			this.txtVendedor._PermitirConfigUser = true;
			this.txtVendedor._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtVendedor._Relleno = '0';
			this.txtVendedor._Tabla = "VENDEDOR";
			this.txtVendedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtVendedor._UsuarioPermiteConfigUser = false;
			this.txtVendedor._Valor_Vacio = true;
			this.txtVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtVendedor.Location = new System.Drawing.Point(122, 32);
			this.txtVendedor.Margin = new System.Windows.Forms.Padding(2);
			this.txtVendedor.Name = "txtVendedor";
			this.txtVendedor.Size = new System.Drawing.Size(401, 25);
			this.txtVendedor.TabIndex = 4;
			// 
			// ewlblVendedor
			// 
			this.ewlblVendedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblVendedor.AutoSize = true;
			this.ewlblVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblVendedor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblVendedor.Location = new System.Drawing.Point(7, 36);
			this.ewlblVendedor.Name = "ewlblVendedor";
			this.ewlblVendedor.Size = new System.Drawing.Size(68, 17);
			this.ewlblVendedor.TabIndex = 3;
			this.ewlblVendedor.Text = "Vendedor:";
			// 
			// ewlblCobrador
			// 
			this.ewlblCobrador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblCobrador.AutoSize = true;
			this.ewlblCobrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblCobrador.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblCobrador.Location = new System.Drawing.Point(7, 66);
			this.ewlblCobrador.Name = "ewlblCobrador";
			this.ewlblCobrador.Size = new System.Drawing.Size(68, 17);
			this.ewlblCobrador.TabIndex = 5;
			this.ewlblCobrador.Text = "Cobrador:";
			// 
			// ewpanelFechas
			// 
			this.ewpanelFechas.Controls.Add(this.txtVencimiento);
			this.ewpanelFechas.Controls.Add(this.ewlabel26);
			this.ewpanelFechas.Controls.Add(this.ewlabel29);
			this.ewpanelFechas.Controls.Add(this.txtCobroGeneral);
			this.ewpanelFechas.Controls.Add(this.txtOperacion);
			this.ewpanelFechas.Controls.Add(this.txtEmision);
			this.ewpanelFechas.Controls.Add(this.ewlabel28);
			this.ewpanelFechas.Controls.Add(this.ewlabel27);
			this.ewpanelFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelFechas.Location = new System.Drawing.Point(0, 295);
			this.ewpanelFechas.Name = "ewpanelFechas";
			this.ewpanelFechas.Size = new System.Drawing.Size(667, 65);
			this.ewpanelFechas.TabIndex = 3;
			// 
			// txtVencimiento
			// 
			this.txtVencimiento._ErrorValidation = false;
			this.txtVencimiento._FechaFinIntervalo = new System.DateTime(0L);
			this.txtVencimiento._FechaIniIntervalo = new System.DateTime(0L);
			this.txtVencimiento._Intervalo_Ejercicio = false;
			this.txtVencimiento.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
			this.txtVencimiento.Checked = false;
			this.txtVencimiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.txtVencimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtVencimiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtVencimiento.Location = new System.Drawing.Point(122, 33);
			this.txtVencimiento.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtVencimiento.Name = "txtVencimiento";
			this.txtVencimiento.Size = new System.Drawing.Size(138, 24);
			this.txtVencimiento.TabIndex = 6;
			// 
			// ewlabel26
			// 
			this.ewlabel26._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel26.AutoSize = true;
			this.ewlabel26.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel26.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel26.Location = new System.Drawing.Point(314, 37);
			this.ewlabel26.Name = "ewlabel26";
			this.ewlabel26.Size = new System.Drawing.Size(48, 17);
			this.ewlabel26.TabIndex = 7;
			this.ewlabel26.Text = "Cobro:";
			// 
			// ewlabel29
			// 
			this.ewlabel29._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel29.AutoSize = true;
			this.ewlabel29.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel29.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel29.Location = new System.Drawing.Point(7, 37);
			this.ewlabel29.Name = "ewlabel29";
			this.ewlabel29.Size = new System.Drawing.Size(81, 17);
			this.ewlabel29.TabIndex = 5;
			this.ewlabel29.Text = "Vencimiento:";
			// 
			// txtCobroGeneral
			// 
			this.txtCobroGeneral._ErrorValidation = false;
			this.txtCobroGeneral._FechaFinIntervalo = new System.DateTime(0L);
			this.txtCobroGeneral._FechaIniIntervalo = new System.DateTime(0L);
			this.txtCobroGeneral._Intervalo_Ejercicio = false;
			this.txtCobroGeneral.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
			this.txtCobroGeneral.Checked = false;
			this.txtCobroGeneral.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.txtCobroGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCobroGeneral.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtCobroGeneral.Location = new System.Drawing.Point(403, 33);
			this.txtCobroGeneral.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtCobroGeneral.Name = "txtCobroGeneral";
			this.txtCobroGeneral.Size = new System.Drawing.Size(130, 24);
			this.txtCobroGeneral.TabIndex = 0;
			// 
			// txtOperacion
			// 
			this.txtOperacion._ErrorValidation = false;
			this.txtOperacion._FechaFinIntervalo = new System.DateTime(0L);
			this.txtOperacion._FechaIniIntervalo = new System.DateTime(0L);
			this.txtOperacion._Intervalo_Ejercicio = false;
			this.txtOperacion.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
			this.txtOperacion.Checked = false;
			this.txtOperacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.txtOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtOperacion.Location = new System.Drawing.Point(403, 4);
			this.txtOperacion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtOperacion.Name = "txtOperacion";
			this.txtOperacion.Size = new System.Drawing.Size(130, 24);
			this.txtOperacion.TabIndex = 4;
			// 
			// txtEmision
			// 
			this.txtEmision._ErrorValidation = false;
			this.txtEmision._FechaFinIntervalo = new System.DateTime(0L);
			this.txtEmision._FechaIniIntervalo = new System.DateTime(0L);
			this.txtEmision._Intervalo_Ejercicio = false;
			this.txtEmision.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
			this.txtEmision.Checked = false;
			this.txtEmision.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.txtEmision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtEmision.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtEmision.Location = new System.Drawing.Point(122, 4);
			this.txtEmision.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtEmision.Name = "txtEmision";
			this.txtEmision.Size = new System.Drawing.Size(138, 24);
			this.txtEmision.TabIndex = 2;
			// 
			// ewlabel28
			// 
			this.ewlabel28._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel28.AutoSize = true;
			this.ewlabel28.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel28.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel28.Location = new System.Drawing.Point(7, 7);
			this.ewlabel28.Name = "ewlabel28";
			this.ewlabel28.Size = new System.Drawing.Size(56, 17);
			this.ewlabel28.TabIndex = 1;
			this.ewlabel28.Text = "Emisión:";
			// 
			// ewlabel27
			// 
			this.ewlabel27._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel27.AutoSize = true;
			this.ewlabel27.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel27.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel27.Location = new System.Drawing.Point(314, 7);
			this.ewlabel27.Name = "ewlabel27";
			this.ewlabel27.Size = new System.Drawing.Size(72, 17);
			this.ewlabel27.TabIndex = 3;
			this.ewlabel27.Text = "Operación:";
			// 
			// ewpanelDatosBancarios
			// 
			this.ewpanelDatosBancarios.Controls.Add(this.txtCuentaBancaria);
			this.ewpanelDatosBancarios.Controls.Add(this.chkContado);
			this.ewpanelDatosBancarios.Controls.Add(this.ewlabel13);
			this.ewpanelDatosBancarios.Controls.Add(this.ewlabel17);
			this.ewpanelDatosBancarios.Controls.Add(this.cmbBancos);
			this.ewpanelDatosBancarios.Controls.Add(this.txtMandatos);
			this.ewpanelDatosBancarios.Controls.Add(this.ewlabel18);
			this.ewpanelDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelDatosBancarios.Location = new System.Drawing.Point(0, 150);
			this.ewpanelDatosBancarios.Name = "ewpanelDatosBancarios";
			this.ewpanelDatosBancarios.Size = new System.Drawing.Size(667, 116);
			this.ewpanelDatosBancarios.TabIndex = 1;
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
			this.txtCuentaBancaria.Location = new System.Drawing.Point(122, 57);
			this.txtCuentaBancaria.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.txtCuentaBancaria.Name = "txtCuentaBancaria";
			this.txtCuentaBancaria.Size = new System.Drawing.Size(442, 27);
			this.txtCuentaBancaria.TabIndex = 4;
			// 
			// chkContado
			// 
			this.chkContado._DescripcionError = "";
			this.chkContado._DescripcionOpcional = null;
			this.chkContado._EditMode = false;
			this.chkContado._EsOpcionalConfigUser = false;
			this.chkContado._GuardarEnSettings = false;
			this.chkContado._OpcionConfiguracion = "";
			this.chkContado._PermitirConfigUser = true;
			this.chkContado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.chkContado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.chkContado._UsuarioPermiteConfigUser = false;
			this.chkContado.AutoSize = true;
			this.chkContado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.chkContado.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkContado.Location = new System.Drawing.Point(124, 4);
			this.chkContado.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.chkContado.Name = "chkContado";
			this.chkContado.Size = new System.Drawing.Size(77, 21);
			this.chkContado.TabIndex = 0;
			this.chkContado.Text = "Contado";
			this.chkContado.UseVisualStyleBackColor = true;
			// 
			// ewlabel13
			// 
			this.ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewlabel13.AutoSize = true;
			this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel13.Location = new System.Drawing.Point(7, 90);
			this.ewlabel13.Name = "ewlabel13";
			this.ewlabel13.Size = new System.Drawing.Size(64, 17);
			this.ewlabel13.TabIndex = 5;
			this.ewlabel13.Text = "Mandato:";
			// 
			// ewlabel17
			// 
			this.ewlabel17._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel17.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewlabel17.AutoSize = true;
			this.ewlabel17.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel17.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel17.Location = new System.Drawing.Point(7, 59);
			this.ewlabel17.Name = "ewlabel17";
			this.ewlabel17.Size = new System.Drawing.Size(51, 17);
			this.ewlabel17.TabIndex = 3;
			this.ewlabel17.Text = "Cuenta:";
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
			this.cmbBancos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.cmbBancos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.cmbBancos._UsuarioPermiteConfigUser = false;
			this.cmbBancos.BackColor = System.Drawing.SystemColors.Window;
			this.cmbBancos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBancos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbBancos.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmbBancos.FormattingEnabled = true;
			this.cmbBancos.Location = new System.Drawing.Point(122, 28);
			this.cmbBancos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cmbBancos.Name = "cmbBancos";
			this.cmbBancos.Size = new System.Drawing.Size(442, 24);
			this.cmbBancos.TabIndex = 2;
			// 
			// txtMandatos
			// 
			this.txtMandatos._Alto_Despleg_Combo = 106;
			this.txtMandatos._Ancho_Despleg_Combo = 197;
			this.txtMandatos._AnchoCombo = 0;
			this.txtMandatos._Autoload_Mante_FirstValue = false;
			this.txtMandatos._Banc_Cli = -1;
			this.txtMandatos._Browser_Campo_Predet = "mandato";
			this.txtMandatos._Browser_Campos = "mandato,fecha_fin,cliente,nombre";
			this.txtMandatos._Browser_Clave = "MANDATO";
			this.txtMandatos._Browser_Database = "comunes";
			this.txtMandatos._Browser_Tabla = "mandatos";
			this.txtMandatos._Browser_Titulo = "Listado de mandatos ";
			this.txtMandatos._Browser_Titulos_Campos = "Mandato,Fecha Fin,Cliente,Nombre";
			this.txtMandatos._CaracterAncho = ' ';
			this.txtMandatos._Clave = "mandato ";
			this.txtMandatos._Cliente = "";
			this.txtMandatos._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtMandatos._ColumnasMultiLine")));
			this.txtMandatos._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtMandatos._CrearManteSiCodigoNoExiste = true;
			this.txtMandatos._Database = "comunes";
			this.txtMandatos._DesactivarRespuestasAutomaticas = false;
			this.txtMandatos._DescripcionError = "";
			this.txtMandatos._DescripcionOpcional = null;
			this.txtMandatos._EditMode = false;
			this.txtMandatos._EsOpcionalConfigUser = false;
			this.txtMandatos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtMandatos._Len = 35;
			this.txtMandatos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMandatos._ListaTodosCodigos")));
			this.txtMandatos._Mante = "mandatos";
			this.txtMandatos._Mensaje_No_Existe = "El mandato no existe";
			this.txtMandatos._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtMandatos._Mostrar_Mensaje = true;
			this.txtMandatos._Nombre = "cliente";
			this.txtMandatos._PermitirConfigUser = true;
			this.txtMandatos._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtMandatos._Tabla = "mandatos";
			this.txtMandatos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtMandatos._TodosLosMandatosSiClienteVacio = false;
			this.txtMandatos._TodosLosMandatosSiClienteVacio_ClienteDesde = "";
			this.txtMandatos._TodosLosMandatosSiClienteVacio_ClienteHasta = "";
			this.txtMandatos._UsuarioPermiteConfigUser = false;
			this.txtMandatos._Validar = false;
			this.txtMandatos._Vigencia = 0;
			this.txtMandatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtMandatos.Location = new System.Drawing.Point(122, 88);
			this.txtMandatos.Margin = new System.Windows.Forms.Padding(2);
			this.txtMandatos.Name = "txtMandatos";
			this.txtMandatos.Size = new System.Drawing.Size(481, 25);
			this.txtMandatos.TabIndex = 5;
			// 
			// ewlabel18
			// 
			this.ewlabel18._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel18.AutoSize = true;
			this.ewlabel18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel18.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel18.Location = new System.Drawing.Point(7, 30);
			this.ewlabel18.Name = "ewlabel18";
			this.ewlabel18.Size = new System.Drawing.Size(55, 17);
			this.ewlabel18.TabIndex = 1;
			this.ewlabel18.Text = "Entidad:";
			// 
			// ewPanelTituloCaracteristicas
			// 
			this.ewPanelTituloCaracteristicas._Panel.AllowDrop = true;
			this.ewPanelTituloCaracteristicas._Panel.AutoSize = true;
			this.ewPanelTituloCaracteristicas._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewPanelTituloCaracteristicas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloCaracteristicas._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloCaracteristicas._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloCaracteristicas._Panel.Name = "_Panel";
			this.ewPanelTituloCaracteristicas._Panel.Size = new System.Drawing.Size(0, 0);
			this.ewPanelTituloCaracteristicas._Panel.TabIndex = 1;
			this.ewPanelTituloCaracteristicas._Titulo = "Características";
			this.ewPanelTituloCaracteristicas.AllowDrop = true;
			this.ewPanelTituloCaracteristicas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewPanelTituloCaracteristicas.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloCaracteristicas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloCaracteristicas.Location = new System.Drawing.Point(0, 360);
			this.ewPanelTituloCaracteristicas.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.ewPanelTituloCaracteristicas.Name = "ewPanelTituloCaracteristicas";
			this.ewPanelTituloCaracteristicas.Size = new System.Drawing.Size(669, 30);
			this.ewPanelTituloCaracteristicas.TabIndex = 4;
			this.ewPanelTituloCaracteristicas.TabStop = false;
			// 
			// ewPanelTituloFechas
			// 
			this.ewPanelTituloFechas._Panel.AllowDrop = true;
			this.ewPanelTituloFechas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloFechas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloFechas._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloFechas._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloFechas._Panel.Name = "_Panel";
			this.ewPanelTituloFechas._Panel.Size = new System.Drawing.Size(669, 30);
			this.ewPanelTituloFechas._Panel.TabIndex = 1;
			this.ewPanelTituloFechas._Titulo = "Fechas";
			this.ewPanelTituloFechas.AllowDrop = true;
			this.ewPanelTituloFechas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewPanelTituloFechas.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloFechas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloFechas.Location = new System.Drawing.Point(0, 265);
			this.ewPanelTituloFechas.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.ewPanelTituloFechas.Name = "ewPanelTituloFechas";
			this.ewPanelTituloFechas.Size = new System.Drawing.Size(669, 30);
			this.ewPanelTituloFechas.TabIndex = 2;
			this.ewPanelTituloFechas.TabStop = false;
			// 
			// ewPanelTituloBanco
			// 
			this.ewPanelTituloBanco._Panel.AllowDrop = true;
			this.ewPanelTituloBanco._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloBanco._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloBanco._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloBanco._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloBanco._Panel.Name = "_Panel";
			this.ewPanelTituloBanco._Panel.Size = new System.Drawing.Size(669, 30);
			this.ewPanelTituloBanco._Panel.TabIndex = 1;
			this.ewPanelTituloBanco._Titulo = "Datos Bancarios";
			this.ewPanelTituloBanco.AllowDrop = true;
			this.ewPanelTituloBanco.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloBanco.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloBanco.Location = new System.Drawing.Point(0, 120);
			this.ewPanelTituloBanco.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.ewPanelTituloBanco.Name = "ewPanelTituloBanco";
			this.ewPanelTituloBanco.Size = new System.Drawing.Size(669, 30);
			this.ewPanelTituloBanco.TabIndex = 37;
			this.ewPanelTituloBanco.TabStop = false;
			// 
			// _TableLayout
			// 
			this._TableLayout.ColumnCount = 1;
			this._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._TableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this._TableLayout.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this._TableLayout.Location = new System.Drawing.Point(0, 0);
			this._TableLayout.Margin = new System.Windows.Forms.Padding(0);
			this._TableLayout.Name = "_TableLayout";
			this._TableLayout.RowCount = 1;
			this._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._TableLayout.Size = new System.Drawing.Size(620, 140);
			this._TableLayout.TabIndex = 2;
			// 
			// ewlabel7
			// 
			this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel7.Location = new System.Drawing.Point(0, 0);
			this.ewlabel7.Name = "ewlabel7";
			this.ewlabel7.Size = new System.Drawing.Size(100, 23);
			this.ewlabel7.TabIndex = 0;
			// 
			// ewlabel8
			// 
			this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel8.Location = new System.Drawing.Point(0, 0);
			this.ewlabel8.Name = "ewlabel8";
			this.ewlabel8.Size = new System.Drawing.Size(100, 23);
			this.ewlabel8.TabIndex = 0;
			// 
			// ewlabel4
			// 
			this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel4.AutoSize = true;
			this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel4.Location = new System.Drawing.Point(16, 156);
			this.ewlabel4.Name = "ewlabel4";
			this.ewlabel4.Size = new System.Drawing.Size(83, 16);
			this.ewlabel4.TabIndex = 19;
			this.ewlabel4.Text = "Vencimiento:";
			// 
			// ewlabel3
			// 
			this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel3.AutoSize = true;
			this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel3.Location = new System.Drawing.Point(16, 122);
			this.ewlabel3.Name = "ewlabel3";
			this.ewlabel3.Size = new System.Drawing.Size(59, 16);
			this.ewlabel3.TabIndex = 17;
			this.ewlabel3.Text = "Emisión:";
			// 
			// ewlabel5
			// 
			this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel5.AutoSize = true;
			this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel5.Location = new System.Drawing.Point(284, 122);
			this.ewlabel5.Name = "ewlabel5";
			this.ewlabel5.Size = new System.Drawing.Size(71, 16);
			this.ewlabel5.TabIndex = 21;
			this.ewlabel5.Text = "Operación:";
			// 
			// ewlabel12
			// 
			this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel12.AutoSize = true;
			this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel12.Location = new System.Drawing.Point(284, 156);
			this.ewlabel12.Name = "ewlabel12";
			this.ewlabel12.Size = new System.Drawing.Size(46, 16);
			this.ewlabel12.TabIndex = 23;
			this.ewlabel12.Text = "Cobro:";
			// 
			// ewlabel10
			// 
			this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel10.AutoSize = true;
			this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel10.Location = new System.Drawing.Point(7, 40);
			this.ewlabel10.Name = "ewlabel10";
			this.ewlabel10.Size = new System.Drawing.Size(46, 17);
			this.ewlabel10.TabIndex = 32;
			this.ewlabel10.Text = "Banco:";
			// 
			// ewlabel31
			// 
			this.ewlabel31._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel31.AutoSize = true;
			this.ewlabel31.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel31.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel31.Location = new System.Drawing.Point(7, 5);
			this.ewlabel31.Name = "ewlabel31";
			this.ewlabel31.Size = new System.Drawing.Size(46, 17);
			this.ewlabel31.TabIndex = 34;
			this.ewlabel31.Text = "Banco:";
			// 
			// txtCuenta1
			// 
			this.txtCuenta1._Alto_Despleg_Combo = 106;
			this.txtCuenta1._Ancho_Despleg_Combo = 197;
			this.txtCuenta1._AnchoCombo = 0;
			this.txtCuenta1._Autoload_Mante_FirstValue = false;
			this.txtCuenta1._Browser_Campo_Predet = "NOMBRE";
			this.txtCuenta1._Browser_Campos = "CODIGO, NOMBRE ";
			this.txtCuenta1._Browser_Clave = "CODIGO";
			this.txtCuenta1._Browser_Database = "GESTION";
			this.txtCuenta1._Browser_Tabla = "CUENTAS";
			this.txtCuenta1._Browser_Titulo = "Listado de cuentas";
			this.txtCuenta1._Browser_Titulos_Campos = "Código, Nombre ";
			this.txtCuenta1._CaracterAncho = ' ';
			this.txtCuenta1._Clave = "CODIGO";
			this.txtCuenta1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuenta1._ColumnasMultiLine")));
			this.txtCuenta1._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCuenta1._CrearManteSiCodigoNoExiste = true;
			this.txtCuenta1._Database = "GESTION";
			this.txtCuenta1._DesactivarRespuestasAutomaticas = false;
			this.txtCuenta1._DescripcionError = "";
			this.txtCuenta1._DescripcionOpcional = null;
			this.txtCuenta1._EditMode = false;
			this.txtCuenta1._EsOpcionalConfigUser = false;
			this.txtCuenta1._Expandir = true;
			this.txtCuenta1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCuenta1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta1._ListaTodosCodigos")));
			this.txtCuenta1._Mante = "CUENTAS";
			this.txtCuenta1._Mensaje_No_Existe = "El código de cuenta no existe";
			this.txtCuenta1._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtCuenta1._Mostrar_Mensaje = true;
			this.txtCuenta1._MostrarCif = false;
			this.txtCuenta1._Nombre = "NOMBRE";
			this.txtCuenta1._PermitirConfigUser = true;
			this.txtCuenta1._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtCuenta1._Relleno = '0';
			this.txtCuenta1._Tabla = "CUENTAS";
			this.txtCuenta1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCuenta1._UsuarioPermiteConfigUser = false;
			this.txtCuenta1._Valor_Vacio = true;
			this.txtCuenta1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCuenta1.Location = new System.Drawing.Point(103, 2);
			this.txtCuenta1.Margin = new System.Windows.Forms.Padding(2);
			this.txtCuenta1.Name = "txtCuenta1";
			this.txtCuenta1.Size = new System.Drawing.Size(497, 25);
			this.txtCuenta1.TabIndex = 35;
			// 
			// ewlabel24
			// 
			this.ewlabel24._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel24.AutoSize = true;
			this.ewlabel24.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel24.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel24.Location = new System.Drawing.Point(7, 41);
			this.ewlabel24.Name = "ewlabel24";
			this.ewlabel24.Size = new System.Drawing.Size(69, 17);
			this.ewlabel24.TabIndex = 31;
			this.ewlabel24.Text = "Vendedor:";
			// 
			// ewlabel6
			// 
			this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel6.AutoSize = true;
			this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel6.Location = new System.Drawing.Point(7, 76);
			this.ewlabel6.Name = "ewlabel6";
			this.ewlabel6.Size = new System.Drawing.Size(68, 17);
			this.ewlabel6.TabIndex = 32;
			this.ewlabel6.Text = "Cobrador:";
			// 
			// ewSelloAgrupacion
			// 
			this.ewSelloAgrupacion._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
			this.ewSelloAgrupacion._Font = new System.Drawing.Font("Arial", 20F);
			this.ewSelloAgrupacion._Imagen = null;
			this.ewSelloAgrupacion._MarcoSelloTextoAncho = 0;
			this.ewSelloAgrupacion._MarcoSelloTextoMostrar = false;
			this.ewSelloAgrupacion._Modo_Diseño = false;
			this.ewSelloAgrupacion._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
			this.ewSelloAgrupacion.BackColor = System.Drawing.Color.Transparent;
			this.ewSelloAgrupacion.GlassColor = System.Drawing.Color.Transparent;
			this.ewSelloAgrupacion.Location = new System.Drawing.Point(241, 311);
			this.ewSelloAgrupacion.Name = "ewSelloAgrupacion";
			this.ewSelloAgrupacion.Opacity = 100;
			this.ewSelloAgrupacion.Size = new System.Drawing.Size(154, 149);
			this.ewSelloAgrupacion.TabIndex = 10;
			this.ewSelloAgrupacion.TabStop = false;
			this.ewSelloAgrupacion.TranspKey = System.Drawing.Color.White;
			this.ewSelloAgrupacion.Visible = false;
			// 
			// tpHistorico
			// 
			this.tpHistorico.BackColor = System.Drawing.SystemColors.Control;
			this.tpHistorico.Controls.Add(this.ewpanelNavegacion);
			this.tpHistorico.Location = new System.Drawing.Point(4, 28);
			this.tpHistorico.Name = "tpHistorico";
			this.tpHistorico.Size = new System.Drawing.Size(672, 495);
			this.tpHistorico.TabIndex = 4;
			this.tpHistorico.Text = "Histórico";
			// 
			// ewpanelNavegacion
			// 
			this.ewpanelNavegacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelNavegacion.Controls.Add(this.ewgridHistorico);
			this.ewpanelNavegacion.Controls.Add(this.cmdVerPrevision);
			this.ewpanelNavegacion.Controls.Add(this.cmdVerAsiento);
			this.ewpanelNavegacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelNavegacion.Location = new System.Drawing.Point(0, 0);
			this.ewpanelNavegacion.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanelNavegacion.Name = "ewpanelNavegacion";
			this.ewpanelNavegacion.Size = new System.Drawing.Size(667, 468);
			this.ewpanelNavegacion.TabIndex = 5;
			// 
			// ewgridHistorico
			// 
			this.ewgridHistorico._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridHistorico._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgridHistorico._DescripcionOpcional = null;
			this.ewgridHistorico._EditMode = false;
			this.ewgridHistorico._EsOpcionalConfigUser = false;
			this.ewgridHistorico._PermitirConfigUser = false;
			this.ewgridHistorico._UsuarioPermiteConfigUser = false;
			this.ewgridHistorico.AllowUserToAddRows = false;
			this.ewgridHistorico.AllowUserToDeleteRows = false;
			this.ewgridHistorico.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridHistorico.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgridHistorico.DefaultCellStyle = dataGridViewCellStyle1;
			this.ewgridHistorico.EnableHeadersVisualStyles = false;
			this.ewgridHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewgridHistorico.Location = new System.Drawing.Point(20, 53);
			this.ewgridHistorico.Name = "ewgridHistorico";
			this.ewgridHistorico.RowHeadersVisible = false;
			this.ewgridHistorico.Size = new System.Drawing.Size(633, 412);
			this.ewgridHistorico.TabIndex = 6;
			// 
			// cmdVerPrevision
			// 
			this.cmdVerPrevision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.cmdVerPrevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.cmdVerPrevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.cmdVerPrevision._Tooltip = "";
			this.cmdVerPrevision.Font = new System.Drawing.Font("Arial", 9.5F);
			this.cmdVerPrevision.Location = new System.Drawing.Point(178, 14);
			this.cmdVerPrevision.Name = "cmdVerPrevision";
			this.cmdVerPrevision.Size = new System.Drawing.Size(150, 30);
			this.cmdVerPrevision.TabIndex = 6;
			this.cmdVerPrevision.Text = "Ver previsión";
			this.cmdVerPrevision.UseVisualStyleBackColor = true;
			// 
			// cmdVerAsiento
			// 
			this.cmdVerAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.cmdVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.cmdVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.cmdVerAsiento._Tooltip = "";
			this.cmdVerAsiento.Font = new System.Drawing.Font("Arial", 9.5F);
			this.cmdVerAsiento.Location = new System.Drawing.Point(19, 13);
			this.cmdVerAsiento.Name = "cmdVerAsiento";
			this.cmdVerAsiento.Size = new System.Drawing.Size(150, 30);
			this.cmdVerAsiento.TabIndex = 5;
			this.cmdVerAsiento.Text = "Ver asiento";
			this.cmdVerAsiento.UseVisualStyleBackColor = true;
			// 
			// btVerAsiento
			// 
			this.btVerAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btVerAsiento._Tooltip = "Actualiza los cambios de tarifas del artículo actual";
			this.btVerAsiento.AutoSize = true;
			this.btVerAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btVerAsiento.Location = new System.Drawing.Point(8, 2);
			this.btVerAsiento.Name = "btVerAsiento";
			this.btVerAsiento.Size = new System.Drawing.Size(150, 27);
			this.btVerAsiento.TabIndex = 18;
			this.btVerAsiento.Text = "Ver asiento";
			this.btVerAsiento.UseVisualStyleBackColor = true;
			// 
			// btVerPrevision
			// 
			this.btVerPrevision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btVerPrevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btVerPrevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btVerPrevision._Tooltip = "Actualiza los cambios de tarifas del artículo actual";
			this.btVerPrevision.AutoSize = true;
			this.btVerPrevision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btVerPrevision.Location = new System.Drawing.Point(164, 2);
			this.btVerPrevision.Name = "btVerPrevision";
			this.btVerPrevision.Size = new System.Drawing.Size(150, 27);
			this.btVerPrevision.TabIndex = 19;
			this.btVerPrevision.Text = "Ver previsión";
			this.btVerPrevision.UseVisualStyleBackColor = true;
			// 
			// ewpanelBotonNavegacion
			// 
			this.ewpanelBotonNavegacion.AutoSize = true;
			this.ewpanelBotonNavegacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelBotonNavegacion.Controls.Add(this.btVerPrevision);
			this.ewpanelBotonNavegacion.Controls.Add(this.btVerAsiento);
			this.ewpanelBotonNavegacion.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewpanelBotonNavegacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelBotonNavegacion.Location = new System.Drawing.Point(0, 480);
			this.ewpanelBotonNavegacion.Name = "ewpanelBotonNavegacion";
			this.ewpanelBotonNavegacion.Size = new System.Drawing.Size(629, 32);
			this.ewpanelBotonNavegacion.TabIndex = 5;
			// 
			// btAsiento
			// 
			this.btAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btAsiento._Tooltip = "";
			this.btAsiento.AutoSize = true;
			this.btAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btAsiento.Location = new System.Drawing.Point(216, 1);
			this.btAsiento.Name = "btAsiento";
			this.btAsiento.Size = new System.Drawing.Size(150, 27);
			this.btAsiento.TabIndex = 5;
			this.btAsiento.Text = "Ver asiento";
			this.btAsiento.UseVisualStyleBackColor = true;
			// 
			// ewgridStocksResumen
			// 
			this.ewgridStocksResumen._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridStocksResumen._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgridStocksResumen._DescripcionOpcional = null;
			this.ewgridStocksResumen._EditMode = false;
			this.ewgridStocksResumen._EsOpcionalConfigUser = false;
			this.ewgridStocksResumen._PermitirConfigUser = false;
			this.ewgridStocksResumen._UsuarioPermiteConfigUser = false;
			this.ewgridStocksResumen.AllowUserToAddRows = false;
			this.ewgridStocksResumen.AllowUserToDeleteRows = false;
			this.ewgridStocksResumen.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridStocksResumen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgridStocksResumen.DefaultCellStyle = dataGridViewCellStyle2;
			this.ewgridStocksResumen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewgridStocksResumen.EnableHeadersVisualStyles = false;
			this.ewgridStocksResumen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewgridStocksResumen.Location = new System.Drawing.Point(0, 0);
			this.ewgridStocksResumen.Name = "ewgridStocksResumen";
			this.ewgridStocksResumen.RowHeadersVisible = false;
			this.ewgridStocksResumen.Size = new System.Drawing.Size(629, 480);
			this.ewgridStocksResumen.TabIndex = 6;
			// 
			// ewgridHis
			// 
			this.ewgridHis._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridHis._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgridHis._DescripcionOpcional = null;
			this.ewgridHis._EditMode = false;
			this.ewgridHis._EsOpcionalConfigUser = false;
			this.ewgridHis._PermitirConfigUser = false;
			this.ewgridHis._UsuarioPermiteConfigUser = false;
			this.ewgridHis.AllowUserToAddRows = false;
			this.ewgridHis.AllowUserToDeleteRows = false;
			this.ewgridHis.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridHis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgridHis.DefaultCellStyle = dataGridViewCellStyle3;
			this.ewgridHis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewgridHis.EnableHeadersVisualStyles = false;
			this.ewgridHis.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewgridHis.Location = new System.Drawing.Point(0, 0);
			this.ewgridHis.Name = "ewgridHis";
			this.ewgridHis.RowHeadersVisible = false;
			this.ewgridHis.Size = new System.Drawing.Size(629, 480);
			this.ewgridHis.TabIndex = 6;
			// 
			// oSimbolo
			// 
			this.oSimbolo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.oSimbolo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.oSimbolo.Location = new System.Drawing.Point(362, 105);
			this.oSimbolo.Name = "oSimbolo";
			this.oSimbolo.Size = new System.Drawing.Size(28, 21);
			this.oSimbolo.TabIndex = 27;
			this.oSimbolo.Text = "€";
			this.oSimbolo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtImporteDiv
			// 
			this.txtImporteDiv._DescripcionError = "";
			this.txtImporteDiv._DescripcionOpcional = null;
			this.txtImporteDiv._Divisa = "";
			this.txtImporteDiv._EditMode = false;
			this.txtImporteDiv._ErrorValidation = false;
			this.txtImporteDiv._EsOpcionalConfigUser = false;
			this.txtImporteDiv._PermitirConfigUser = true;
			this.txtImporteDiv._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.txtImporteDiv._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImporteDiv._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtImporteDiv._ReadOnly = false;
			this.txtImporteDiv._SelectOnEntry = false;
			this.txtImporteDiv._Tooltip = "";
			this.txtImporteDiv._UsuarioPermiteConfigUser = false;
			this.txtImporteDiv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImporteDiv.Location = new System.Drawing.Point(237, 103);
			this.txtImporteDiv.Name = "txtImporteDiv";
			this.txtImporteDiv.Size = new System.Drawing.Size(120, 24);
			this.txtImporteDiv.TabIndex = 25;
			this.txtImporteDiv.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// oDivisaCambio
			// 
			this.oDivisaCambio._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
			this.oDivisaCambio._BackColorCambioCompPositiva = System.Drawing.Color.White;
			this.oDivisaCambio._Browser_Condicion = "";
			this.oDivisaCambio._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
			this.oDivisaCambio._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
			this.oDivisaCambio._DescripcionError = null;
			this.oDivisaCambio._DescripcionOpcional = "";
			this.oDivisaCambio._Divisa = "";
			this.oDivisaCambio._Documento = null;
			this.oDivisaCambio._EditMode = false;
			this.oDivisaCambio._EsOpcionalConfigUser = false;
			this.oDivisaCambio._Fecha = new System.DateTime(2023, 10, 6, 0, 0, 0, 0);
			this.oDivisaCambio._Mensaje_Info_Cambio = "";
			this.oDivisaCambio._PermitirConfigUser = false;
			this.oDivisaCambio._ReadOnly = false;
			this.oDivisaCambio._ReadOnlybtCotiza = false;
			this.oDivisaCambio._ReadOnlyoCmbDivisa = false;
			this.oDivisaCambio._ReadOnlyoNudCotiza = true;
			this.oDivisaCambio._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
			this.oDivisaCambio._TooltipCambio = "";
			this.oDivisaCambio._UsuarioPermiteConfigUser = false;
			this.oDivisaCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.oDivisaCambio.Location = new System.Drawing.Point(109, 70);
			this.oDivisaCambio.Name = "oDivisaCambio";
			this.oDivisaCambio.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.oDivisaCambio.Size = new System.Drawing.Size(285, 31);
			this.oDivisaCambio.TabIndex = 24;
			// 
			// ewlabel19
			// 
			this.ewlabel19._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel19.AutoSize = true;
			this.ewlabel19.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel19.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel19.Location = new System.Drawing.Point(20, 77);
			this.ewlabel19.Name = "ewlabel19";
			this.ewlabel19.Size = new System.Drawing.Size(45, 17);
			this.ewlabel19.TabIndex = 26;
			this.ewlabel19.Text = "Divisa:";
			// 
			// ewPanelTituloConcepto
			// 
			this.ewPanelTituloConcepto._Panel.AllowDrop = true;
			this.ewPanelTituloConcepto._Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewPanelTituloConcepto._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloConcepto._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloConcepto._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloConcepto._Panel.Name = "_Panel";
			this.ewPanelTituloConcepto._Panel.Size = new System.Drawing.Size(595, 461);
			this.ewPanelTituloConcepto._Panel.TabIndex = 1;
			this.ewPanelTituloConcepto._Titulo = "Concepto";
			this.ewPanelTituloConcepto.AllowDrop = true;
			this.ewPanelTituloConcepto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewPanelTituloConcepto.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloConcepto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloConcepto.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloConcepto.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloConcepto.Name = "ewPanelTituloConcepto";
			this.ewPanelTituloConcepto.Size = new System.Drawing.Size(595, 30);
			this.ewPanelTituloConcepto.TabIndex = 3;
			this.ewPanelTituloConcepto.TabStop = false;
			// 
			// tpAgrupacion
			// 
			this.tpAgrupacion.BackColor = System.Drawing.SystemColors.Control;
			this.tpAgrupacion.Controls.Add(this.ewgridAgrupacion);
			this.tpAgrupacion.Controls.Add(this.ewpanel5);
			this.tpAgrupacion.Location = new System.Drawing.Point(4, 28);
			this.tpAgrupacion.Name = "tpAgrupacion";
			this.tpAgrupacion.Padding = new System.Windows.Forms.Padding(3);
			this.tpAgrupacion.Size = new System.Drawing.Size(672, 495);
			this.tpAgrupacion.TabIndex = 5;
			this.tpAgrupacion.Text = "Agrupación";
			// 
			// ewgridAgrupacion
			// 
			this.ewgridAgrupacion._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridAgrupacion._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgridAgrupacion._DescripcionOpcional = null;
			this.ewgridAgrupacion._EditMode = false;
			this.ewgridAgrupacion._EsOpcionalConfigUser = false;
			this.ewgridAgrupacion._PermitirConfigUser = false;
			this.ewgridAgrupacion._UsuarioPermiteConfigUser = false;
			this.ewgridAgrupacion.AllowUserToAddRows = false;
			this.ewgridAgrupacion.AllowUserToDeleteRows = false;
			this.ewgridAgrupacion.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridAgrupacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgridAgrupacion.DefaultCellStyle = dataGridViewCellStyle4;
			this.ewgridAgrupacion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewgridAgrupacion.EnableHeadersVisualStyles = false;
			this.ewgridAgrupacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewgridAgrupacion.Location = new System.Drawing.Point(3, 35);
			this.ewgridAgrupacion.Name = "ewgridAgrupacion";
			this.ewgridAgrupacion.RowHeadersVisible = false;
			this.ewgridAgrupacion.Size = new System.Drawing.Size(666, 457);
			this.ewgridAgrupacion.TabIndex = 8;
			// 
			// ewpanel5
			// 
			this.ewpanel5.AutoSize = true;
			this.ewpanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanel5.Controls.Add(this.cmdVerPrevisionAgrupacion);
			this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanel5.Location = new System.Drawing.Point(3, 3);
			this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanel5.Name = "ewpanel5";
			this.ewpanel5.Size = new System.Drawing.Size(666, 32);
			this.ewpanel5.TabIndex = 7;
			// 
			// cmdVerPrevisionAgrupacion
			// 
			this.cmdVerPrevisionAgrupacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.cmdVerPrevisionAgrupacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.cmdVerPrevisionAgrupacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.cmdVerPrevisionAgrupacion._Tooltip = "Ver previsión";
			this.cmdVerPrevisionAgrupacion.Font = new System.Drawing.Font("Arial", 9.5F);
			this.cmdVerPrevisionAgrupacion.Image = ((System.Drawing.Image)(resources.GetObject("cmdVerPrevisionAgrupacion.Image")));
			this.cmdVerPrevisionAgrupacion.Location = new System.Drawing.Point(0, 2);
			this.cmdVerPrevisionAgrupacion.Name = "cmdVerPrevisionAgrupacion";
			this.cmdVerPrevisionAgrupacion.Size = new System.Drawing.Size(24, 27);
			this.cmdVerPrevisionAgrupacion.TabIndex = 6;
			this.cmdVerPrevisionAgrupacion.UseVisualStyleBackColor = true;
			// 
			// ewPanelConcepto
			// 
			this.ewPanelConcepto._Panel.AllowDrop = true;
			this.ewPanelConcepto._Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewPanelConcepto._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelConcepto._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelConcepto._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelConcepto._Panel.Name = "_Panel";
			this.ewPanelConcepto._Panel.Size = new System.Drawing.Size(667, 461);
			this.ewPanelConcepto._Panel.TabIndex = 1;
			this.ewPanelConcepto._Titulo = "Concepto";
			this.ewPanelConcepto.AllowDrop = true;
			this.ewPanelConcepto.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelConcepto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelConcepto.Location = new System.Drawing.Point(0, 0);
			this.ewPanelConcepto.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelConcepto.Name = "ewPanelConcepto";
			this.ewPanelConcepto.Size = new System.Drawing.Size(667, 25);
			this.ewPanelConcepto.TabIndex = 3;
			this.ewPanelConcepto.TabStop = false;
			// 
			// previsionCobroImpagos
			// 
			this.previsionCobroImpagos._Enabled = true;
			this.previsionCobroImpagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.previsionCobroImpagos.Location = new System.Drawing.Point(0, 1);
			this.previsionCobroImpagos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.previsionCobroImpagos.Name = "previsionCobroImpagos";
			this.previsionCobroImpagos.Size = new System.Drawing.Size(666, 468);
			this.previsionCobroImpagos.TabIndex = 0;
			// 
			// _IncrementoAltoPanelClaves
			// 
			this._IncrementoAltoPanelClaves = 60;
			// 
			// frmPrevisionCobroMante
			// 
			this._Pantalla = "PREV_COB";
			this._TituloCabecera = "Previsiones de cobro";
			this._TituloMenu = "Previsión";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(680, 797);
			this.Controls.Add(this.ewSelloAgrupacion);
			this.Controls.Add(this.ewSelloCobrada);
			this.Name = "frmPrevisionCobroMante";
			this.Text = "frmPrevisionMante";
			this.Load += new System.EventHandler(this.frmPrevisionCobroMante_Load);
			this.Controls.SetChildIndex(this.ewSelloCobrada, 0);
			this.Controls.SetChildIndex(this.ewSelloAgrupacion, 0);
			this.Controls.SetChildIndex(this._oToolStripContainer, 0);
			this.ewtcCodigoNombre.ResumeLayout(false);
			this.tabPageCodigoNombre.ResumeLayout(false);
			this.tabPageCodigoNombre.PerformLayout();
			this.tabPageAdicional.ResumeLayout(false);
			this.tabPageAdicional.PerformLayout();
			this.ewtcPaginas.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this._oToolStripContainer.ResumeLayout(false);
			this._oToolStripContainer.PerformLayout();
			this.ewPanelTituloLineaDetalles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.tpCobro.ResumeLayout(false);
			this.ewFlowLayoutPanel1.ResumeLayout(false);
			this.ewFlowLayoutPanel1.PerformLayout();
			this.ewPanelTituloDatosCobro.ResumeLayout(false);
			this.ewpanelDatosCobro.ResumeLayout(false);
			this.ewpanelDatosCobro.PerformLayout();
			this.ewFlowLayoutPanel2.ResumeLayout(false);
			this.ewFlowLayoutPanel2.PerformLayout();
			this.ewPanelBancoPrevisto.ResumeLayout(false);
			this.ewPanelBancoPrevisto.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtCambioDivisaCobro)).EndInit();
			this.ewpanel2.ResumeLayout(false);
			this.ewpanel2.PerformLayout();
			this.ewpanel3.ResumeLayout(false);
			this.ewpanel3.PerformLayout();
			this.ewPanelTituloRemesa.ResumeLayout(false);
			this.ewpanelRemesa.ResumeLayout(false);
			this.ewpanelRemesa.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRemesaImporte)).EndInit();
			this.ewPanelTituloPagare.ResumeLayout(false);
			this.ewpanelPagare.ResumeLayout(false);
			this.ewpanelPagare.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPagareImporte)).EndInit();
			this.ewPanelTituloAgrupacion.ResumeLayout(false);
			this.ewpanelAgrupacion.ResumeLayout(false);
			this.ewpanelAgrupacion.PerformLayout();
			this.tpObserva.ResumeLayout(false);
			this.ewtablelayoutpanel1.ResumeLayout(false);
			this.ewPanelTituloObservacion.ResumeLayout(false);
			this.ewpanel1.ResumeLayout(false);
			this.ewPanelTituloDatosOrigen.ResumeLayout(false);
			this.ewpanelDatosOrigen.ResumeLayout(false);
			this.ewpanelDatosOrigen.PerformLayout();
			this.tpImpagos.ResumeLayout(false);
			this.ewpanelImpagos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudOrden)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImporte)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPeriodo)).EndInit();
			this.ewpanelCaracteristicas.ResumeLayout(false);
			this.ewpanelCaracteristicas.PerformLayout();
			this.ewpanelFechas.ResumeLayout(false);
			this.ewpanelFechas.PerformLayout();
			this.ewpanelDatosBancarios.ResumeLayout(false);
			this.ewpanelDatosBancarios.PerformLayout();
			this.ewPanelTituloCaracteristicas.ResumeLayout(false);
			this.ewPanelTituloCaracteristicas.PerformLayout();
			this.ewPanelTituloFechas.ResumeLayout(false);
			this.ewPanelTituloBanco.ResumeLayout(false);
			this.tpHistorico.ResumeLayout(false);
			this.ewpanelNavegacion.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewgridHistorico)).EndInit();
			this.ewpanelBotonNavegacion.ResumeLayout(false);
			this.ewpanelBotonNavegacion.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridStocksResumen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewgridHis)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImporteDiv)).EndInit();
			this.ewPanelTituloConcepto.ResumeLayout(false);
			this.tpAgrupacion.ResumeLayout(false);
			this.tpAgrupacion.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridAgrupacion)).EndInit();
			this.ewpanel5.ResumeLayout(false);
			this.ewPanelConcepto.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
