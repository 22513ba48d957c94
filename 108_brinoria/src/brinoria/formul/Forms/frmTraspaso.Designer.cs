// Written from its callers (the pieces of frmTraspaso): the designer part of the transfer
// dialog, which creates the controls the pieces declare and use, laid out as they expect: the
// main table over the options tab (the Opciones button moves height between them), the source
// document header, the lines grid with its legend, and the status bar with its progress.
namespace brinoria.formul.Forms
{
    public partial class frmTraspaso
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloCab = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloLin = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oFlowDatosCabecera = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelCliPro = new brinoria.objetos.ewpanel();
            this.lblCuentaCab = new brinoria.objetos.ewlabel();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.txtProveed = new brinoria.txtbox.UserControls.txtProveed();
            this._oPanelDocOrigen = new brinoria.objetos.ewpanel();
            this.lblNumeroCab = new brinoria.objetos.ewlabel();
            this.ewtxtNumCab = new brinoria.objetos.ewtextbox();
            this.lblLetraCab = new brinoria.objetos.ewlabel();
            this.lblFechaCab = new brinoria.objetos.ewlabel();
            this.ewtxtFechaCab = new brinoria.objetos.ewtextbox();
            this._oPanelCotiza = new brinoria.objetos.ewpanel();
            this._oDivisaDoc = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.lblTraspaso = new brinoria.objetos.ewlabel();
            this.ewradioAlbaran = new brinoria.objetos.ewradiobutton();
            this.ewradioTicket = new brinoria.objetos.ewradiobutton();
            this.ewradioPedido = new brinoria.objetos.ewradiobutton();
            this.ewradioDeposito = new brinoria.objetos.ewradiobutton();
            this.ewradioDevolucionDeposito = new brinoria.objetos.ewradiobutton();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.lblAlbaran = new brinoria.objetos.ewlabel();
            this.txtSerieDestino = new brinoria.txtbox.UserControls.txtSerie();
            this.ewtxtNumAlb = new brinoria.objetos.ewtextbox();
            this.txtSerie1 = new brinoria.txtbox.UserControls.txtSerie();
            this.ewPanelFecha = new brinoria.objetos.ewpanel();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.ewdate1 = new brinoria.objetos.ewdate();
            this.ewPanelAlmacen = new brinoria.objetos.ewpanel();
            this.lblAlmacen = new brinoria.objetos.ewlabel();
            this.txtAlmacen1 = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewPanelObra = new brinoria.objetos.ewpanel();
            this.lblObra = new brinoria.objetos.ewlabel();
            this.txtObra1 = new brinoria.txtbox.UserControls.txtObraVentas();
            this.ewPanelFP = new brinoria.objetos.ewpanel();
            this.lblFormaPago = new brinoria.objetos.ewlabel();
            this.txtFormaPago1 = new brinoria.txtbox.UserControls.txtFormaPagoVentas();
            this.lblVendedor = new brinoria.objetos.ewlabel();
            this.txtVendedor1 = new brinoria.txtbox.UserControls.txtVendedor();
            this.lblOperario = new brinoria.objetos.ewlabel();
            this.txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
            this.lblImporte = new brinoria.objetos.ewlabel();
            this.ewTxtImporte1 = new brinoria.txtbox.ewTxtImporte();
            this.ewPanelPortes = new brinoria.objetos.ewpanel();
            this.chTraspasarPortes = new brinoria.objetos.ewcheckbox();
            this.ewTxtPortes1 = new brinoria.objetos.ewTxtPortes();
            this.chOpCajaActiva = new brinoria.objetos.ewcheckbox();
            this.btConsultarAsignacion = new brinoria.objetos.ewbutton();
            this.ewFlowCodigoBarras = new brinoria.objetos.ewFlowLayoutPanel();
            this.lblbarras = new brinoria.objetos.ewlabel();
            this.ewTxtCodigoBarrass = new brinoria.objetos.ewtextbox();
            this.txtAlmacenStock = new brinoria.txtbox.UserControls.txtAlmacen();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblleyenda = new brinoria.objetos.ewlabel();
            this.lblleyendaUnidades = new brinoria.objetos.ewlabel();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new brinoria.objetos.ewTabPage();
            this.tabPage2 = new brinoria.objetos.ewTabPage();
            this._oFlowOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.chkOpPresentar = new brinoria.objetos.ewcheckbox();
            this.chkOpcRefCli = new brinoria.objetos.ewcheckbox();
            this.chkOpcInsertar = new brinoria.objetos.ewcheckbox();
            this.chkOpcActCoste = new brinoria.objetos.ewcheckbox();
            this.chkOpcConvertirEnVenta = new brinoria.objetos.ewcheckbox();
            this.chkComentarios = new brinoria.objetos.ewcheckbox();
            this.chkUnidades = new brinoria.objetos.ewcheckbox();
            this.chkUdsAlmacen = new brinoria.objetos.ewcheckbox();
            this.chTraspasarCambio = new brinoria.objetos.ewcheckbox();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rectangleShape1 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.rectangleShape2 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this._oStatusBar = new brinoria.objetos.ewstatusstrip();
            this._oStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._oProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._oOperationLabel = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // _oTablePpal
            // 
            this._oTablePpal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.RowCount = 2;
            this._oTablePpal.Location = new System.Drawing.Point(12, 12);
            this._oTablePpal.Size = new System.Drawing.Size(876, 496);
            this._oTablePpal.Name = "_oTablePpal";
            this.Controls.Add(this._oTablePpal);
            // 
            // ewPanelTituloCab
            // 
            this.ewPanelTituloCab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCab._Titulo = "Documento de origen";
            this.ewPanelTituloCab.Size = new System.Drawing.Size(870, 190);
            this.ewPanelTituloCab.Name = "ewPanelTituloCab";
            // 
            // ewPanelTituloLin
            // 
            this.ewPanelTituloLin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLin._Titulo = "Líneas";
            this.ewPanelTituloLin.Name = "ewPanelTituloLin";
            // 
            // _oFlowDatosCabecera
            // 
            this._oFlowDatosCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowDatosCabecera.AutoScroll = true;
            this._oFlowDatosCabecera.Name = "_oFlowDatosCabecera";
            this.ewPanelTituloCab._Panel.Controls.Add(this._oFlowDatosCabecera);
            // 
            // _oPanelCliPro
            // 
            this._oPanelCliPro.Size = new System.Drawing.Size(330, 30);
            this._oPanelCliPro.Name = "_oPanelCliPro";
            this._oFlowDatosCabecera.Controls.Add(this._oPanelCliPro);
            // 
            // lblCuentaCab
            // 
            this.lblCuentaCab.AutoSize = true;
            this.lblCuentaCab.Location = new System.Drawing.Point(0, 7);
            this.lblCuentaCab.Text = "Cliente:";
            this.lblCuentaCab.Name = "lblCuentaCab";
            this._oPanelCliPro.Controls.Add(this.lblCuentaCab);
            // 
            // txtCliente
            // 
            this.txtCliente.Location = new System.Drawing.Point(90, 3);
            this.txtCliente.Size = new System.Drawing.Size(235, 24);
            this.txtCliente.Name = "txtCliente";
            this._oPanelCliPro.Controls.Add(this.txtCliente);
            // 
            // txtProveed
            // 
            this.txtProveed.Location = new System.Drawing.Point(90, 3);
            this.txtProveed.Size = new System.Drawing.Size(235, 24);
            this.txtProveed.Visible = false;
            this.txtProveed.Name = "txtProveed";
            this._oPanelCliPro.Controls.Add(this.txtProveed);
            // 
            // _oPanelDocOrigen
            // 
            this._oPanelDocOrigen.Size = new System.Drawing.Size(420, 30);
            this._oPanelDocOrigen.Name = "_oPanelDocOrigen";
            this._oFlowDatosCabecera.Controls.Add(this._oPanelDocOrigen);
            // 
            // lblNumeroCab
            // 
            this.lblNumeroCab.AutoSize = true;
            this.lblNumeroCab.Location = new System.Drawing.Point(0, 7);
            this.lblNumeroCab.Text = "Número:";
            this.lblNumeroCab.Name = "lblNumeroCab";
            this._oPanelDocOrigen.Controls.Add(this.lblNumeroCab);
            // 
            // ewtxtNumCab
            // 
            this.ewtxtNumCab.Location = new System.Drawing.Point(90, 3);
            this.ewtxtNumCab.ReadOnly = true;
            this.ewtxtNumCab.Size = new System.Drawing.Size(120, 24);
            this.ewtxtNumCab.Name = "ewtxtNumCab";
            this._oPanelDocOrigen.Controls.Add(this.ewtxtNumCab);
            // 
            // lblLetraCab
            // 
            this.lblLetraCab.AutoSize = true;
            this.lblLetraCab.Location = new System.Drawing.Point(212, 7);
            this.lblLetraCab.Text = "";
            this.lblLetraCab.Name = "lblLetraCab";
            this._oPanelDocOrigen.Controls.Add(this.lblLetraCab);
            // 
            // lblFechaCab
            // 
            this.lblFechaCab.AutoSize = true;
            this.lblFechaCab.Location = new System.Drawing.Point(250, 7);
            this.lblFechaCab.Text = "Fecha:";
            this.lblFechaCab.Name = "lblFechaCab";
            this._oPanelDocOrigen.Controls.Add(this.lblFechaCab);
            // 
            // ewtxtFechaCab
            // 
            this.ewtxtFechaCab.Location = new System.Drawing.Point(300, 3);
            this.ewtxtFechaCab.ReadOnly = true;
            this.ewtxtFechaCab.Size = new System.Drawing.Size(110, 24);
            this.ewtxtFechaCab.Name = "ewtxtFechaCab";
            this._oPanelDocOrigen.Controls.Add(this.ewtxtFechaCab);
            // 
            // _oPanelCotiza
            // 
            this._oPanelCotiza.Size = new System.Drawing.Size(300, 30);
            this._oPanelCotiza.Name = "_oPanelCotiza";
            this._oFlowDatosCabecera.Controls.Add(this._oPanelCotiza);
            // 
            // _oDivisaDoc
            // 
            this._oDivisaDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oDivisaDoc.Name = "_oDivisaDoc";
            this._oPanelCotiza.Controls.Add(this._oDivisaDoc);
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.WrapContents = false;
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this._oFlowDatosCabecera.Controls.Add(this.ewFlowLayoutPanel1);
            // 
            // lblTraspaso
            // 
            this.lblTraspaso.AutoSize = true;
            this.lblTraspaso.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblTraspaso.Text = "Traspasar a:";
            this.lblTraspaso.Name = "lblTraspaso";
            this.ewFlowLayoutPanel1.Controls.Add(this.lblTraspaso);
            // 
            // ewradioAlbaran
            // 
            this.ewradioAlbaran.AutoSize = true;
            this.ewradioAlbaran.Text = "Albarán";
            this.ewradioAlbaran.Name = "ewradioAlbaran";
            this.ewFlowLayoutPanel1.Controls.Add(this.ewradioAlbaran);
            // 
            // ewradioTicket
            // 
            this.ewradioTicket.AutoSize = true;
            this.ewradioTicket.Text = "Ticket";
            this.ewradioTicket.Name = "ewradioTicket";
            this.ewFlowLayoutPanel1.Controls.Add(this.ewradioTicket);
            // 
            // ewradioPedido
            // 
            this.ewradioPedido.AutoSize = true;
            this.ewradioPedido.Text = "Pedido";
            this.ewradioPedido.Name = "ewradioPedido";
            this.ewFlowLayoutPanel1.Controls.Add(this.ewradioPedido);
            // 
            // ewradioDeposito
            // 
            this.ewradioDeposito.AutoSize = true;
            this.ewradioDeposito.Text = "Depósito";
            this.ewradioDeposito.Name = "ewradioDeposito";
            this.ewFlowLayoutPanel1.Controls.Add(this.ewradioDeposito);
            // 
            // ewradioDevolucionDeposito
            // 
            this.ewradioDevolucionDeposito.AutoSize = true;
            this.ewradioDevolucionDeposito.Text = "Devolución de depósito";
            this.ewradioDevolucionDeposito.Name = "ewradioDevolucionDeposito";
            this.ewFlowLayoutPanel1.Controls.Add(this.ewradioDevolucionDeposito);
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.AutoSize = true;
            this.ewFlowLayoutPanel2.WrapContents = false;
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this._oFlowDatosCabecera.Controls.Add(this.ewFlowLayoutPanel2);
            // 
            // lblAlbaran
            // 
            this.lblAlbaran.AutoSize = true;
            this.lblAlbaran.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblAlbaran.Text = "Nº Albarán:";
            this.lblAlbaran.Name = "lblAlbaran";
            this.ewFlowLayoutPanel2.Controls.Add(this.lblAlbaran);
            // 
            // txtSerieDestino
            // 
            this.txtSerieDestino.Size = new System.Drawing.Size(60, 24);
            this.txtSerieDestino.Name = "txtSerieDestino";
            this.ewFlowLayoutPanel2.Controls.Add(this.txtSerieDestino);
            // 
            // ewtxtNumAlb
            // 
            this.ewtxtNumAlb.Size = new System.Drawing.Size(110, 24);
            this.ewtxtNumAlb.Name = "ewtxtNumAlb";
            this.ewFlowLayoutPanel2.Controls.Add(this.ewtxtNumAlb);
            // 
            // txtSerie1
            // 
            this.txtSerie1.Size = new System.Drawing.Size(60, 24);
            this.txtSerie1.Visible = false;
            this.txtSerie1.Name = "txtSerie1";
            this.ewFlowLayoutPanel2.Controls.Add(this.txtSerie1);
            // 
            // ewPanelFecha
            // 
            this.ewPanelFecha.Size = new System.Drawing.Size(200, 30);
            this.ewPanelFecha.Name = "ewPanelFecha";
            this._oFlowDatosCabecera.Controls.Add(this.ewPanelFecha);
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(0, 7);
            this.lblFecha.Text = "Fecha:";
            this.lblFecha.Name = "lblFecha";
            this.ewPanelFecha.Controls.Add(this.lblFecha);
            // 
            // ewdate1
            // 
            this.ewdate1.Location = new System.Drawing.Point(60, 3);
            this.ewdate1.Size = new System.Drawing.Size(130, 24);
            this.ewdate1.Name = "ewdate1";
            this.ewPanelFecha.Controls.Add(this.ewdate1);
            // 
            // ewPanelAlmacen
            // 
            this.ewPanelAlmacen.Size = new System.Drawing.Size(300, 30);
            this.ewPanelAlmacen.Name = "ewPanelAlmacen";
            this._oFlowDatosCabecera.Controls.Add(this.ewPanelAlmacen);
            // 
            // lblAlmacen
            // 
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Location = new System.Drawing.Point(0, 7);
            this.lblAlmacen.Text = "Almacén:";
            this.lblAlmacen.Name = "lblAlmacen";
            this.ewPanelAlmacen.Controls.Add(this.lblAlmacen);
            // 
            // txtAlmacen1
            // 
            this.txtAlmacen1.Location = new System.Drawing.Point(90, 3);
            this.txtAlmacen1.Size = new System.Drawing.Size(205, 24);
            this.txtAlmacen1.Name = "txtAlmacen1";
            this.ewPanelAlmacen.Controls.Add(this.txtAlmacen1);
            // 
            // ewPanelObra
            // 
            this.ewPanelObra.Size = new System.Drawing.Size(300, 30);
            this.ewPanelObra.Name = "ewPanelObra";
            this._oFlowDatosCabecera.Controls.Add(this.ewPanelObra);
            // 
            // lblObra
            // 
            this.lblObra.AutoSize = true;
            this.lblObra.Location = new System.Drawing.Point(0, 7);
            this.lblObra.Text = "Obra:";
            this.lblObra.Name = "lblObra";
            this.ewPanelObra.Controls.Add(this.lblObra);
            // 
            // txtObra1
            // 
            this.txtObra1.Location = new System.Drawing.Point(90, 3);
            this.txtObra1.Size = new System.Drawing.Size(205, 24);
            this.txtObra1.Name = "txtObra1";
            this.ewPanelObra.Controls.Add(this.txtObra1);
            // 
            // ewPanelFP
            // 
            this.ewPanelFP.Size = new System.Drawing.Size(300, 30);
            this.ewPanelFP.Name = "ewPanelFP";
            this._oFlowDatosCabecera.Controls.Add(this.ewPanelFP);
            // 
            // lblFormaPago
            // 
            this.lblFormaPago.AutoSize = true;
            this.lblFormaPago.Location = new System.Drawing.Point(0, 7);
            this.lblFormaPago.Text = "Forma de pago:";
            this.lblFormaPago.Name = "lblFormaPago";
            this.ewPanelFP.Controls.Add(this.lblFormaPago);
            // 
            // txtFormaPago1
            // 
            this.txtFormaPago1.Location = new System.Drawing.Point(90, 3);
            this.txtFormaPago1.Size = new System.Drawing.Size(205, 24);
            this.txtFormaPago1.Name = "txtFormaPago1";
            this.ewPanelFP.Controls.Add(this.txtFormaPago1);
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Location = new System.Drawing.Point(0, 7);
            this.lblVendedor.Text = "Vendedor:";
            this.lblVendedor.Name = "lblVendedor";
            this._oFlowDatosCabecera.Controls.Add(this.lblVendedor);
            // 
            // txtVendedor1
            // 
            this.txtVendedor1.Location = new System.Drawing.Point(90, 3);
            this.txtVendedor1.Size = new System.Drawing.Size(205, 24);
            this.txtVendedor1.Name = "txtVendedor1";
            this._oFlowDatosCabecera.Controls.Add(this.txtVendedor1);
            // 
            // lblOperario
            // 
            this.lblOperario.AutoSize = true;
            this.lblOperario.Location = new System.Drawing.Point(0, 7);
            this.lblOperario.Text = "Operario:";
            this.lblOperario.Name = "lblOperario";
            this._oFlowDatosCabecera.Controls.Add(this.lblOperario);
            // 
            // txtOperario1
            // 
            this.txtOperario1.Location = new System.Drawing.Point(90, 3);
            this.txtOperario1.Size = new System.Drawing.Size(205, 24);
            this.txtOperario1.Name = "txtOperario1";
            this._oFlowDatosCabecera.Controls.Add(this.txtOperario1);
            // 
            // lblImporte
            // 
            this.lblImporte.AutoSize = true;
            this.lblImporte.Location = new System.Drawing.Point(0, 7);
            this.lblImporte.Text = "Importe:";
            this.lblImporte.Name = "lblImporte";
            this._oFlowDatosCabecera.Controls.Add(this.lblImporte);
            // 
            // ewTxtImporte1
            // 
            this.ewTxtImporte1.Location = new System.Drawing.Point(90, 3);
            this.ewTxtImporte1.Size = new System.Drawing.Size(120, 24);
            this.ewTxtImporte1.Name = "ewTxtImporte1";
            this._oFlowDatosCabecera.Controls.Add(this.ewTxtImporte1);
            // 
            // ewPanelPortes
            // 
            this.ewPanelPortes.Size = new System.Drawing.Size(300, 30);
            this.ewPanelPortes.Name = "ewPanelPortes";
            this._oFlowDatosCabecera.Controls.Add(this.ewPanelPortes);
            // 
            // chTraspasarPortes
            // 
            this.chTraspasarPortes.AutoSize = true;
            this.chTraspasarPortes.Location = new System.Drawing.Point(0, 5);
            this.chTraspasarPortes.Text = "Traspasar portes";
            this.chTraspasarPortes.Name = "chTraspasarPortes";
            this.ewPanelPortes.Controls.Add(this.chTraspasarPortes);
            // 
            // ewTxtPortes1
            // 
            this.ewTxtPortes1.Location = new System.Drawing.Point(130, 3);
            this.ewTxtPortes1.Size = new System.Drawing.Size(165, 24);
            this.ewTxtPortes1.Name = "ewTxtPortes1";
            this.ewPanelPortes.Controls.Add(this.ewTxtPortes1);
            // 
            // chOpCajaActiva
            // 
            this.chOpCajaActiva.AutoSize = true;
            this.chOpCajaActiva.Text = "Caja activa";
            this.chOpCajaActiva.Name = "chOpCajaActiva";
            this._oFlowDatosCabecera.Controls.Add(this.chOpCajaActiva);
            // 
            // btConsultarAsignacion
            // 
            this.btConsultarAsignacion.AutoSize = true;
            this.btConsultarAsignacion.Text = "Consultar asignación";
            this.btConsultarAsignacion.Visible = false;
            this.btConsultarAsignacion.Name = "btConsultarAsignacion";
            this._oFlowDatosCabecera.Controls.Add(this.btConsultarAsignacion);
            // 
            // ewFlowCodigoBarras
            // 
            this.ewFlowCodigoBarras.AutoSize = true;
            this.ewFlowCodigoBarras.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowCodigoBarras.Name = "ewFlowCodigoBarras";
            this.ewPanelTituloLin._Panel.Controls.Add(this.ewFlowCodigoBarras);
            // 
            // lblbarras
            // 
            this.lblbarras.AutoSize = true;
            this.lblbarras.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblbarras.Text = "Código de barras:";
            this.lblbarras.Name = "lblbarras";
            this.ewFlowCodigoBarras.Controls.Add(this.lblbarras);
            // 
            // ewTxtCodigoBarrass
            // 
            this.ewTxtCodigoBarrass.Size = new System.Drawing.Size(200, 24);
            this.ewTxtCodigoBarrass.Name = "ewTxtCodigoBarrass";
            this.ewFlowCodigoBarras.Controls.Add(this.ewTxtCodigoBarrass);
            // 
            // txtAlmacenStock
            // 
            this.txtAlmacenStock.Size = new System.Drawing.Size(205, 24);
            this.txtAlmacenStock.Visible = false;
            this.txtAlmacenStock.Name = "txtAlmacenStock";
            this.ewFlowCodigoBarras.Controls.Add(this.txtAlmacenStock);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Size = new System.Drawing.Size(870, 24);
            this.panel1.Name = "panel1";
            this.ewPanelTituloLin._Panel.Controls.Add(this.panel1);
            // 
            // lblleyenda
            // 
            this.lblleyenda.AutoSize = true;
            this.lblleyenda.Location = new System.Drawing.Point(24, 5);
            this.lblleyenda.Text = "Líneas ya traspasadas";
            this.lblleyenda.Name = "lblleyenda";
            this.panel1.Controls.Add(this.lblleyenda);
            // 
            // lblleyendaUnidades
            // 
            this.lblleyendaUnidades.AutoSize = true;
            this.lblleyendaUnidades.Location = new System.Drawing.Point(224, 5);
            this.lblleyendaUnidades.Text = "Unidades por encima de las pendientes";
            this.lblleyendaUnidades.Visible = false;
            this.lblleyendaUnidades.Name = "lblleyendaUnidades";
            this.panel1.Controls.Add(this.lblleyendaUnidades);
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridDetalle.AllowUserToAddRows = false;
            this.ewgridDetalle.AllowUserToDeleteRows = false;
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewPanelTituloLin._Panel.Controls.Add(this.ewgridDetalle);
            // 
            // btOpciones
            // 
            this.btOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btOpciones.Location = new System.Drawing.Point(12, 520);
            this.btOpciones.Size = new System.Drawing.Size(120, 44);
            this.btOpciones.Text = "&Opciones";
            this.btOpciones.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btOpciones.Image = brinoria.images.Properties.Resources.expand_16;
            this.btOpciones.Name = "btOpciones";
            this.Controls.Add(this.btOpciones);
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrol1.Location = new System.Drawing.Point(12, 330);
            this.ewtabcontrol1.Size = new System.Drawing.Size(876, 178);
            this.ewtabcontrol1.Visible = false;
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.Controls.Add(this.ewtabcontrol1);
            // 
            // tabPage1
            // 
            this.tabPage1.Text = "Opciones";
            this.tabPage1.Name = "tabPage1";
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            // 
            // tabPage2
            // 
            this.tabPage2.Text = "Divisa";
            this.tabPage2.Name = "tabPage2";
            this.ewtabcontrol1.Controls.Add(this.tabPage2);
            // 
            // _oFlowOpciones
            // 
            this._oFlowOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowOpciones.Name = "_oFlowOpciones";
            this.tabPage1.Controls.Add(this._oFlowOpciones);
            // 
            // chkOpPresentar
            // 
            this.chkOpPresentar.AutoSize = true;
            this.chkOpPresentar.Text = "Presentar documento";
            this.chkOpPresentar.Name = "chkOpPresentar";
            this._oFlowOpciones.Controls.Add(this.chkOpPresentar);
            // 
            // chkOpcRefCli
            // 
            this.chkOpcRefCli.AutoSize = true;
            this.chkOpcRefCli.Text = "Insertar referencia";
            this.chkOpcRefCli.Name = "chkOpcRefCli";
            this._oFlowOpciones.Controls.Add(this.chkOpcRefCli);
            // 
            // chkOpcInsertar
            // 
            this.chkOpcInsertar.AutoSize = true;
            this.chkOpcInsertar.Text = "Insertar comentario";
            this.chkOpcInsertar.Name = "chkOpcInsertar";
            this._oFlowOpciones.Controls.Add(this.chkOpcInsertar);
            // 
            // chkOpcActCoste
            // 
            this.chkOpcActCoste.AutoSize = true;
            this.chkOpcActCoste.Text = "Actualizar coste";
            this.chkOpcActCoste.Name = "chkOpcActCoste";
            this._oFlowOpciones.Controls.Add(this.chkOpcActCoste);
            // 
            // chkOpcConvertirEnVenta
            // 
            this.chkOpcConvertirEnVenta.AutoSize = true;
            this.chkOpcConvertirEnVenta.Text = "Convertir en venta";
            this.chkOpcConvertirEnVenta.Name = "chkOpcConvertirEnVenta";
            this._oFlowOpciones.Controls.Add(this.chkOpcConvertirEnVenta);
            // 
            // chkComentarios
            // 
            this.chkComentarios.AutoSize = true;
            this.chkComentarios.Text = "Traspasar comentarios";
            this.chkComentarios.Name = "chkComentarios";
            this._oFlowOpciones.Controls.Add(this.chkComentarios);
            // 
            // chkUnidades
            // 
            this.chkUnidades.AutoSize = true;
            this.chkUnidades.Text = "Traspasar todas las unidades";
            this.chkUnidades.Name = "chkUnidades";
            this._oFlowOpciones.Controls.Add(this.chkUnidades);
            // 
            // chkUdsAlmacen
            // 
            this.chkUdsAlmacen.AutoSize = true;
            this.chkUdsAlmacen.Text = "Unidades del almacén";
            this.chkUdsAlmacen.Name = "chkUdsAlmacen";
            this._oFlowOpciones.Controls.Add(this.chkUdsAlmacen);
            // 
            // chTraspasarCambio
            // 
            this.chTraspasarCambio.AutoSize = true;
            this.chTraspasarCambio.Location = new System.Drawing.Point(12, 12);
            this.chTraspasarCambio.Text = "Traspasar el cambio de la divisa";
            this.chTraspasarCambio.Name = "chTraspasarCambio";
            this.tabPage2.Controls.Add(this.chTraspasarCambio);
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 196F));
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this.ewPanelTituloCab, 0, 0);
            this._oTablePpal.Controls.Add(this.ewPanelTituloLin, 0, 1);
            // 
            // shapeContainer1: the colour keys of the legend
            // 
            this.rectangleShape1.FillColor = System.Drawing.Color.LightGray;
            this.rectangleShape1.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.rectangleShape1.Location = new System.Drawing.Point(4, 6);
            this.rectangleShape1.Name = "rectangleShape1";
            this.rectangleShape1.Size = new System.Drawing.Size(14, 12);
            this.rectangleShape2.FillColor = System.Drawing.Color.LightSalmon;
            this.rectangleShape2.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
            this.rectangleShape2.Location = new System.Drawing.Point(204, 6);
            this.rectangleShape2.Name = "rectangleShape2";
            this.rectangleShape2.Size = new System.Drawing.Size(14, 12);
            this.rectangleShape2.Visible = false;
            this.shapeContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { this.rectangleShape1, this.rectangleShape2 });
            this.panel1.Controls.Add(this.shapeContainer1);
            // 
            // _oStatusBar
            // 
            this._oStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this._oStatusLabel, this._oProgressBar, this._oOperationLabel });
            this._oStatusBar.Name = "_oStatusBar";
            this._oStatusLabel.Name = "_oStatusLabel";
            this._oStatusLabel.Spring = true;
            this._oStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._oProgressBar.Name = "_oProgressBar";
            this._oProgressBar.Size = new System.Drawing.Size(200, 16);
            this._oProgressBar.Visible = false;
            this._oOperationLabel.Name = "_oOperationLabel";
            // 
            // btDocAceptar1, btDocCancelar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(642, 520);
            this.btDocCancelar1.Location = new System.Drawing.Point(768, 520);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            this.btSalir1.Location = new System.Drawing.Point(789, 520);
            // 
            // frmTraspaso
            // 
            this.ClientSize = new System.Drawing.Size(900, 594);
            this.Controls.Add(this._oStatusBar);
            this.MinimumSize = new System.Drawing.Size(760, 480);
            this.Name = "frmTraspaso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Traspaso de documentos";
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
