namespace brinoria.docsven.UserControls
{
    partial class PortesDoc
    {

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortesDoc));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloDatosDocumento = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelCabecera = new brinoria.objetos.ewpanel();
            this.ewLblAlbaran = new brinoria.objetos.ewlabel();
            this.ewLblFactura = new brinoria.objetos.ewlabel();
            this.ewtxtLetra = new brinoria.objetos.ewtextbox();
            this.ewTxtFactura = new brinoria.objetos.ewtextbox();
            this.ewTxtAlbaran = new brinoria.objetos.ewtextbox();
            this.ewLblCliente = new brinoria.objetos.ewlabel();
            this.ewTxtNombreCliente = new brinoria.objetos.ewtextbox();
            this.ewPanelDetalle = new brinoria.objetos.ewpanel();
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
            this.ewChkIvaInc = new brinoria.objetos.ewcheckbox();
            this.ewChkInc_Fra = new brinoria.objetos.ewcheckbox();
            this.ewLblIvaAsignado = new brinoria.objetos.ewlabel();
            this.ewChkManual = new brinoria.objetos.ewcheckbox();
            this.ewLabelAgencia = new brinoria.objetos.ewlabel();
            this.ewPanelGrid = new brinoria.objetos.ewpanel();
            this.ewgridAlbaranes = new brinoria.objetos.ewgrid();
            this.ewPanelTituloAlbaranesFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelImportes = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelImportes = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelImporte = new brinoria.objetos.ewpanel();
            this.ewTxtImporte = new brinoria.objetos.ewnumericupdown();
            this.ewLblImporte = new brinoria.objetos.ewlabel();
            this.ewpanelImporteDivisa = new brinoria.objetos.ewpanel();
            this.ewTxtDivisa = new brinoria.objetos.ewnumericupdown();
            this.ewLblImporteDiv = new brinoria.objetos.ewlabel();
            this.ewPanelIntrastat = new brinoria.objetos.ewpanel();
            this.ewbtnGastos = new brinoria.botones.UserControls.btInfo();
            this.ewbtnTriangular = new brinoria.botones.UserControls.btInfo();
            this.ewchTriangular = new brinoria.objetos.ewcheckbox();
            this.ewPanelIntrastat1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTxtKmFrontera = new brinoria.objetos.ewnumericupdown();
            this.ewTxtGastosNF = new brinoria.objetos.ewnumericupdown();
            this.ewLblKmFrontera = new brinoria.objetos.ewlabel();
            this.ewLblGastosNF = new brinoria.objetos.ewlabel();
            this.ewLblKmDestino = new brinoria.objetos.ewlabel();
            this.ewTxtKmDestino = new brinoria.objetos.ewnumericupdown();
            this.ewLblCondiEntrega = new brinoria.objetos.ewlabel();
            this.ewTxtCondEntrega = new brinoria.objetos.ewtextbox();
            this.abortableBackgroundWorker1 = new brinoria.objetos.AbortableBackgroundWorker();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelTituloDatosDocumento.SuspendLayout();
            this.ewPanelCabecera.SuspendLayout();
            this.ewPanelDetalle.SuspendLayout();
            this.ewpanelProntoPago.SuspendLayout();
            this.ewpanelTipoPortes.SuspendLayout();
            this.ewPanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAlbaranes)).BeginInit();
            this.ewPanelTituloAlbaranesFactura.SuspendLayout();
            this.ewpanelImportes.SuspendLayout();
            this.ewtablelayoutpanelImportes.SuspendLayout();
            this.ewpanelImporte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtImporte)).BeginInit();
            this.ewpanelImporteDivisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtDivisa)).BeginInit();
            this.ewPanelIntrastat.SuspendLayout();
            this.ewPanelIntrastat1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtKmFrontera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtGastosNF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtKmDestino)).BeginInit();
            this.SuspendLayout();
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloDatosDocumento);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCabecera);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDetalle);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelGrid);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelImportes);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelIntrastat);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(555, 636);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // ewPanelTituloDatosDocumento
            // 
            // 
            // ewPanelTituloDatosDocumento.customPanel
            // 
            this.ewPanelTituloDatosDocumento._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosDocumento._Panel.Name = "_Panel";
            this.ewPanelTituloDatosDocumento._Panel.Size = new System.Drawing.Size(200, 957);
            this.ewPanelTituloDatosDocumento._Panel.TabIndex = 1;
            this.ewPanelTituloDatosDocumento._Titulo = "Datos portes";
            this.ewPanelTituloDatosDocumento.AllowDrop = true;
            this.ewPanelTituloDatosDocumento.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosDocumento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosDocumento.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosDocumento.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosDocumento.Name = "ewPanelTituloDatosDocumento";
            this.ewPanelTituloDatosDocumento.Size = new System.Drawing.Size(555, 27);
            this.ewPanelTituloDatosDocumento.TabIndex = 0;
            // 
            // ewPanelCabecera
            // 
            this.ewPanelCabecera.Controls.Add(this.ewLblAlbaran);
            this.ewPanelCabecera.Controls.Add(this.ewLblFactura);
            this.ewPanelCabecera.Controls.Add(this.ewtxtLetra);
            this.ewPanelCabecera.Controls.Add(this.ewTxtFactura);
            this.ewPanelCabecera.Controls.Add(this.ewTxtAlbaran);
            this.ewPanelCabecera.Controls.Add(this.ewLblCliente);
            this.ewPanelCabecera.Controls.Add(this.ewTxtNombreCliente);
            this.ewPanelCabecera.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCabecera.Location = new System.Drawing.Point(3, 30);
            this.ewPanelCabecera.Name = "ewPanelCabecera";
            this.ewPanelCabecera.Size = new System.Drawing.Size(549, 60);
            this.ewPanelCabecera.TabIndex = 1;
            // 
            // ewLblAlbaran
            // 
            this.ewLblAlbaran._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblAlbaran.AutoSize = true;
            this.ewLblAlbaran.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblAlbaran.Location = new System.Drawing.Point(28, 8);
            this.ewLblAlbaran.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblAlbaran.Name = "ewLblAlbaran";
            this.ewLblAlbaran.Size = new System.Drawing.Size(55, 16);
            this.ewLblAlbaran.TabIndex = 0;
            this.ewLblAlbaran.Text = "Albarán:";
            // 
            // ewLblFactura
            // 
            this.ewLblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblFactura.AutoSize = true;
            this.ewLblFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblFactura.Location = new System.Drawing.Point(306, 8);
            this.ewLblFactura.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblFactura.Name = "ewLblFactura";
            this.ewLblFactura.Size = new System.Drawing.Size(55, 16);
            this.ewLblFactura.TabIndex = 3;
            this.ewLblFactura.Text = "Factura:";
            // 
            // ewtxtLetra
            // 
            this.ewtxtLetra._CanChangeStyle = false;
            this.ewtxtLetra._DescripcionError = "";
            this.ewtxtLetra._DescripcionOpcional = null;
            this.ewtxtLetra._EditMode = false;
            this.ewtxtLetra._ErrorValidation = false;
            this.ewtxtLetra._EsOpcionalConfigUser = false;
            this.ewtxtLetra._NoMostrarTecladoTactil = false;
            this.ewtxtLetra._PasswordChar = '\0';
            this.ewtxtLetra._PermitirConfigUser = true;
            this.ewtxtLetra._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtLetra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtLetra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtLetra._SoloNumeros = false;
            this.ewtxtLetra._Tactil_Teclat_Numeric = false;
            this.ewtxtLetra._Tooltip = "";
            this.ewtxtLetra._UsuarioPermiteConfigUser = false;
            this.ewtxtLetra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtLetra.Location = new System.Drawing.Point(127, 5);
            this.ewtxtLetra.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtLetra.Name = "ewtxtLetra";
            this.ewtxtLetra.ReadOnly = true;
            this.ewtxtLetra.Size = new System.Drawing.Size(40, 22);
            this.ewtxtLetra.TabIndex = 1;
            this.ewtxtLetra.TabStop = false;
            this.ewtxtLetra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtFactura
            // 
            this.ewTxtFactura._CanChangeStyle = false;
            this.ewTxtFactura._DescripcionError = "";
            this.ewTxtFactura._DescripcionOpcional = null;
            this.ewTxtFactura._EditMode = false;
            this.ewTxtFactura._ErrorValidation = false;
            this.ewTxtFactura._EsOpcionalConfigUser = false;
            this.ewTxtFactura._NoMostrarTecladoTactil = false;
            this.ewTxtFactura._PasswordChar = '\0';
            this.ewTxtFactura._PermitirConfigUser = true;
            this.ewTxtFactura._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtFactura._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtFactura._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtFactura._SoloNumeros = false;
            this.ewTxtFactura._Tactil_Teclat_Numeric = false;
            this.ewTxtFactura._Tooltip = "";
            this.ewTxtFactura._UsuarioPermiteConfigUser = false;
            this.ewTxtFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtFactura.Location = new System.Drawing.Point(407, 5);
            this.ewTxtFactura.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtFactura.Name = "ewTxtFactura";
            this.ewTxtFactura.ReadOnly = true;
            this.ewTxtFactura.Size = new System.Drawing.Size(118, 22);
            this.ewTxtFactura.TabIndex = 4;
            this.ewTxtFactura.TabStop = false;
            this.ewTxtFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtAlbaran
            // 
            this.ewTxtAlbaran._CanChangeStyle = false;
            this.ewTxtAlbaran._DescripcionError = "";
            this.ewTxtAlbaran._DescripcionOpcional = null;
            this.ewTxtAlbaran._EditMode = false;
            this.ewTxtAlbaran._ErrorValidation = false;
            this.ewTxtAlbaran._EsOpcionalConfigUser = false;
            this.ewTxtAlbaran._NoMostrarTecladoTactil = false;
            this.ewTxtAlbaran._PasswordChar = '\0';
            this.ewTxtAlbaran._PermitirConfigUser = true;
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtAlbaran._SoloNumeros = false;
            this.ewTxtAlbaran._Tactil_Teclat_Numeric = false;
            this.ewTxtAlbaran._Tooltip = "";
            this.ewTxtAlbaran._UsuarioPermiteConfigUser = false;
            this.ewTxtAlbaran.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtAlbaran.Location = new System.Drawing.Point(170, 5);
            this.ewTxtAlbaran.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtAlbaran.Name = "ewTxtAlbaran";
            this.ewTxtAlbaran.ReadOnly = true;
            this.ewTxtAlbaran.Size = new System.Drawing.Size(107, 22);
            this.ewTxtAlbaran.TabIndex = 2;
            this.ewTxtAlbaran.TabStop = false;
            this.ewTxtAlbaran.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewLblCliente
            // 
            this.ewLblCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblCliente.AutoSize = true;
            this.ewLblCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblCliente.Location = new System.Drawing.Point(28, 35);
            this.ewLblCliente.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblCliente.Name = "ewLblCliente";
            this.ewLblCliente.Size = new System.Drawing.Size(51, 16);
            this.ewLblCliente.TabIndex = 5;
            this.ewLblCliente.Text = "Cliente:";
            // 
            // ewTxtNombreCliente
            // 
            this.ewTxtNombreCliente._CanChangeStyle = false;
            this.ewTxtNombreCliente._DescripcionError = "";
            this.ewTxtNombreCliente._DescripcionOpcional = null;
            this.ewTxtNombreCliente._EditMode = false;
            this.ewTxtNombreCliente._ErrorValidation = false;
            this.ewTxtNombreCliente._EsOpcionalConfigUser = false;
            this.ewTxtNombreCliente._NoMostrarTecladoTactil = false;
            this.ewTxtNombreCliente._PasswordChar = '\0';
            this.ewTxtNombreCliente._PermitirConfigUser = true;
            this.ewTxtNombreCliente._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtNombreCliente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtNombreCliente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtNombreCliente._SoloNumeros = false;
            this.ewTxtNombreCliente._Tactil_Teclat_Numeric = false;
            this.ewTxtNombreCliente._Tooltip = "";
            this.ewTxtNombreCliente._UsuarioPermiteConfigUser = false;
            this.ewTxtNombreCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtNombreCliente.Location = new System.Drawing.Point(127, 32);
            this.ewTxtNombreCliente.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtNombreCliente.Name = "ewTxtNombreCliente";
            this.ewTxtNombreCliente.ReadOnly = true;
            this.ewTxtNombreCliente.Size = new System.Drawing.Size(398, 22);
            this.ewTxtNombreCliente.TabIndex = 6;
            this.ewTxtNombreCliente.TabStop = false;
            // 
            // ewPanelDetalle
            // 
            this.ewPanelDetalle.Controls.Add(this.ewpanelProntoPago);
            this.ewPanelDetalle.Controls.Add(this.ewpanelTipoPortes);
            this.ewPanelDetalle.Controls.Add(this.ewlblPronto);
            this.ewPanelDetalle.Controls.Add(this.ewLblTipoPortes);
            this.ewPanelDetalle.Controls.Add(this.txtAgencia);
            this.ewPanelDetalle.Controls.Add(this.txtIva);
            this.ewPanelDetalle.Controls.Add(this.ewChkIvaInc);
            this.ewPanelDetalle.Controls.Add(this.ewChkInc_Fra);
            this.ewPanelDetalle.Controls.Add(this.ewLblIvaAsignado);
            this.ewPanelDetalle.Controls.Add(this.ewChkManual);
            this.ewPanelDetalle.Controls.Add(this.ewLabelAgencia);
            this.ewPanelDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDetalle.Location = new System.Drawing.Point(3, 96);
            this.ewPanelDetalle.Name = "ewPanelDetalle";
            this.ewPanelDetalle.Size = new System.Drawing.Size(549, 163);
            this.ewPanelDetalle.TabIndex = 2;
            // 
            // ewpanelProntoPago
            // 
            this.ewpanelProntoPago.Controls.Add(this.ewRdbAntesPronto);
            this.ewpanelProntoPago.Controls.Add(this.ewRdbDespuesPronto);
            this.ewpanelProntoPago.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelProntoPago.Location = new System.Drawing.Point(116, 95);
            this.ewpanelProntoPago.Name = "ewpanelProntoPago";
            this.ewpanelProntoPago.Size = new System.Drawing.Size(424, 32);
            this.ewpanelProntoPago.TabIndex = 7;
            // 
            // ewRdbAntesPronto
            // 
            this.ewRdbAntesPronto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbAntesPronto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbAntesPronto.AutoSize = true;
            this.ewRdbAntesPronto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRdbAntesPronto.Location = new System.Drawing.Point(11, 8);
            this.ewRdbAntesPronto.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbAntesPronto.Name = "ewRdbAntesPronto";
            this.ewRdbAntesPronto.Size = new System.Drawing.Size(228, 20);
            this.ewRdbAntesPronto.TabIndex = 0;
            this.ewRdbAntesPronto.TabStop = true;
            this.ewRdbAntesPronto.Text = "Incluir portes antes del pronto pago";
            this.ewRdbAntesPronto.UseVisualStyleBackColor = true;
            // 
            // ewRdbDespuesPronto
            // 
            this.ewRdbDespuesPronto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbDespuesPronto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbDespuesPronto.AutoSize = true;
            this.ewRdbDespuesPronto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRdbDespuesPronto.Location = new System.Drawing.Point(251, 8);
            this.ewRdbDespuesPronto.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbDespuesPronto.Name = "ewRdbDespuesPronto";
            this.ewRdbDespuesPronto.Size = new System.Drawing.Size(169, 20);
            this.ewRdbDespuesPronto.TabIndex = 1;
            this.ewRdbDespuesPronto.TabStop = true;
            this.ewRdbDespuesPronto.Text = "Después del pronto pago";
            this.ewRdbDespuesPronto.UseVisualStyleBackColor = true;
            // 
            // ewpanelTipoPortes
            // 
            this.ewpanelTipoPortes.Controls.Add(this.ewRdbPortesPagados);
            this.ewpanelTipoPortes.Controls.Add(this.ewRdbPortesDebidos);
            this.ewpanelTipoPortes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTipoPortes.Location = new System.Drawing.Point(118, 3);
            this.ewpanelTipoPortes.Name = "ewpanelTipoPortes";
            this.ewpanelTipoPortes.Size = new System.Drawing.Size(218, 35);
            this.ewpanelTipoPortes.TabIndex = 1;
            // 
            // ewRdbPortesPagados
            // 
            this.ewRdbPortesPagados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbPortesPagados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbPortesPagados.AutoSize = true;
            this.ewRdbPortesPagados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRdbPortesPagados.Location = new System.Drawing.Point(129, 7);
            this.ewRdbPortesPagados.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbPortesPagados.Name = "ewRdbPortesPagados";
            this.ewRdbPortesPagados.Size = new System.Drawing.Size(76, 20);
            this.ewRdbPortesPagados.TabIndex = 1;
            this.ewRdbPortesPagados.TabStop = true;
            this.ewRdbPortesPagados.Text = "Pagados";
            this.ewRdbPortesPagados.UseVisualStyleBackColor = true;
            // 
            // ewRdbPortesDebidos
            // 
            this.ewRdbPortesDebidos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbPortesDebidos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbPortesDebidos.AutoSize = true;
            this.ewRdbPortesDebidos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRdbPortesDebidos.Location = new System.Drawing.Point(11, 7);
            this.ewRdbPortesDebidos.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbPortesDebidos.Name = "ewRdbPortesDebidos";
            this.ewRdbPortesDebidos.Size = new System.Drawing.Size(72, 20);
            this.ewRdbPortesDebidos.TabIndex = 0;
            this.ewRdbPortesDebidos.TabStop = true;
            this.ewRdbPortesDebidos.Text = "Debidos";
            this.ewRdbPortesDebidos.UseVisualStyleBackColor = true;
            // 
            // ewlblPronto
            // 
            this.ewlblPronto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPronto.AutoSize = true;
            this.ewlblPronto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblPronto.Location = new System.Drawing.Point(29, 103);
            this.ewlblPronto.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblPronto.Name = "ewlblPronto";
            this.ewlblPronto.Size = new System.Drawing.Size(81, 16);
            this.ewlblPronto.TabIndex = 6;
            this.ewlblPronto.Text = "Pronto pago:";
            // 
            // ewLblTipoPortes
            // 
            this.ewLblTipoPortes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblTipoPortes.AutoSize = true;
            this.ewLblTipoPortes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblTipoPortes.Location = new System.Drawing.Point(29, 10);
            this.ewLblTipoPortes.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblTipoPortes.Name = "ewLblTipoPortes";
            this.ewLblTipoPortes.Size = new System.Drawing.Size(75, 16);
            this.ewLblTipoPortes.TabIndex = 0;
            this.ewLblTipoPortes.Text = "Tipo portes:";
            // 
            // txtAgencia
            // 
            this.txtAgencia._Alto_Despleg_Combo = 106;
            this.txtAgencia._Ancho_Despleg_Combo = 229;
            this.txtAgencia._AnchoCombo = 0;
            this.txtAgencia._Autoload_Mante_FirstValue = false;
            this.txtAgencia._Browser_Campo_Predet = "NOMBRE";
            this.txtAgencia._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAgencia._Browser_Clave = "CODIGO";
            this.txtAgencia._Browser_Database = "GESTION";
            this.txtAgencia._Browser_Tabla = "AGENCIA";
            this.txtAgencia._Browser_Titulo = "Listado de agencias";
            this.txtAgencia._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAgencia._CaracterAncho = ' ';
            this.txtAgencia._Clave = "CODIGO";
            this.txtAgencia._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAgencia._ColumnasMultiLine")));
            this.txtAgencia._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAgencia._CrearManteSiCodigoNoExiste = true;
            this.txtAgencia._Database = "GESTION";
            this.txtAgencia._DescripcionError = "";
            this.txtAgencia._DescripcionOpcional = null;
            this.txtAgencia._EditMode = false;
            this.txtAgencia._EsOpcionalConfigUser = false;
            this.txtAgencia._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAgencia._Len = 3;
            this.txtAgencia._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAgencia._ListaTodosCodigos")));
            this.txtAgencia._Mante = "AGENCIA";
            this.txtAgencia._Mensaje_No_Existe = "El código de la agencia no existe";
            this.txtAgencia._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAgencia._Mostrar_Mensaje = true;
            this.txtAgencia._Nombre = "NOMBRE";
            this.txtAgencia._PermitirConfigUser = true;
            this.txtAgencia._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAgencia._Relleno = '0';
            this.txtAgencia._Tabla = "AGENCIA";
            this.txtAgencia._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAgencia._UsuarioPermiteConfigUser = false;
            this.txtAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAgencia.Location = new System.Drawing.Point(127, 41);
            this.txtAgencia.Margin = new System.Windows.Forms.Padding(2);
            this.txtAgencia.Name = "txtAgencia";
            this.txtAgencia.Size = new System.Drawing.Size(346, 25);
            this.txtAgencia.TabIndex = 3;
            // 
            // txtIva
            // 
            this.txtIva._Alto_Despleg_Combo = 106;
            this.txtIva._Ancho_Despleg_Combo = 229;
            this.txtIva._AnchoCombo = 0;
            this.txtIva._Autoload_Mante_FirstValue = false;
            this.txtIva._Browser_Campo_Predet = "NOMBRE";
            this.txtIva._Browser_Campos = "CODIGO,NOMBRE";
            this.txtIva._Browser_Clave = "CODIGO";
            this.txtIva._Browser_Database = "GESTION";
            this.txtIva._Browser_Tabla = "TIPO_IVA";
            this.txtIva._Browser_Titulos_Campos = "Código,Nombre";
            this.txtIva._CaracterAncho = ' ';
            this.txtIva._Clave = "CODIGO";
            this.txtIva._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtIva._ColumnasMultiLine")));
            this.txtIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIva._CrearManteSiCodigoNoExiste = true;
            this.txtIva._Database = "GESTION";
            this.txtIva._DescripcionError = "";
            this.txtIva._DescripcionOpcional = null;
            this.txtIva._EditMode = false;
            this.txtIva._EsOpcionalConfigUser = false;
            this.txtIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIva._Len = 2;
            this.txtIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIva._ListaTodosCodigos")));
            this.txtIva._Mante = "TIPO_IVA";
            this.txtIva._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIva._Mostrar_Mensaje = true;
            this.txtIva._MostrarBotonesAdicionales = true;
            this.txtIva._Nombre = "NOMBRE";
            this.txtIva._PermitirConfigUser = true;
            this.txtIva._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIva._Relleno = '0';
            this.txtIva._Tabla = "TIPO_IVA";
            this.txtIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtIva._TooltipParaTextBox = null;
            this.txtIva._UsuarioPermiteConfigUser = false;
            this.txtIva._Valor_Vacio = true;
            this.txtIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIva.Location = new System.Drawing.Point(127, 70);
            this.txtIva.Margin = new System.Windows.Forms.Padding(2);
            this.txtIva.Name = "txtIva";
            this.txtIva.Size = new System.Drawing.Size(346, 25);
            this.txtIva.TabIndex = 5;
            // 
            // ewChkIvaInc
            // 
            this.ewChkIvaInc._DescripcionError = "";
            this.ewChkIvaInc._DescripcionOpcional = null;
            this.ewChkIvaInc._EditMode = false;
            this.ewChkIvaInc._EsOpcionalConfigUser = false;
            this.ewChkIvaInc._GuardarEnSettings = false;
            this.ewChkIvaInc._OpcionConfiguracion = "";
            this.ewChkIvaInc._PermitirConfigUser = true;
            this.ewChkIvaInc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChkIvaInc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChkIvaInc._UsuarioPermiteConfigUser = false;
            this.ewChkIvaInc.AutoSize = true;
            this.ewChkIvaInc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewChkIvaInc.Location = new System.Drawing.Point(32, 133);
            this.ewChkIvaInc.Margin = new System.Windows.Forms.Padding(2);
            this.ewChkIvaInc.Name = "ewChkIvaInc";
            this.ewChkIvaInc.Size = new System.Drawing.Size(93, 20);
            this.ewChkIvaInc.TabIndex = 8;
            this.ewChkIvaInc.Text = "IVA incluido";
            this.ewChkIvaInc.UseVisualStyleBackColor = true;
            // 
            // ewChkInc_Fra
            // 
            this.ewChkInc_Fra._DescripcionError = "";
            this.ewChkInc_Fra._DescripcionOpcional = null;
            this.ewChkInc_Fra._EditMode = false;
            this.ewChkInc_Fra._EsOpcionalConfigUser = false;
            this.ewChkInc_Fra._GuardarEnSettings = false;
            this.ewChkInc_Fra._OpcionConfiguracion = "";
            this.ewChkInc_Fra._PermitirConfigUser = true;
            this.ewChkInc_Fra._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChkInc_Fra._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChkInc_Fra._UsuarioPermiteConfigUser = false;
            this.ewChkInc_Fra.AutoSize = true;
            this.ewChkInc_Fra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewChkInc_Fra.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewChkInc_Fra.Location = new System.Drawing.Point(161, 132);
            this.ewChkInc_Fra.Margin = new System.Windows.Forms.Padding(2);
            this.ewChkInc_Fra.Name = "ewChkInc_Fra";
            this.ewChkInc_Fra.Size = new System.Drawing.Size(173, 20);
            this.ewChkInc_Fra.TabIndex = 9;
            this.ewChkInc_Fra.Text = "Incluir en factura de venta";
            this.ewChkInc_Fra.UseVisualStyleBackColor = true;
            // 
            // ewLblIvaAsignado
            // 
            this.ewLblIvaAsignado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblIvaAsignado.AutoSize = true;
            this.ewLblIvaAsignado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblIvaAsignado.Location = new System.Drawing.Point(29, 73);
            this.ewLblIvaAsignado.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblIvaAsignado.Name = "ewLblIvaAsignado";
            this.ewLblIvaAsignado.Size = new System.Drawing.Size(86, 16);
            this.ewLblIvaAsignado.TabIndex = 4;
            this.ewLblIvaAsignado.Text = "IVA asignado:";
            // 
            // ewChkManual
            // 
            this.ewChkManual._DescripcionError = "";
            this.ewChkManual._DescripcionOpcional = null;
            this.ewChkManual._EditMode = false;
            this.ewChkManual._EsOpcionalConfigUser = false;
            this.ewChkManual._GuardarEnSettings = false;
            this.ewChkManual._OpcionConfiguracion = "";
            this.ewChkManual._PermitirConfigUser = true;
            this.ewChkManual._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChkManual._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChkManual._UsuarioPermiteConfigUser = false;
            this.ewChkManual.AutoSize = true;
            this.ewChkManual.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewChkManual.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewChkManual.Location = new System.Drawing.Point(366, 132);
            this.ewChkManual.Margin = new System.Windows.Forms.Padding(2);
            this.ewChkManual.Name = "ewChkManual";
            this.ewChkManual.Size = new System.Drawing.Size(142, 20);
            this.ewChkManual.TabIndex = 10;
            this.ewChkManual.Text = "No recalcular portes";
            this.ewChkManual.UseVisualStyleBackColor = true;
            // 
            // ewLabelAgencia
            // 
            this.ewLabelAgencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelAgencia.AutoSize = true;
            this.ewLabelAgencia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLabelAgencia.Location = new System.Drawing.Point(29, 44);
            this.ewLabelAgencia.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLabelAgencia.Name = "ewLabelAgencia";
            this.ewLabelAgencia.Size = new System.Drawing.Size(58, 16);
            this.ewLabelAgencia.TabIndex = 2;
            this.ewLabelAgencia.Text = "Agencia:";
            // 
            // ewPanelGrid
            // 
            this.ewPanelGrid.Controls.Add(this.ewgridAlbaranes);
            this.ewPanelGrid.Controls.Add(this.ewPanelTituloAlbaranesFactura);
            this.ewPanelGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelGrid.Location = new System.Drawing.Point(3, 265);
            this.ewPanelGrid.Name = "ewPanelGrid";
            this.ewPanelGrid.Size = new System.Drawing.Size(549, 200);
            this.ewPanelGrid.TabIndex = 0;
            // 
            // ewgridAlbaranes
            // 
            this.ewgridAlbaranes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridAlbaranes._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridAlbaranes._DescripcionOpcional = null;
            this.ewgridAlbaranes._EditMode = false;
            this.ewgridAlbaranes._EsOpcionalConfigUser = false;
            this.ewgridAlbaranes._PermitirConfigUser = false;
            this.ewgridAlbaranes._UsuarioPermiteConfigUser = false;
            this.ewgridAlbaranes.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridAlbaranes.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridAlbaranes.EnableHeadersVisualStyles = false;
            this.ewgridAlbaranes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridAlbaranes.Location = new System.Drawing.Point(8, 33);
            this.ewgridAlbaranes.Name = "ewgridAlbaranes";
            this.ewgridAlbaranes.RowHeadersVisible = false;
            this.ewgridAlbaranes.Size = new System.Drawing.Size(532, 165);
            this.ewgridAlbaranes.TabIndex = 1;
            // 
            // ewPanelTituloAlbaranesFactura
            // 
            // 
            // ewPanelTituloAlbaranesFactura.customPanel
            // 
            this.ewPanelTituloAlbaranesFactura._Panel.AllowDrop = true;
            this.ewPanelTituloAlbaranesFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloAlbaranesFactura._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloAlbaranesFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAlbaranesFactura._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloAlbaranesFactura._Panel.Name = "_Panel";
            this.ewPanelTituloAlbaranesFactura._Panel.Size = new System.Drawing.Size(548, 26);
            this.ewPanelTituloAlbaranesFactura._Panel.TabIndex = 1;
            this.ewPanelTituloAlbaranesFactura._Titulo = "Portes albaranes factura";
            this.ewPanelTituloAlbaranesFactura.AllowDrop = true;
            this.ewPanelTituloAlbaranesFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAlbaranesFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAlbaranesFactura.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAlbaranesFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAlbaranesFactura.Name = "ewPanelTituloAlbaranesFactura";
            this.ewPanelTituloAlbaranesFactura.Size = new System.Drawing.Size(548, 26);
            this.ewPanelTituloAlbaranesFactura.TabIndex = 0;
            // 
            // ewpanelImportes
            // 
            this.ewpanelImportes.Controls.Add(this.ewtablelayoutpanelImportes);
            this.ewpanelImportes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImportes.Location = new System.Drawing.Point(3, 471);
            this.ewpanelImportes.Name = "ewpanelImportes";
            this.ewpanelImportes.Size = new System.Drawing.Size(548, 39);
            this.ewpanelImportes.TabIndex = 61;
            // 
            // ewtablelayoutpanelImportes
            // 
            this.ewtablelayoutpanelImportes.ColumnCount = 2;
            this.ewtablelayoutpanelImportes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelImportes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.ewtablelayoutpanelImportes.Controls.Add(this.ewpanelImporte, 0, 0);
            this.ewtablelayoutpanelImportes.Controls.Add(this.ewpanelImporteDivisa, 1, 0);
            this.ewtablelayoutpanelImportes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelImportes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelImportes.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelImportes.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelImportes.Name = "ewtablelayoutpanelImportes";
            this.ewtablelayoutpanelImportes.RowCount = 1;
            this.ewtablelayoutpanelImportes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelImportes.Size = new System.Drawing.Size(548, 39);
            this.ewtablelayoutpanelImportes.TabIndex = 90;
            // 
            // ewpanelImporte
            // 
            this.ewpanelImporte.Controls.Add(this.ewTxtImporte);
            this.ewpanelImporte.Controls.Add(this.ewLblImporte);
            this.ewpanelImporte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImporte.Location = new System.Drawing.Point(0, 0);
            this.ewpanelImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelImporte.Name = "ewpanelImporte";
            this.ewpanelImporte.Size = new System.Drawing.Size(248, 39);
            this.ewpanelImporte.TabIndex = 0;
            // 
            // ewTxtImporte
            // 
            this.ewTxtImporte._DescripcionError = "";
            this.ewTxtImporte._DescripcionOpcional = null;
            this.ewTxtImporte._EditMode = false;
            this.ewTxtImporte._ErrorValidation = false;
            this.ewTxtImporte._EsOpcionalConfigUser = false;
            this.ewTxtImporte._PermitirConfigUser = true;
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtImporte._ReadOnly = false;
            this.ewTxtImporte._SelectOnEntry = false;
            this.ewTxtImporte._Tooltip = "";
            this.ewTxtImporte._UsuarioPermiteConfigUser = false;
            this.ewTxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTxtImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtImporte.Location = new System.Drawing.Point(126, 8);
            this.ewTxtImporte.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtImporte.Name = "ewTxtImporte";
            this.ewTxtImporte.Size = new System.Drawing.Size(102, 22);
            this.ewTxtImporte.TabIndex = 1;
            this.ewTxtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewLblImporte
            // 
            this.ewLblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblImporte.AutoSize = true;
            this.ewLblImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblImporte.Location = new System.Drawing.Point(28, 11);
            this.ewLblImporte.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblImporte.Name = "ewLblImporte";
            this.ewLblImporte.Size = new System.Drawing.Size(54, 16);
            this.ewLblImporte.TabIndex = 0;
            this.ewLblImporte.Text = "Importe:";
            // 
            // ewpanelImporteDivisa
            // 
            this.ewpanelImporteDivisa.Controls.Add(this.ewTxtDivisa);
            this.ewpanelImporteDivisa.Controls.Add(this.ewLblImporteDiv);
            this.ewpanelImporteDivisa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImporteDivisa.Location = new System.Drawing.Point(248, 0);
            this.ewpanelImporteDivisa.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelImporteDivisa.Name = "ewpanelImporteDivisa";
            this.ewpanelImporteDivisa.Size = new System.Drawing.Size(300, 39);
            this.ewpanelImporteDivisa.TabIndex = 1;
            // 
            // ewTxtDivisa
            // 
            this.ewTxtDivisa._DescripcionError = "";
            this.ewTxtDivisa._DescripcionOpcional = null;
            this.ewTxtDivisa._EditMode = false;
            this.ewTxtDivisa._ErrorValidation = false;
            this.ewTxtDivisa._EsOpcionalConfigUser = false;
            this.ewTxtDivisa._PermitirConfigUser = true;
            this.ewTxtDivisa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtDivisa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtDivisa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtDivisa._ReadOnly = false;
            this.ewTxtDivisa._SelectOnEntry = false;
            this.ewTxtDivisa._Tooltip = "";
            this.ewTxtDivisa._UsuarioPermiteConfigUser = false;
            this.ewTxtDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtDivisa.Location = new System.Drawing.Point(169, 9);
            this.ewTxtDivisa.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtDivisa.Name = "ewTxtDivisa";
            this.ewTxtDivisa.Size = new System.Drawing.Size(90, 22);
            this.ewTxtDivisa.TabIndex = 1;
            this.ewTxtDivisa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtDivisa.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewLblImporteDiv
            // 
            this.ewLblImporteDiv._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblImporteDiv.AutoSize = true;
            this.ewLblImporteDiv.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblImporteDiv.Location = new System.Drawing.Point(18, 12);
            this.ewLblImporteDiv.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblImporteDiv.Name = "ewLblImporteDiv";
            this.ewLblImporteDiv.Size = new System.Drawing.Size(90, 16);
            this.ewLblImporteDiv.TabIndex = 0;
            this.ewLblImporteDiv.Text = "Importe divisa:";
            // 
            // ewPanelIntrastat
            // 
            this.ewPanelIntrastat.Controls.Add(this.ewbtnGastos);
            this.ewPanelIntrastat.Controls.Add(this.ewbtnTriangular);
            this.ewPanelIntrastat.Controls.Add(this.ewchTriangular);
            this.ewPanelIntrastat.Controls.Add(this.ewPanelIntrastat1);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtKmFrontera);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtGastosNF);
            this.ewPanelIntrastat.Controls.Add(this.ewLblKmFrontera);
            this.ewPanelIntrastat.Controls.Add(this.ewLblGastosNF);
            this.ewPanelIntrastat.Controls.Add(this.ewLblKmDestino);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtKmDestino);
            this.ewPanelIntrastat.Controls.Add(this.ewLblCondiEntrega);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtCondEntrega);
            this.ewPanelIntrastat.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelIntrastat.Location = new System.Drawing.Point(3, 516);
            this.ewPanelIntrastat.Name = "ewPanelIntrastat";
            this.ewPanelIntrastat.Size = new System.Drawing.Size(549, 118);
            this.ewPanelIntrastat.TabIndex = 62;
            // 
            // ewbtnGastos
            // 
            this.ewbtnGastos._NavegadorExterno = false;
            this.ewbtnGastos._UrlMasInformacion = null;
            this.ewbtnGastos._UrlWeb = null;
            this.ewbtnGastos.Location = new System.Drawing.Point(522, 56);
            this.ewbtnGastos.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtnGastos.Name = "ewbtnGastos";
            this.ewbtnGastos.Size = new System.Drawing.Size(27, 27);
            this.ewbtnGastos.TabIndex = 96;
            // 
            // ewbtnTriangular
            // 
            this.ewbtnTriangular._NavegadorExterno = false;
            this.ewbtnTriangular._UrlMasInformacion = null;
            this.ewbtnTriangular._UrlWeb = null;
            this.ewbtnTriangular.Location = new System.Drawing.Point(178, 31);
            this.ewbtnTriangular.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtnTriangular.Name = "ewbtnTriangular";
            this.ewbtnTriangular.Size = new System.Drawing.Size(27, 27);
            this.ewbtnTriangular.TabIndex = 95;
            // 
            // ewchTriangular
            // 
            this.ewchTriangular._DescripcionError = "";
            this.ewchTriangular._DescripcionOpcional = null;
            this.ewchTriangular._EditMode = false;
            this.ewchTriangular._EsOpcionalConfigUser = false;
            this.ewchTriangular._GuardarEnSettings = false;
            this.ewchTriangular._OpcionConfiguracion = "";
            this.ewchTriangular._PermitirConfigUser = true;
            this.ewchTriangular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchTriangular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchTriangular._UsuarioPermiteConfigUser = false;
            this.ewchTriangular.AutoSize = true;
            this.ewchTriangular.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchTriangular.Location = new System.Drawing.Point(32, 35);
            this.ewchTriangular.Margin = new System.Windows.Forms.Padding(2);
            this.ewchTriangular.Name = "ewchTriangular";
            this.ewchTriangular.Size = new System.Drawing.Size(142, 20);
            this.ewchTriangular.TabIndex = 93;
            this.ewchTriangular.Text = "Operación triangular";
            this.ewchTriangular.UseVisualStyleBackColor = true;
            this.ewchTriangular.CheckedChanged += new System.EventHandler(this.ewchTriangular_CheckedChanged);
            // 
            // ewPanelIntrastat1
            // 
            // 
            // ewPanelIntrastat1.customPanel
            // 
            this.ewPanelIntrastat1._Panel.AllowDrop = true;
            this.ewPanelIntrastat1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelIntrastat1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelIntrastat1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelIntrastat1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelIntrastat1._Panel.Name = "_Panel";
            this.ewPanelIntrastat1._Panel.Size = new System.Drawing.Size(548, 26);
            this.ewPanelIntrastat1._Panel.TabIndex = 1;
            this.ewPanelIntrastat1._Titulo = "Intrastat";
            this.ewPanelIntrastat1.AllowDrop = true;
            this.ewPanelIntrastat1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelIntrastat1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelIntrastat1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelIntrastat1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIntrastat1.Name = "ewPanelIntrastat1";
            this.ewPanelIntrastat1.Size = new System.Drawing.Size(548, 26);
            this.ewPanelIntrastat1.TabIndex = 0;
            // 
            // ewTxtKmFrontera
            // 
            this.ewTxtKmFrontera._DescripcionError = "";
            this.ewTxtKmFrontera._DescripcionOpcional = null;
            this.ewTxtKmFrontera._EditMode = false;
            this.ewTxtKmFrontera._ErrorValidation = false;
            this.ewTxtKmFrontera._EsOpcionalConfigUser = false;
            this.ewTxtKmFrontera._PermitirConfigUser = true;
            this.ewTxtKmFrontera._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtKmFrontera._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtKmFrontera._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtKmFrontera._ReadOnly = false;
            this.ewTxtKmFrontera._SelectOnEntry = true;
            this.ewTxtKmFrontera._Tooltip = "";
            this.ewTxtKmFrontera._UsuarioPermiteConfigUser = false;
            this.ewTxtKmFrontera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtKmFrontera.Location = new System.Drawing.Point(416, 88);
            this.ewTxtKmFrontera.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtKmFrontera.Name = "ewTxtKmFrontera";
            this.ewTxtKmFrontera.Size = new System.Drawing.Size(105, 24);
            this.ewTxtKmFrontera.TabIndex = 8;
            this.ewTxtKmFrontera.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtKmFrontera.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewTxtGastosNF
            // 
            this.ewTxtGastosNF._DescripcionError = "";
            this.ewTxtGastosNF._DescripcionOpcional = null;
            this.ewTxtGastosNF._EditMode = false;
            this.ewTxtGastosNF._ErrorValidation = false;
            this.ewTxtGastosNF._EsOpcionalConfigUser = false;
            this.ewTxtGastosNF._PermitirConfigUser = true;
            this.ewTxtGastosNF._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtGastosNF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtGastosNF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtGastosNF._ReadOnly = false;
            this.ewTxtGastosNF._SelectOnEntry = true;
            this.ewTxtGastosNF._Tooltip = "";
            this.ewTxtGastosNF._UsuarioPermiteConfigUser = false;
            this.ewTxtGastosNF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtGastosNF.Location = new System.Drawing.Point(416, 58);
            this.ewTxtGastosNF.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtGastosNF.Name = "ewTxtGastosNF";
            this.ewTxtGastosNF.Size = new System.Drawing.Size(105, 24);
            this.ewTxtGastosNF.TabIndex = 4;
            this.ewTxtGastosNF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtGastosNF.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewLblKmFrontera
            // 
            this.ewLblKmFrontera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblKmFrontera.AutoSize = true;
            this.ewLblKmFrontera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblKmFrontera.Location = new System.Drawing.Point(277, 90);
            this.ewLblKmFrontera.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblKmFrontera.Name = "ewLblKmFrontera";
            this.ewLblKmFrontera.Size = new System.Drawing.Size(116, 17);
            this.ewLblKmFrontera.TabIndex = 7;
            this.ewLblKmFrontera.Text = "Km hasta frontera:";
            // 
            // ewLblGastosNF
            // 
            this.ewLblGastosNF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblGastosNF.AutoSize = true;
            this.ewLblGastosNF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblGastosNF.Location = new System.Drawing.Point(276, 63);
            this.ewLblGastosNF.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblGastosNF.Name = "ewLblGastosNF";
            this.ewLblGastosNF.Size = new System.Drawing.Size(136, 17);
            this.ewLblGastosNF.TabIndex = 3;
            this.ewLblGastosNF.Text = "Gastos no facturados:";
            // 
            // ewLblKmDestino
            // 
            this.ewLblKmDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblKmDestino.AutoSize = true;
            this.ewLblKmDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblKmDestino.Location = new System.Drawing.Point(29, 90);
            this.ewLblKmDestino.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblKmDestino.Name = "ewLblKmDestino";
            this.ewLblKmDestino.Size = new System.Drawing.Size(112, 17);
            this.ewLblKmDestino.TabIndex = 5;
            this.ewLblKmDestino.Text = "Km hasta destino:";
            // 
            // ewTxtKmDestino
            // 
            this.ewTxtKmDestino._DescripcionError = "";
            this.ewTxtKmDestino._DescripcionOpcional = null;
            this.ewTxtKmDestino._EditMode = false;
            this.ewTxtKmDestino._ErrorValidation = false;
            this.ewTxtKmDestino._EsOpcionalConfigUser = false;
            this.ewTxtKmDestino._PermitirConfigUser = true;
            this.ewTxtKmDestino._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtKmDestino._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtKmDestino._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtKmDestino._ReadOnly = false;
            this.ewTxtKmDestino._SelectOnEntry = true;
            this.ewTxtKmDestino._Tooltip = "";
            this.ewTxtKmDestino._UsuarioPermiteConfigUser = false;
            this.ewTxtKmDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtKmDestino.Location = new System.Drawing.Point(161, 88);
            this.ewTxtKmDestino.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtKmDestino.Name = "ewTxtKmDestino";
            this.ewTxtKmDestino.Size = new System.Drawing.Size(105, 24);
            this.ewTxtKmDestino.TabIndex = 6;
            this.ewTxtKmDestino.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtKmDestino.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewLblCondiEntrega
            // 
            this.ewLblCondiEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblCondiEntrega.AutoSize = true;
            this.ewLblCondiEntrega.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblCondiEntrega.Location = new System.Drawing.Point(29, 63);
            this.ewLblCondiEntrega.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblCondiEntrega.Name = "ewLblCondiEntrega";
            this.ewLblCondiEntrega.Size = new System.Drawing.Size(129, 16);
            this.ewLblCondiEntrega.TabIndex = 1;
            this.ewLblCondiEntrega.Text = "Condiciones entrega:";
            // 
            // ewTxtCondEntrega
            // 
            this.ewTxtCondEntrega._CanChangeStyle = false;
            this.ewTxtCondEntrega._DescripcionError = "";
            this.ewTxtCondEntrega._DescripcionOpcional = null;
            this.ewTxtCondEntrega._EditMode = false;
            this.ewTxtCondEntrega._ErrorValidation = false;
            this.ewTxtCondEntrega._EsOpcionalConfigUser = false;
            this.ewTxtCondEntrega._NoMostrarTecladoTactil = false;
            this.ewTxtCondEntrega._PasswordChar = '\0';
            this.ewTxtCondEntrega._PermitirConfigUser = true;
            this.ewTxtCondEntrega._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtCondEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtCondEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtCondEntrega._SoloNumeros = false;
            this.ewTxtCondEntrega._Tactil_Teclat_Numeric = false;
            this.ewTxtCondEntrega._Tooltip = "";
            this.ewTxtCondEntrega._UsuarioPermiteConfigUser = false;
            this.ewTxtCondEntrega.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtCondEntrega.Location = new System.Drawing.Point(161, 60);
            this.ewTxtCondEntrega.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtCondEntrega.MaxLength = 3;
            this.ewTxtCondEntrega.Name = "ewTxtCondEntrega";
            this.ewTxtCondEntrega.Size = new System.Drawing.Size(105, 22);
            this.ewTxtCondEntrega.TabIndex = 2;
            // 
            // PortesDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Name = "PortesDoc";
            this.Size = new System.Drawing.Size(555, 637);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelTituloDatosDocumento.ResumeLayout(false);
            this.ewPanelCabecera.ResumeLayout(false);
            this.ewPanelCabecera.PerformLayout();
            this.ewPanelDetalle.ResumeLayout(false);
            this.ewPanelDetalle.PerformLayout();
            this.ewpanelProntoPago.ResumeLayout(false);
            this.ewpanelProntoPago.PerformLayout();
            this.ewpanelTipoPortes.ResumeLayout(false);
            this.ewpanelTipoPortes.PerformLayout();
            this.ewPanelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAlbaranes)).EndInit();
            this.ewPanelTituloAlbaranesFactura.ResumeLayout(false);
            this.ewpanelImportes.ResumeLayout(false);
            this.ewtablelayoutpanelImportes.ResumeLayout(false);
            this.ewpanelImporte.ResumeLayout(false);
            this.ewpanelImporte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtImporte)).EndInit();
            this.ewpanelImporteDivisa.ResumeLayout(false);
            this.ewpanelImporteDivisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtDivisa)).EndInit();
            this.ewPanelIntrastat.ResumeLayout(false);
            this.ewPanelIntrastat.PerformLayout();
            this.ewPanelIntrastat1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtKmFrontera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtGastosNF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtKmDestino)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.botones.UserControls.btInfo ewbtnGastos;
        private brinoria.botones.UserControls.btInfo ewbtnTriangular;
    }
}
