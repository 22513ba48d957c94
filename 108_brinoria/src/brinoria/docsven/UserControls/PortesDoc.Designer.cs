namespace brinoria.docsven.UserControls
{
    partial class PortesDoc
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortesDoc));
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelCabecera = new brinoria.objetos.ewpanel();
            this.ewChkIvaInc = new brinoria.objetos.ewcheckbox();
            this.ewChkInc_Fra = new brinoria.objetos.ewcheckbox();
            this.ewLblIvaAsignado = new brinoria.objetos.ewlabel();
            this.ewTxtCondEntrega = new brinoria.objetos.ewtextbox();
            this.ewLblCondiEntrega = new brinoria.objetos.ewlabel();
            this.ewChkManual = new brinoria.objetos.ewcheckbox();
            this.ewLabelAgencia = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDatosDocumento = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblAlbaran = new brinoria.objetos.ewlabel();
            this.ewLblFactura = new brinoria.objetos.ewlabel();
            this.ewtxtLetra = new brinoria.objetos.ewtextbox();
            this.ewTxtFactura = new brinoria.objetos.ewtextbox();
            this.ewTxtAlbaran = new brinoria.objetos.ewtextbox();
            this.ewLblCliente = new brinoria.objetos.ewlabel();
            this.ewTxtNombreCliente = new brinoria.objetos.ewtextbox();
            this.ewpanelProntoPago = new brinoria.objetos.ewpanel();
            this.ewRdbAntesPronto = new brinoria.objetos.ewradiobutton();
            this.ewRdbDespuesPronto = new brinoria.objetos.ewradiobutton();
            this.ewpanelTipoPortes = new brinoria.objetos.ewpanel();
            this.ewRdbPortesPagados = new brinoria.objetos.ewradiobutton();
            this.ewRdbPortesDebidos = new brinoria.objetos.ewradiobutton();
            this.ewlblPronto = new brinoria.objetos.ewlabel();
            this.ewLblTipoPortes = new brinoria.objetos.ewlabel();
            this.txtAgencia = new brinoria.txtbox.UserControls.txtAgencia();
            this.txtIva = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewPanelDetalle = new brinoria.objetos.ewpanel();
            this.ewPanelGrid = new brinoria.objetos.ewpanel();
            this.ewpanelImportes = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelImportes = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelImporteDivisa = new brinoria.objetos.ewpanel();
            this.ewTxtDivisa = new brinoria.objetos.ewnumericupdown();
            this.ewpanelImporte = new brinoria.objetos.ewpanel();
            this.ewTxtImporte = new brinoria.objetos.ewnumericupdown();
            this.ewgridAlbaranes = new brinoria.objetos.ewgrid();
            this.ewLblImporteDiv = new brinoria.objetos.ewlabel();
            this.ewLblImporte = new brinoria.objetos.ewlabel();
            this.ewPanelTituloAlbaranesFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.abortableBackgroundWorker1 = new brinoria.objetos.AbortableBackgroundWorker();
            this.ewPanelIntrastat = new brinoria.objetos.ewpanel();
            this.ewbtnGastos = new brinoria.botones.UserControls.btInfo();
            this.ewbtnTriangular = new brinoria.botones.UserControls.btInfo();
            this.ewchTriangular = new brinoria.objetos.ewcheckbox();
            this.ewLblGastosNF = new brinoria.objetos.ewlabel();
            this.ewTxtGastosNF = new brinoria.objetos.ewnumericupdown();
            this.ewLblKmFrontera = new brinoria.objetos.ewlabel();
            this.ewLblKmDestino = new brinoria.objetos.ewlabel();
            this.ewTxtKmFrontera = new brinoria.objetos.ewnumericupdown();
            this.ewTxtKmDestino = new brinoria.objetos.ewnumericupdown();
            this.ewPanelIntrastat1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelCabecera.SuspendLayout();
            this.ewpanelProntoPago.SuspendLayout();
            this.ewpanelTipoPortes.SuspendLayout();
            this.ewpanelImportes.SuspendLayout();
            this.ewtablelayoutpanelImportes.SuspendLayout();
            this.ewpanelImporteDivisa.SuspendLayout();
            this.ewpanelImporte.SuspendLayout();
            this.ewPanelIntrastat.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoScroll = true;
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1._FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCabecera);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDetalle);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelIntrastat);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(583, 555);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // ewPanelCabecera
            // 
            this.ewPanelCabecera._AutoEllipsis = false;
            this.ewPanelCabecera._AutoSize = true;
            this.ewPanelCabecera._Autoajustable = false;
            this.ewPanelCabecera._Autofit = false;
            this.ewPanelCabecera.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelCabecera.Controls.Add(this.ewChkIvaInc);
            this.ewPanelCabecera.Controls.Add(this.ewChkInc_Fra);
            this.ewPanelCabecera.Controls.Add(this.ewLblIvaAsignado);
            this.ewPanelCabecera.Controls.Add(this.ewTxtCondEntrega);
            this.ewPanelCabecera.Controls.Add(this.ewLblCondiEntrega);
            this.ewPanelCabecera.Controls.Add(this.ewChkManual);
            this.ewPanelCabecera.Controls.Add(this.ewLabelAgencia);
            this.ewPanelCabecera.Controls.Add(this.ewPanelTituloDatosDocumento);
            this.ewPanelCabecera.Controls.Add(this.ewLblAlbaran);
            this.ewPanelCabecera.Controls.Add(this.ewLblFactura);
            this.ewPanelCabecera.Controls.Add(this.ewtxtLetra);
            this.ewPanelCabecera.Controls.Add(this.ewTxtFactura);
            this.ewPanelCabecera.Controls.Add(this.ewTxtAlbaran);
            this.ewPanelCabecera.Controls.Add(this.ewLblCliente);
            this.ewPanelCabecera.Controls.Add(this.ewTxtNombreCliente);
            this.ewPanelCabecera.Controls.Add(this.ewpanelProntoPago);
            this.ewPanelCabecera.Controls.Add(this.ewpanelTipoPortes);
            this.ewPanelCabecera.Controls.Add(this.ewlblPronto);
            this.ewPanelCabecera.Controls.Add(this.ewLblTipoPortes);
            this.ewPanelCabecera.Controls.Add(this.txtAgencia);
            this.ewPanelCabecera.Controls.Add(this.txtIva);
            this.ewPanelCabecera.Location = new System.Drawing.Point(3, 3);
            this.ewPanelCabecera.Name = "ewPanelCabecera";
            this.ewPanelCabecera.Size = new System.Drawing.Size(578, 259);
            this.ewPanelCabecera.TabIndex = 13;
            // 
            // ewChkIvaInc
            // 
            this.ewChkIvaInc.AutoEllipsis = true;
            this.ewChkIvaInc.Autofit = false;
            this.ewChkIvaInc.BackColor = System.Drawing.Color.Transparent;
            this.ewChkIvaInc.Checked = true;
            this.ewChkIvaInc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewChkIvaInc.Location = new System.Drawing.Point(410, 205);
            this.ewChkIvaInc.Name = "ewChkIvaInc";
            this.ewChkIvaInc.Size = new System.Drawing.Size(166, 17);
            this.ewChkIvaInc.TabIndex = 4;
            this.ewChkIvaInc._Translate = true;
            this.ewChkIvaInc.Text = "Asignar IVA de la agencia";
            this.ewChkIvaInc.UseVisualStyleBackColor = false;
            // 
            // ewChkInc_Fra
            // 
            this.ewChkInc_Fra.AutoEllipsis = true;
            this.ewChkInc_Fra.Autofit = false;
            this.ewChkInc_Fra.BackColor = System.Drawing.Color.Transparent;
            this.ewChkInc_Fra.Checked = true;
            this.ewChkInc_Fra.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewChkInc_Fra.Location = new System.Drawing.Point(410, 184);
            this.ewChkInc_Fra.Name = "ewChkInc_Fra";
            this.ewChkInc_Fra.Size = new System.Drawing.Size(155, 17);
            this.ewChkInc_Fra.TabIndex = 2;
            this.ewChkInc_Fra._Translate = true;
            this.ewChkInc_Fra.Text = "Incluir portes en factura";
            this.ewChkInc_Fra.UseVisualStyleBackColor = false;
            // 
            // ewLblIvaAsignado
            // 
            this.ewLblIvaAsignado._AutoEllipsis = false;
            this.ewLblIvaAsignado._Autoajustable = false;
            this.ewLblIvaAsignado._Autofit = false;
            this.ewLblIvaAsignado._Translate = true;
            this.ewLblIvaAsignado.Location = new System.Drawing.Point(289, 205);
            this.ewLblIvaAsignado.Name = "ewLblIvaAsignado";
            this.ewLblIvaAsignado.Size = new System.Drawing.Size(115, 13);
            this.ewLblIvaAsignado.TabIndex = 54;
            this.ewLblIvaAsignado.Text = "TRIVA";
            this.ewLblIvaAsignado.TabStop = false;
            this.ewLblIvaAsignado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewTxtCondEntrega
            // 
            this.ewTxtCondEntrega.Autofit = false;
            this.ewTxtCondEntrega.Location = new System.Drawing.Point(119, 160);
            this.ewTxtCondEntrega.MaxLength = 80;
            this.ewTxtCondEntrega.Name = "ewTxtCondEntrega";
            this.ewTxtCondEntrega.Size = new System.Drawing.Size(446, 20);
            this.ewTxtCondEntrega.TabIndex = 1;
            // 
            // ewLblCondiEntrega
            // 
            this.ewLblCondiEntrega._AutoEllipsis = false;
            this.ewLblCondiEntrega._Autoajustable = false;
            this.ewLblCondiEntrega._Autofit = false;
            this.ewLblCondiEntrega._Translate = true;
            this.ewLblCondiEntrega.Location = new System.Drawing.Point(4, 163);
            this.ewLblCondiEntrega.Name = "ewLblCondiEntrega";
            this.ewLblCondiEntrega.Size = new System.Drawing.Size(115, 13);
            this.ewLblCondiEntrega.TabIndex = 51;
            this.ewLblCondiEntrega.Text = "TCONDEN";
            this.ewLblCondiEntrega.TabStop = false;
            this.ewLblCondiEntrega.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewChkManual
            // 
            this.ewChkManual.AutoEllipsis = false;
            this.ewChkManual.Autofit = false;
            this.ewChkManual.BackColor = System.Drawing.Color.Transparent;
            this.ewChkManual.Location = new System.Drawing.Point(119, 184);
            this.ewChkManual.Name = "ewChkManual";
            this.ewChkManual.Size = new System.Drawing.Size(165, 17);
            this.ewChkManual.TabIndex = 3;
            this.ewChkManual._Translate = true;
            this.ewChkManual.Text = "* Importes fijados";
            this.ewChkManual.UseVisualStyleBackColor = false;
            // 
            // ewLabelAgencia
            // 
            this.ewLabelAgencia._AutoEllipsis = true;
            this.ewLabelAgencia._Autoajustable = false;
            this.ewLabelAgencia._Autofit = false;
            this.ewLabelAgencia._Translate = true;
            this.ewLabelAgencia.Location = new System.Drawing.Point(4, 227);
            this.ewLabelAgencia.Name = "ewLabelAgencia";
            this.ewLabelAgencia.Size = new System.Drawing.Size(115, 13);
            this.ewLabelAgencia.TabIndex = 47;
            this.ewLabelAgencia.Text = "TAGENCIA";
            this.ewLabelAgencia.TabStop = false;
            this.ewLabelAgencia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewPanelTituloDatosDocumento
            // 
            this.ewPanelTituloDatosDocumento.Location = new System.Drawing.Point(4, 4);
            this.ewPanelTituloDatosDocumento.Name = "ewPanelTituloDatosDocumento";
            this.ewPanelTituloDatosDocumento.Size = new System.Drawing.Size(310, 17);
            this.ewPanelTituloDatosDocumento.TabIndex = 42;
            this.ewPanelTituloDatosDocumento._Titulo = "Datos Documentos";
            this.ewPanelTituloDatosDocumento.Titulo = "Datos Documentos";
            this.ewPanelTituloDatosDocumento.TabStop = false;
            // 
            // ewLblAlbaran
            // 
            this.ewLblAlbaran._AutoEllipsis = false;
            this.ewLblAlbaran._Autoajustable = false;
            this.ewLblAlbaran._Autofit = false;
            this.ewLblAlbaran._Translate = true;
            this.ewLblAlbaran.Location = new System.Drawing.Point(4, 27);
            this.ewLblAlbaran.Name = "ewLblAlbaran";
            this.ewLblAlbaran.Size = new System.Drawing.Size(115, 13);
            this.ewLblAlbaran.TabIndex = 34;
            this.ewLblAlbaran.Text = "TALBARAN";
            this.ewLblAlbaran.TabStop = false;
            this.ewLblAlbaran.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewLblFactura
            // 
            this.ewLblFactura._AutoEllipsis = false;
            this.ewLblFactura._Autoajustable = false;
            this.ewLblFactura._Autofit = false;
            this.ewLblFactura._Translate = true;
            this.ewLblFactura.Location = new System.Drawing.Point(4, 41);
            this.ewLblFactura.Name = "ewLblFactura";
            this.ewLblFactura.Size = new System.Drawing.Size(115, 13);
            this.ewLblFactura.TabIndex = 35;
            this.ewLblFactura.Text = "TFACTURA";
            this.ewLblFactura.TabStop = false;
            this.ewLblFactura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewtxtLetra
            // 
            this.ewtxtLetra.Autofit = false;
            this.ewtxtLetra.Location = new System.Drawing.Point(119, 38);
            this.ewtxtLetra.MaxLength = 20;
            this.ewtxtLetra.Name = "ewtxtLetra";
            this.ewtxtLetra.Size = new System.Drawing.Size(196, 20);
            this.ewtxtLetra.TabIndex = 38;
            // 
            // ewTxtFactura
            // 
            this.ewTxtFactura.Autofit = false;
            this.ewTxtFactura.Location = new System.Drawing.Point(119, 61);
            this.ewTxtFactura.MaxLength = 40;
            this.ewTxtFactura.Name = "ewTxtFactura";
            this.ewTxtFactura.Size = new System.Drawing.Size(196, 20);
            this.ewTxtFactura.TabIndex = 36;
            // 
            // ewTxtAlbaran
            // 
            this.ewTxtAlbaran.Autofit = false;
            this.ewTxtAlbaran.Location = new System.Drawing.Point(119, 15);
            this.ewTxtAlbaran.MaxLength = 80;
            this.ewTxtAlbaran.Name = "ewTxtAlbaran";
            this.ewTxtAlbaran.Size = new System.Drawing.Size(196, 20);
            this.ewTxtAlbaran.TabIndex = 37;
            // 
            // ewLblCliente
            // 
            this.ewLblCliente._AutoEllipsis = false;
            this.ewLblCliente._Autoajustable = false;
            this.ewLblCliente._Autofit = false;
            this.ewLblCliente._Translate = true;
            this.ewLblCliente.Location = new System.Drawing.Point(4, 110);
            this.ewLblCliente.Name = "ewLblCliente";
            this.ewLblCliente.Size = new System.Drawing.Size(115, 13);
            this.ewLblCliente.TabIndex = 39;
            this.ewLblCliente.Text = "TCLIENTE";
            this.ewLblCliente.TabStop = false;
            this.ewLblCliente.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewTxtNombreCliente
            // 
            this.ewTxtNombreCliente.Autofit = false;
            this.ewTxtNombreCliente.Location = new System.Drawing.Point(119, 107);
            this.ewTxtNombreCliente.MaxLength = 40;
            this.ewTxtNombreCliente.Name = "ewTxtNombreCliente";
            this.ewTxtNombreCliente.Size = new System.Drawing.Size(446, 20);
            this.ewTxtNombreCliente.TabIndex = 0;
            // 
            // ewpanelProntoPago
            // 
            this.ewpanelProntoPago.Controls.Add(this.ewRdbAntesPronto);
            this.ewpanelProntoPago.Controls.Add(this.ewRdbDespuesPronto);
            this.ewpanelProntoPago.Location = new System.Drawing.Point(301, 38);
            this.ewpanelProntoPago.Name = "ewpanelProntoPago";
            this.ewpanelProntoPago.Size = new System.Drawing.Size(264, 39);
            this.ewpanelProntoPago.TabIndex = 0;
            // 
            // ewRdbAntesPronto
            // 
            this.ewRdbAntesPronto.AutoEllipsis = true;
            this.ewRdbAntesPronto.Autofit = false;
            this.ewRdbAntesPronto.Checked = true;
            this.ewRdbAntesPronto.Location = new System.Drawing.Point(3, 2);
            this.ewRdbAntesPronto.Name = "ewRdbAntesPronto";
            this.ewRdbAntesPronto.Size = new System.Drawing.Size(248, 17);
            this.ewRdbAntesPronto.TabIndex = 0;
            this.ewRdbAntesPronto.TabStop = true;
            this.ewRdbAntesPronto._Translate = true;
            this.ewRdbAntesPronto.Text = "TANTESPRTN";
            this.ewRdbAntesPronto.UseVisualStyleBackColor = true;
            // 
            // ewRdbDespuesPronto
            // 
            this.ewRdbDespuesPronto.AutoEllipsis = true;
            this.ewRdbDespuesPronto.Autofit = false;
            this.ewRdbDespuesPronto.Location = new System.Drawing.Point(3, 19);
            this.ewRdbDespuesPronto.Name = "ewRdbDespuesPronto";
            this.ewRdbDespuesPronto.Size = new System.Drawing.Size(248, 17);
            this.ewRdbDespuesPronto.TabIndex = 1;
            this.ewRdbDespuesPronto.TabStop = true;
            this.ewRdbDespuesPronto._Translate = true;
            this.ewRdbDespuesPronto.Text = "TDESPUESPRTN";
            this.ewRdbDespuesPronto.UseVisualStyleBackColor = true;
            // 
            // ewpanelTipoPortes
            // 
            this.ewpanelTipoPortes.Controls.Add(this.ewRdbPortesPagados);
            this.ewpanelTipoPortes.Controls.Add(this.ewRdbPortesDebidos);
            this.ewpanelTipoPortes.Location = new System.Drawing.Point(119, 124);
            this.ewpanelTipoPortes.Name = "ewpanelTipoPortes";
            this.ewpanelTipoPortes.Size = new System.Drawing.Size(264, 39);
            this.ewpanelTipoPortes.TabIndex = 0;
            // 
            // ewRdbPortesPagados
            // 
            this.ewRdbPortesPagados.AutoEllipsis = true;
            this.ewRdbPortesPagados.Autofit = false;
            this.ewRdbPortesPagados.Location = new System.Drawing.Point(3, 19);
            this.ewRdbPortesPagados.Name = "ewRdbPortesPagados";
            this.ewRdbPortesPagados.Size = new System.Drawing.Size(234, 17);
            this.ewRdbPortesPagados.TabIndex = 1;
            this.ewRdbPortesPagados.TabStop = true;
            this.ewRdbPortesPagados._Translate = true;
            this.ewRdbPortesPagados.Text = "TPAGADOS";
            this.ewRdbPortesPagados.UseVisualStyleBackColor = true;
            // 
            // ewRdbPortesDebidos
            // 
            this.ewRdbPortesDebidos.AutoEllipsis = true;
            this.ewRdbPortesDebidos.Autofit = false;
            this.ewRdbPortesDebidos.Checked = true;
            this.ewRdbPortesDebidos.Location = new System.Drawing.Point(3, 2);
            this.ewRdbPortesDebidos.Name = "ewRdbPortesDebidos";
            this.ewRdbPortesDebidos.Size = new System.Drawing.Size(234, 17);
            this.ewRdbPortesDebidos.TabIndex = 0;
            this.ewRdbPortesDebidos.TabStop = true;
            this.ewRdbPortesDebidos._Translate = true;
            this.ewRdbPortesDebidos.Text = "TDEBIDOS";
            this.ewRdbPortesDebidos.UseVisualStyleBackColor = true;
            // 
            // ewlblPronto
            // 
            this.ewlblPronto._AutoEllipsis = false;
            this.ewlblPronto._Autoajustable = false;
            this.ewlblPronto._Autofit = false;
            this.ewlblPronto._Translate = true;
            this.ewlblPronto.Location = new System.Drawing.Point(301, 27);
            this.ewlblPronto.Name = "ewlblPronto";
            this.ewlblPronto.Size = new System.Drawing.Size(103, 13);
            this.ewlblPronto.TabIndex = 33;
            this.ewlblPronto.Text = "TPAGO";
            this.ewlblPronto.TabStop = false;
            this.ewlblPronto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewLblTipoPortes
            // 
            this.ewLblTipoPortes._AutoEllipsis = false;
            this.ewLblTipoPortes._Autoajustable = false;
            this.ewLblTipoPortes._Autofit = false;
            this.ewLblTipoPortes._Translate = true;
            this.ewLblTipoPortes.Location = new System.Drawing.Point(4, 137);
            this.ewLblTipoPortes.Name = "ewLblTipoPortes";
            this.ewLblTipoPortes.Size = new System.Drawing.Size(115, 13);
            this.ewLblTipoPortes.TabIndex = 49;
            this.ewLblTipoPortes.Text = "TPORTES";
            this.ewLblTipoPortes.TabStop = false;
            this.ewLblTipoPortes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAgencia
            // 
            this.txtAgencia._Autofit = false;
            this.txtAgencia._Emisora = ((System.Collections.Generic.Dictionary<string, string>)(brinoria.txtbox.UserControls.txtAgencia.ObtenerAgencias()));
            this.txtAgencia._Ilimitado = false;
            this.txtAgencia._Modal = false;
            this.txtAgencia._TxtAgencia = false;
            this.txtAgencia.Location = new System.Drawing.Point(119, 222);
            this.txtAgencia.MaximumSize = new System.Drawing.Size(600, 22);
            this.txtAgencia.MinimumSize = new System.Drawing.Size(220, 22);
            this.txtAgencia.Name = "txtAgencia";
            this.txtAgencia.Size = new System.Drawing.Size(446, 22);
            this.txtAgencia.TabIndex = 5;
            // 
            // txtIva
            // 
            this.txtIva._Autofit = false;
            this.txtIva._Ilimitado = false;
            this.txtIva._Modal = false;
            this.txtIva._TipoIva = "";
            this.txtIva._Trasladar = null;
            this.txtIva.Location = new System.Drawing.Point(119, 201);
            this.txtIva.MaximumSize = new System.Drawing.Size(600, 22);
            this.txtIva.MinimumSize = new System.Drawing.Size(220, 22);
            this.txtIva.Name = "txtIva";
            this.txtIva.Size = new System.Drawing.Size(446, 22);
            this.txtIva.TabIndex = 41;
            // 
            // ewPanelDetalle
            // 
            this.ewPanelDetalle._AutoEllipsis = false;
            this.ewPanelDetalle._AutoSize = true;
            this.ewPanelDetalle._Autoajustable = false;
            this.ewPanelDetalle._Autofit = false;
            this.ewPanelDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDetalle.Controls.Add(this.ewPanelGrid);
            this.ewPanelDetalle.Controls.Add(this.ewpanelImportes);
            this.ewPanelDetalle.Controls.Add(this.ewPanelTituloAlbaranesFactura);
            this.ewPanelDetalle.Location = new System.Drawing.Point(3, 268);
            this.ewPanelDetalle.Name = "ewPanelDetalle";
            this.ewPanelDetalle.Size = new System.Drawing.Size(578, 272);
            this.ewPanelDetalle.TabIndex = 43;
            // 
            // ewPanelGrid
            // 
            this.ewPanelGrid._AutoEllipsis = false;
            this.ewPanelGrid._Autoajustable = false;
            this.ewPanelGrid._Autofit = false;
            this.ewPanelGrid.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGrid.Location = new System.Drawing.Point(2, 18);
            this.ewPanelGrid.Name = "ewPanelGrid";
            this.ewPanelGrid.Size = new System.Drawing.Size(404, 94);
            this.ewPanelGrid.TabIndex = 43;
            // 
            // ewpanelImportes
            // 
            this.ewpanelImportes.Controls.Add(this.ewtablelayoutpanelImportes);
            this.ewpanelImportes.Location = new System.Drawing.Point(410, 18);
            this.ewpanelImportes.Name = "ewpanelImportes";
            this.ewpanelImportes.Size = new System.Drawing.Size(166, 91);
            this.ewpanelImportes.TabIndex = 52;
            // 
            // ewtablelayoutpanelImportes
            // 
            this.ewtablelayoutpanelImportes.ColumnCount = 2;
            this.ewtablelayoutpanelImportes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelImportes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelImportes.Controls.Add(this.ewpanelImporteDivisa, 1, 1);
            this.ewtablelayoutpanelImportes.Controls.Add(this.ewpanelImporte, 0, 0);
            this.ewtablelayoutpanelImportes.Controls.Add(this.ewLblImporteDiv, 0, 1);
            this.ewtablelayoutpanelImportes.Controls.Add(this.ewLblImporte, 0, 0);
            this.ewtablelayoutpanelImportes.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtablelayoutpanelImportes.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelImportes.Name = "ewtablelayoutpanelImportes";
            this.ewtablelayoutpanelImportes.RowCount = 2;
            this.ewtablelayoutpanelImportes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelImportes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelImportes.Size = new System.Drawing.Size(166, 46);
            this.ewtablelayoutpanelImportes.TabIndex = 52;
            // 
            // ewpanelImporteDivisa
            // 
            this.ewpanelImporteDivisa._AutoEllipsis = false;
            this.ewpanelImporteDivisa._Autoajustable = false;
            this.ewpanelImporteDivisa._Autofit = false;
            this.ewpanelImporteDivisa.Controls.Add(this.ewTxtDivisa);
            this.ewpanelImporteDivisa.Location = new System.Drawing.Point(79, 23);
            this.ewpanelImporteDivisa.Name = "ewpanelImporteDivisa";
            this.ewpanelImporteDivisa.Size = new System.Drawing.Size(84, 20);
            this.ewpanelImporteDivisa.TabIndex = 55;
            // 
            // ewTxtDivisa
            // 
            this.ewTxtDivisa._Activar_Limites_a_Negativos = false;
            this.ewTxtDivisa._Autofit = false;
            this.ewTxtDivisa._Decimales = 3;
            this.ewTxtDivisa._EsFichaMonetaria = false;
            this.ewTxtDivisa._Moneda = ((brinoria.ewbase.Divisa)(resources.GetObject("ewTxtDivisa._Moneda")));
            this.ewTxtDivisa._multiplicador = 1;
            this.ewTxtDivisa._Validar_Teclas = true;
            this.ewTxtDivisa.DecimalPlaces = 2;
            this.ewTxtDivisa.Location = new System.Drawing.Point(3, 0);
            this.ewTxtDivisa.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.ewTxtDivisa.Minimum = new decimal(new int[] {
            727379968,
            232,
            0,
            -2147483648});
            this.ewTxtDivisa.Name = "ewTxtDivisa";
            this.ewTxtDivisa.Size = new System.Drawing.Size(81, 20);
            this.ewTxtDivisa.TabIndex = 56;
            this.ewTxtDivisa._QuitarComa = false;
            this.ewTxtDivisa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtDivisa.ThousandsSeparator = true;
            // 
            // ewpanelImporte
            // 
            this.ewpanelImporte._AutoEllipsis = false;
            this.ewpanelImporte._Autoajustable = false;
            this.ewpanelImporte._Autofit = false;
            this.ewpanelImporte.Controls.Add(this.ewTxtImporte);
            this.ewpanelImporte.Location = new System.Drawing.Point(79, 3);
            this.ewpanelImporte.Name = "ewpanelImporte";
            this.ewpanelImporte.Size = new System.Drawing.Size(84, 20);
            this.ewpanelImporte.TabIndex = 54;
            // 
            // ewTxtImporte
            // 
            this.ewTxtImporte._Activar_Limites_a_Negativos = false;
            this.ewTxtImporte._Autofit = false;
            this.ewTxtImporte._Decimales = 3;
            this.ewTxtImporte._EsFichaMonetaria = false;
            this.ewTxtImporte._Moneda = ((brinoria.ewbase.Divisa)(resources.GetObject("ewTxtImporte._Moneda")));
            this.ewTxtImporte._multiplicador = 1;
            this.ewTxtImporte._Validar_Teclas = true;
            this.ewTxtImporte.DecimalPlaces = 2;
            this.ewTxtImporte.Location = new System.Drawing.Point(3, 0);
            this.ewTxtImporte.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.ewTxtImporte.Minimum = new decimal(new int[] {
            727379968,
            232,
            0,
            -2147483648});
            this.ewTxtImporte.Name = "ewTxtImporte";
            this.ewTxtImporte.Size = new System.Drawing.Size(81, 20);
            this.ewTxtImporte.TabIndex = 55;
            this.ewTxtImporte._QuitarComa = false;
            this.ewTxtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtImporte.ThousandsSeparator = true;
            // 
            // ewgridAlbaranes
            // 
            this.ewgridAlbaranes._Autofit = false;
            this.ewgridAlbaranes.AutoGenerateColumns = false;
            this.ewgridAlbaranes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ewgridAlbaranes.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewgridAlbaranes.Location = new System.Drawing.Point(0, 46);
            this.ewgridAlbaranes.Name = "ewgridAlbaranes";
            this.ewgridAlbaranes.ReadOnly = true;
            this.ewgridAlbaranes.Size = new System.Drawing.Size(166, 45);
            this.ewgridAlbaranes.TabIndex = 42;
            // 
            // ewLblImporteDiv
            // 
            this.ewLblImporteDiv._AutoEllipsis = false;
            this.ewLblImporteDiv._Autoajustable = false;
            this.ewLblImporteDiv._Autofit = false;
            this.ewLblImporteDiv._Translate = true;
            this.ewLblImporteDiv.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewLblImporteDiv.Location = new System.Drawing.Point(3, 23);
            this.ewLblImporteDiv.Name = "ewLblImporteDiv";
            this.ewLblImporteDiv.Size = new System.Drawing.Size(70, 20);
            this.ewLblImporteDiv.TabIndex = 50;
            this.ewLblImporteDiv.Text = "TIMPORTE";
            this.ewLblImporteDiv.TabStop = false;
            this.ewLblImporteDiv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewLblImporte
            // 
            this.ewLblImporte._AutoEllipsis = false;
            this.ewLblImporte._Autoajustable = false;
            this.ewLblImporte._Autofit = false;
            this.ewLblImporte._Translate = true;
            this.ewLblImporte.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewLblImporte.Location = new System.Drawing.Point(3, 3);
            this.ewLblImporte.Name = "ewLblImporte";
            this.ewLblImporte.Size = new System.Drawing.Size(70, 17);
            this.ewLblImporte.TabIndex = 48;
            this.ewLblImporte.Text = "TIMPORTE";
            this.ewLblImporte.TabStop = false;
            this.ewLblImporte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewPanelTituloAlbaranesFactura
            // 
            this.ewPanelTituloAlbaranesFactura._Autofit = false;
            this.ewPanelTituloAlbaranesFactura.Location = new System.Drawing.Point(3, 3);
            this.ewPanelTituloAlbaranesFactura.Name = "ewPanelTituloAlbaranesFactura";
            this.ewPanelTituloAlbaranesFactura.Size = new System.Drawing.Size(314, 17);
            this.ewPanelTituloAlbaranesFactura.TabIndex = 44;
            this.ewPanelTituloAlbaranesFactura.Titulo = "";
            this.ewPanelTituloAlbaranesFactura.TabStop = false;
            // 
            // ewPanelIntrastat
            // 
            this.ewPanelIntrastat._AutoEllipsis = false;
            this.ewPanelIntrastat._AutoSize = true;
            this.ewPanelIntrastat._Autoajustable = false;
            this.ewPanelIntrastat._Autofit = false;
            this.ewPanelIntrastat.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelIntrastat.Controls.Add(this.ewbtnGastos);
            this.ewPanelIntrastat.Controls.Add(this.ewbtnTriangular);
            this.ewPanelIntrastat.Controls.Add(this.ewchTriangular);
            this.ewPanelIntrastat.Controls.Add(this.ewLblGastosNF);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtGastosNF);
            this.ewPanelIntrastat.Controls.Add(this.ewLblKmFrontera);
            this.ewPanelIntrastat.Controls.Add(this.ewLblKmDestino);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtKmFrontera);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtKmDestino);
            this.ewPanelIntrastat.Controls.Add(this.ewPanelIntrastat1);
            this.ewPanelIntrastat.Location = new System.Drawing.Point(3, 546);
            this.ewPanelIntrastat.Name = "ewPanelIntrastat";
            this.ewPanelIntrastat.Size = new System.Drawing.Size(578, 109);
            this.ewPanelIntrastat.TabIndex = 13;
            // 
            // ewbtnGastos
            // 
            this.ewbtnGastos._Ajustar = true;
            this.ewbtnGastos._btInfo._Tooltip = "";
            this.ewbtnGastos.BackColor = System.Drawing.Color.Transparent;
            this.ewbtnGastos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewbtnGastos.Location = new System.Drawing.Point(436, 85);
            this.ewbtnGastos.Name = "ewbtnGastos";
            this.ewbtnGastos.Size = new System.Drawing.Size(20, 20);
            this.ewbtnGastos.TabIndex = 61;
            this.ewbtnGastos._TextoInformacion._Titulo = "";
            // 
            // ewbtnTriangular
            // 
            this.ewbtnTriangular._Ajustar = true;
            this.ewbtnTriangular._btInfo._Tooltip = "";
            this.ewbtnTriangular.BackColor = System.Drawing.Color.Transparent;
            this.ewbtnTriangular.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewbtnTriangular.Location = new System.Drawing.Point(233, 40);
            this.ewbtnTriangular.Name = "ewbtnTriangular";
            this.ewbtnTriangular.Size = new System.Drawing.Size(20, 20);
            this.ewbtnTriangular.TabIndex = 61;
            this.ewbtnTriangular._TextoInformacion._Titulo = "";
            // 
            // ewchTriangular
            // 
            this.ewchTriangular.AutoEllipsis = true;
            this.ewchTriangular.Autofit = false;
            this.ewchTriangular.BackColor = System.Drawing.Color.Transparent;
            this.ewchTriangular.Location = new System.Drawing.Point(2, 42);
            this.ewchTriangular.Name = "ewchTriangular";
            this.ewchTriangular.Size = new System.Drawing.Size(235, 17);
            this.ewchTriangular.TabIndex = 60;
            this.ewchTriangular._Translate = true;
            this.ewchTriangular.Text = "TOPERACION TRIANGULAR";
            this.ewchTriangular.UseVisualStyleBackColor = false;
            // 
            // ewLblGastosNF
            // 
            this.ewLblGastosNF._AutoEllipsis = false;
            this.ewLblGastosNF._Autoajustable = false;
            this.ewLblGastosNF._Autofit = false;
            this.ewLblGastosNF._Translate = true;
            this.ewLblGastosNF.Location = new System.Drawing.Point(253, 85);
            this.ewLblGastosNF.Name = "ewLblGastosNF";
            this.ewLblGastosNF.Size = new System.Drawing.Size(109, 13);
            this.ewLblGastosNF.TabIndex = 56;
            this.ewLblGastosNF.Text = "TGASTOS NO FACT";
            this.ewLblGastosNF.TabStop = false;
            this.ewLblGastosNF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewTxtGastosNF
            // 
            this.ewTxtGastosNF._Activar_Limites_a_Negativos = false;
            this.ewTxtGastosNF._Autofit = false;
            this.ewTxtGastosNF._Decimales = 3;
            this.ewTxtGastosNF._EsFichaMonetaria = false;
            this.ewTxtGastosNF._Moneda = ((brinoria.ewbase.Divisa)(resources.GetObject("ewTxtGastosNF._Moneda")));
            this.ewTxtGastosNF._multiplicador = 1;
            this.ewTxtGastosNF._Validar_Teclas = true;
            this.ewTxtGastosNF.DecimalPlaces = 2;
            this.ewTxtGastosNF.Location = new System.Drawing.Point(368, 82);
            this.ewTxtGastosNF.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.ewTxtGastosNF.Minimum = new decimal(new int[] {
            727379968,
            232,
            0,
            -2147483648});
            this.ewTxtGastosNF.Name = "ewTxtGastosNF";
            this.ewTxtGastosNF.Size = new System.Drawing.Size(64, 20);
            this.ewTxtGastosNF.TabIndex = 57;
            this.ewTxtGastosNF._QuitarComa = false;
            this.ewTxtGastosNF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtGastosNF.ThousandsSeparator = true;
            // 
            // ewLblKmFrontera
            // 
            this.ewLblKmFrontera._AutoEllipsis = false;
            this.ewLblKmFrontera._Autoajustable = false;
            this.ewLblKmFrontera._Autofit = false;
            this.ewLblKmFrontera._Translate = true;
            this.ewLblKmFrontera.Location = new System.Drawing.Point(256, 59);
            this.ewLblKmFrontera.Name = "ewLblKmFrontera";
            this.ewLblKmFrontera.Size = new System.Drawing.Size(102, 13);
            this.ewLblKmFrontera.TabIndex = 54;
            this.ewLblKmFrontera.Text = "TKM FRONTERA";
            this.ewLblKmFrontera.TabStop = false;
            this.ewLblKmFrontera.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewLblKmDestino
            // 
            this.ewLblKmDestino._AutoEllipsis = false;
            this.ewLblKmDestino._Autoajustable = false;
            this.ewLblKmDestino._Autofit = false;
            this.ewLblKmDestino._Translate = true;
            this.ewLblKmDestino.Location = new System.Drawing.Point(256, 40);
            this.ewLblKmDestino.Name = "ewLblKmDestino";
            this.ewLblKmDestino.Size = new System.Drawing.Size(102, 13);
            this.ewLblKmDestino.TabIndex = 53;
            this.ewLblKmDestino.Text = "TKM DESTINO";
            this.ewLblKmDestino.TabStop = false;
            this.ewLblKmDestino.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewTxtKmFrontera
            // 
            this.ewTxtKmFrontera.Location = new System.Drawing.Point(368, 56);
            this.ewTxtKmFrontera.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.ewTxtKmFrontera.Name = "ewTxtKmFrontera";
            this.ewTxtKmFrontera.Size = new System.Drawing.Size(64, 20);
            this.ewTxtKmFrontera.TabIndex = 55;
            this.ewTxtKmFrontera.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtKmFrontera.ThousandsSeparator = true;
            // 
            // ewTxtKmDestino
            // 
            this.ewTxtKmDestino.Location = new System.Drawing.Point(368, 37);
            this.ewTxtKmDestino.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.ewTxtKmDestino.Name = "ewTxtKmDestino";
            this.ewTxtKmDestino.Size = new System.Drawing.Size(64, 20);
            this.ewTxtKmDestino.TabIndex = 52;
            this.ewTxtKmDestino.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtKmDestino.ThousandsSeparator = true;
            // 
            // ewPanelIntrastat1
            // 
            this.ewPanelIntrastat1._Autofit = false;
            this.ewPanelIntrastat1.Location = new System.Drawing.Point(2, 3);
            this.ewPanelIntrastat1.Name = "ewPanelIntrastat1";
            this.ewPanelIntrastat1.Size = new System.Drawing.Size(465, 17);
            this.ewPanelIntrastat1._Titulo = "TINTRASTAT";
            this.ewPanelIntrastat1.Titulo = "TINTRASTAT";
            this.ewPanelIntrastat1.TabStop = false;
            // 
            // PortesDoc
            // 
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.AutoScroll = true;
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Name = "PortesDoc";
            this.Size = new System.Drawing.Size(600, 571);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelCabecera.ResumeLayout(false);
            this.ewpanelProntoPago.ResumeLayout(false);
            this.ewpanelTipoPortes.ResumeLayout(false);
            this.ewpanelImportes.ResumeLayout(false);
            this.ewtablelayoutpanelImportes.ResumeLayout(false);
            this.ewpanelImporteDivisa.ResumeLayout(false);
            this.ewpanelImporte.ResumeLayout(false);
            this.ewPanelIntrastat.ResumeLayout(false);
            this.ewPanelIntrastat.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelCabecera;
        private brinoria.objetos.ewpanel ewPanelDetalle;
        private brinoria.objetos.ewpanel ewPanelGrid;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosDocumento;
        private brinoria.objetos.ewlabel ewLblAlbaran;
        private brinoria.objetos.ewlabel ewLblFactura;
        private brinoria.objetos.ewtextbox ewtxtLetra;
        private brinoria.objetos.ewtextbox ewTxtFactura;
        private brinoria.objetos.ewtextbox ewTxtAlbaran;
        private brinoria.objetos.ewlabel ewLblCliente;
        private brinoria.objetos.ewtextbox ewTxtNombreCliente;
        private brinoria.objetos.ewpanel ewpanelProntoPago;
        private brinoria.objetos.ewradiobutton ewRdbAntesPronto;
        private brinoria.objetos.ewradiobutton ewRdbDespuesPronto;
        private brinoria.objetos.ewpanel ewpanelTipoPortes;
        private brinoria.objetos.ewradiobutton ewRdbPortesPagados;
        private brinoria.objetos.ewradiobutton ewRdbPortesDebidos;
        private brinoria.objetos.ewlabel ewlblPronto;
        private brinoria.objetos.ewlabel ewLblTipoPortes;
        private brinoria.txtbox.UserControls.txtAgencia txtAgencia;
        private brinoria.txtbox.UserControls.txtTipoIva txtIva;
        private brinoria.objetos.ewnumericupdown ewTxtDivisa;
        private brinoria.objetos.ewnumericupdown ewTxtImporte;
        private brinoria.objetos.ewlabel ewLblImporteDiv;
        private brinoria.objetos.ewlabel ewLblImporte;
        private brinoria.objetos.ewtextbox ewTxtCondEntrega;
        private brinoria.objetos.ewlabel ewLblCondiEntrega;
        private brinoria.objetos.ewcheckbox ewChkIvaInc;
        private brinoria.objetos.ewcheckbox ewChkInc_Fra;
        private brinoria.objetos.ewlabel ewLblIvaAsignado;
        private brinoria.objetos.ewcheckbox ewChkManual;
        private brinoria.objetos.ewlabel ewLabelAgencia;
        private brinoria.objetos.ewgrid ewgridAlbaranes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAlbaranesFactura;
        private brinoria.objetos.ewpanel ewpanelImportes;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelImportes;
        private brinoria.objetos.AbortableBackgroundWorker abortableBackgroundWorker1;
        private brinoria.objetos.ewpanel ewpanelImporte;
        private brinoria.objetos.ewpanel ewpanelImporteDivisa;
        private brinoria.objetos.ewnumericupdown ewTxtGastosNF;
        private brinoria.objetos.ewlabel ewLblGastosNF;
        private brinoria.objetos.ewnumericupdown ewTxtKmFrontera;
        private brinoria.objetos.ewnumericupdown ewTxtKmDestino;
        private brinoria.objetos.ewlabel ewLblKmFrontera;
        private brinoria.objetos.ewlabel ewLblKmDestino;
        private brinoria.objetos.ewpanel ewPanelIntrastat;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelIntrastat1;
        private brinoria.objetos.ewcheckbox ewchTriangular;
        private botones.UserControls.btInfo ewbtnTriangular;
        private botones.UserControls.btInfo ewbtnGastos;
    }
}
