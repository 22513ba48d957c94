namespace brinoria.cliente
{
  partial class frmLimiteCredito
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLimiteCredito));
      this.btImprimir = new brinoria.objetos.ewbutton();
      this.btActLimCred = new brinoria.objetos.ewbutton();
      this.txtCliente = new brinoria.objetos.ewtextbox();
      this.lblEnEuros = new brinoria.objetos.ewlabel();
      this.ewlabel1 = new brinoria.objetos.ewlabel();
      this.lblDivisa = new brinoria.objetos.ewlabel();
      this.ewPanelConceptos = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewpanel = new brinoria.objetos.ewpanel();
      this.txtPendCont2 = new brinoria.objetos.ewtextbox();
      this.txtPendCont1 = new brinoria.objetos.ewtextbox();
      this.btFacturasPendCont = new brinoria.objetos.ewbutton();
      this.lblFactPendCont = new brinoria.objetos.ewlabel();
      this.ewlabel4 = new brinoria.objetos.ewlabel();
      this.ewlabel6 = new brinoria.objetos.ewlabel();
      this.txtRemesas1 = new brinoria.objetos.ewtextbox();
      this.btFacturasPendCobRemesas = new brinoria.objetos.ewbutton();
      this.btFacturasPend = new brinoria.objetos.ewbutton();
      this.btFacturasNeg = new brinoria.objetos.ewbutton();
      this.txtRemesas2 = new brinoria.objetos.ewtextbox();
      this.ewlabel5 = new brinoria.objetos.ewlabel();
      this.txtNegociacion2 = new brinoria.objetos.ewtextbox();
      this.txtFacturas1 = new brinoria.objetos.ewtextbox();
      this.txtNegociacion1 = new brinoria.objetos.ewtextbox();
      this.txtFacturas2 = new brinoria.objetos.ewtextbox();
      this.ewlabel2 = new brinoria.objetos.ewlabel();
      this.txtAlbaran1 = new brinoria.objetos.ewtextbox();
      this.txtAlbaran2 = new brinoria.objetos.ewtextbox();
      this.ewlabel3 = new brinoria.objetos.ewlabel();
      this.txtPedidos2 = new brinoria.objetos.ewtextbox();
      this.btAlbaranesPend = new brinoria.objetos.ewbutton();
      this.btPedidosPend = new brinoria.objetos.ewbutton();
      this.txtPedidos1 = new brinoria.objetos.ewtextbox();
      this.ewPanelImpagos = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.txtEfectos2 = new brinoria.objetos.ewtextbox();
      this.lblImpagos = new brinoria.objetos.ewlabel();
      this.ewlabel8 = new brinoria.objetos.ewlabel();
      this.txtTotalImpagos1 = new brinoria.objetos.ewtextbox();
      this.txtTotalImpagos2 = new brinoria.objetos.ewtextbox();
      this.txtEfectos1 = new brinoria.objetos.ewtextbox();
      this.ewPanelTotales = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewlabel10 = new brinoria.objetos.ewlabel();
      this.txtTotal2 = new brinoria.objetos.ewtextbox();
      this.txtTotal1 = new brinoria.objetos.ewtextbox();
      this.ewlabel11 = new brinoria.objetos.ewlabel();
      this.txtCredito1 = new brinoria.objetos.ewtextbox();
      this.txtLimite2 = new brinoria.objetos.ewtextbox();
      this.txtCredito2 = new brinoria.objetos.ewtextbox();
      this.txtLimite1 = new brinoria.objetos.ewtextbox();
      this.ewlabel9 = new brinoria.objetos.ewlabel();
      this.ewlabel12 = new brinoria.objetos.ewlabel();
      this.txtFechaCambio = new brinoria.objetos.ewdatetime();
      this.ewlabel13 = new brinoria.objetos.ewlabel();
      this.numCambio = new brinoria.objetos.ewnumericupdown();
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
      this.ewPanelConceptos._Panel.SuspendLayout();
      this.ewPanelConceptos.SuspendLayout();
      this.ewpanel.SuspendLayout();
      this.ewPanelImpagos._Panel.SuspendLayout();
      this.ewPanelImpagos.SuspendLayout();
      this.ewPanelTotales._Panel.SuspendLayout();
      this.ewPanelTotales.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCambio)).BeginInit();
      this.SuspendLayout();
      // 
      // btSalir1
      // 
      this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
      this.btSalir1.Location = new System.Drawing.Point(525, 517);
      this.btSalir1.TabIndex = 6;
      // 
      // btImprimir
      // 
      this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btImprimir._TeclaRapida = brinoria.formul.TeclasRapidas.Control_A;
      this.btImprimir._Tooltip = "";
      this.btImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
      this.btImprimir.Location = new System.Drawing.Point(210, 517);
      this.btImprimir.Name = "btImprimir";
      this.btImprimir.Size = new System.Drawing.Size(99, 40);
      this.btImprimir.TabIndex = 5;
      this.btImprimir.Text = "Im&primir";
      this.btImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btImprimir.UseVisualStyleBackColor = true;
      this.btImprimir.Click += new System.EventHandler(this.BtImprimir_Click);
      // 
      // btActLimCred
      // 
      this.btActLimCred._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btActLimCred._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btActLimCred._TeclaRapida = brinoria.formul.TeclasRapidas.Control_A;
      this.btActLimCred._Tooltip = "";
      this.btActLimCred.Font = new System.Drawing.Font("Arial", 9.5F);
      this.btActLimCred.Location = new System.Drawing.Point(13, 517);
      this.btActLimCred.Name = "btActLimCred";
      this.btActLimCred.Size = new System.Drawing.Size(193, 40);
      this.btActLimCred.TabIndex = 4;
      this.btActLimCred.Text = "&Actualizar límite de crédito";
      this.btActLimCred.UseVisualStyleBackColor = true;
      this.btActLimCred.Click += new System.EventHandler(this.BtActLimCred_Click);
      // 
      // txtCliente
      // 
      this.txtCliente._CanChangeStyle = true;
      this.txtCliente._ErrorValidation = false;
      this.txtCliente._NoMostrarTecladoTactil = false;
      this.txtCliente._PasswordChar = '\0';
      this.txtCliente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtCliente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtCliente._SoloNumeros = false;
      this.txtCliente._Tactil_Teclat_Numeric = false;
      this.txtCliente._Tooltip = "";
      this.txtCliente.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtCliente.Location = new System.Drawing.Point(77, 11);
      this.txtCliente.Name = "txtCliente";
      this.txtCliente.ReadOnly = true;
      this.txtCliente.Size = new System.Drawing.Size(537, 22);
      this.txtCliente.TabIndex = 1;
      this.txtCliente.TabStop = false;
      // 
      // lblEnEuros
      // 
      this.lblEnEuros.AutoSize = true;
      this.lblEnEuros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEnEuros.Location = new System.Drawing.Point(428, 71);
      this.lblEnEuros.Name = "lblEnEuros";
      this.lblEnEuros.Size = new System.Drawing.Size(37, 16);
      this.lblEnEuros.TabIndex = 19;
      this.lblEnEuros.Text = "Euro";
      // 
      // ewlabel1
      // 
      this.ewlabel1.AutoSize = true;
      this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel1.Location = new System.Drawing.Point(12, 14);
      this.ewlabel1.Name = "ewlabel1";
      this.ewlabel1.Size = new System.Drawing.Size(48, 16);
      this.ewlabel1.TabIndex = 0;
      this.ewlabel1.Text = "Cliente";
      // 
      // lblDivisa
      // 
      this.lblDivisa.AutoSize = true;
      this.lblDivisa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDivisa.Location = new System.Drawing.Point(536, 72);
      this.lblDivisa.Name = "lblDivisa";
      this.lblDivisa.Size = new System.Drawing.Size(46, 16);
      this.lblDivisa.TabIndex = 20;
      this.lblDivisa.Text = "Divisa";
      // 
      // ewPanelConceptos
      // 
      this.ewPanelConceptos._Panel.AllowDrop = true;
      this.ewPanelConceptos._Panel.Controls.Add(this.ewpanel);
      this.ewPanelConceptos._Panel.Controls.Add(this.ewlabel2);
      this.ewPanelConceptos._Panel.Controls.Add(this.txtAlbaran1);
      this.ewPanelConceptos._Panel.Controls.Add(this.txtAlbaran2);
      this.ewPanelConceptos._Panel.Controls.Add(this.ewlabel3);
      this.ewPanelConceptos._Panel.Controls.Add(this.txtPedidos2);
      this.ewPanelConceptos._Panel.Controls.Add(this.btAlbaranesPend);
      this.ewPanelConceptos._Panel.Controls.Add(this.btPedidosPend);
      this.ewPanelConceptos._Panel.Controls.Add(this.txtPedidos1);
      this.ewPanelConceptos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelConceptos._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewPanelConceptos._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelConceptos._Panel.Margin = new System.Windows.Forms.Padding(4);
      this.ewPanelConceptos._Panel.Name = "_Panel";
      this.ewPanelConceptos._Panel.Size = new System.Drawing.Size(602, 191);
      this.ewPanelConceptos._Panel.TabIndex = 1;
      this.ewPanelConceptos._Titulo = "Documentos";
      this.ewPanelConceptos.AllowDrop = true;
      this.ewPanelConceptos.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelConceptos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelConceptos.Location = new System.Drawing.Point(13, 94);
      this.ewPanelConceptos.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelConceptos.Name = "ewPanelConceptos";
      this.ewPanelConceptos.Size = new System.Drawing.Size(602, 191);
      this.ewPanelConceptos.TabIndex = 1;
      // 
      // ewpanel
      // 
      this.ewpanel.Controls.Add(this.txtPendCont2);
      this.ewpanel.Controls.Add(this.txtPendCont1);
      this.ewpanel.Controls.Add(this.btFacturasPendCont);
      this.ewpanel.Controls.Add(this.lblFactPendCont);
      this.ewpanel.Controls.Add(this.ewlabel4);
      this.ewpanel.Controls.Add(this.ewlabel6);
      this.ewpanel.Controls.Add(this.txtRemesas1);
      this.ewpanel.Controls.Add(this.btFacturasPendCobRemesas);
      this.ewpanel.Controls.Add(this.btFacturasPend);
      this.ewpanel.Controls.Add(this.btFacturasNeg);
      this.ewpanel.Controls.Add(this.txtRemesas2);
      this.ewpanel.Controls.Add(this.ewlabel5);
      this.ewpanel.Controls.Add(this.txtNegociacion2);
      this.ewpanel.Controls.Add(this.txtFacturas1);
      this.ewpanel.Controls.Add(this.txtNegociacion1);
      this.ewpanel.Controls.Add(this.txtFacturas2);
      this.ewpanel.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewpanel.Location = new System.Drawing.Point(1, 75);
      this.ewpanel.Name = "ewpanel";
      this.ewpanel.Size = new System.Drawing.Size(598, 110);
      this.ewpanel.TabIndex = 7;
      // 
      // txtPendCont2
      // 
      this.txtPendCont2._CanChangeStyle = true;
      this.txtPendCont2._ErrorValidation = false;
      this.txtPendCont2._NoMostrarTecladoTactil = false;
      this.txtPendCont2._PasswordChar = '\0';
      this.txtPendCont2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtPendCont2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtPendCont2._SoloNumeros = false;
      this.txtPendCont2._Tactil_Teclat_Numeric = false;
      this.txtPendCont2._Tooltip = "";
      this.txtPendCont2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtPendCont2.Location = new System.Drawing.Point(492, 3);
      this.txtPendCont2.Name = "txtPendCont2";
      this.txtPendCont2.ReadOnly = true;
      this.txtPendCont2.Size = new System.Drawing.Size(100, 22);
      this.txtPendCont2.TabIndex = 13;
      this.txtPendCont2.TabStop = false;
      this.txtPendCont2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtPendCont1
      // 
      this.txtPendCont1._CanChangeStyle = true;
      this.txtPendCont1._ErrorValidation = false;
      this.txtPendCont1._NoMostrarTecladoTactil = false;
      this.txtPendCont1._PasswordChar = '\0';
      this.txtPendCont1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtPendCont1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtPendCont1._SoloNumeros = false;
      this.txtPendCont1._Tactil_Teclat_Numeric = false;
      this.txtPendCont1._Tooltip = "";
      this.txtPendCont1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtPendCont1.Location = new System.Drawing.Point(382, 3);
      this.txtPendCont1.Name = "txtPendCont1";
      this.txtPendCont1.ReadOnly = true;
      this.txtPendCont1.Size = new System.Drawing.Size(100, 22);
      this.txtPendCont1.TabIndex = 12;
      this.txtPendCont1.TabStop = false;
      this.txtPendCont1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btFacturasPendCont
      // 
      this.btFacturasPendCont._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btFacturasPendCont._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btFacturasPendCont._TeclaRapida = brinoria.formul.TeclasRapidas.Control_C;
      this.btFacturasPendCont._Tooltip = "Ver facturas pendientes de cobro";
      this.btFacturasPendCont.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btFacturasPendCont.Location = new System.Drawing.Point(356, 3);
      this.btFacturasPendCont.Name = "btFacturasPendCont";
      this.btFacturasPendCont.Size = new System.Drawing.Size(22, 22);
      this.btFacturasPendCont.TabIndex = 11;
      this.btFacturasPendCont.Text = "&C";
      this.btFacturasPendCont.UseVisualStyleBackColor = true;
      this.btFacturasPendCont.Click += new System.EventHandler(this.btFacturasPendCont_Click);
      // 
      // lblFactPendCont
      // 
      this.lblFactPendCont.AutoSize = true;
      this.lblFactPendCont.Font = new System.Drawing.Font("Arial", 9.5F);
      this.lblFactPendCont.Location = new System.Drawing.Point(8, 6);
      this.lblFactPendCont.Name = "lblFactPendCont";
      this.lblFactPendCont.Size = new System.Drawing.Size(214, 16);
      this.lblFactPendCont.TabIndex = 10;
      this.lblFactPendCont.Text = "Facturas pendientes de contabilizar";
      // 
      // ewlabel4
      // 
      this.ewlabel4.AutoSize = true;
      this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel4.Location = new System.Drawing.Point(8, 31);
      this.ewlabel4.Name = "ewlabel4";
      this.ewlabel4.Size = new System.Drawing.Size(180, 16);
      this.ewlabel4.TabIndex = 0;
      this.ewlabel4.Text = "Facturas pendientes de cobro";
      // 
      // ewlabel6
      // 
      this.ewlabel6.AutoSize = true;
      this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel6.Location = new System.Drawing.Point(8, 84);
      this.ewlabel6.Name = "ewlabel6";
      this.ewlabel6.Size = new System.Drawing.Size(262, 16);
      this.ewlabel6.TabIndex = 8;
      this.ewlabel6.Text = "Fras. ptes. de cobro en remesas y pagarés ";
      // 
      // txtRemesas1
      // 
      this.txtRemesas1._CanChangeStyle = true;
      this.txtRemesas1._ErrorValidation = false;
      this.txtRemesas1._NoMostrarTecladoTactil = false;
      this.txtRemesas1._PasswordChar = '\0';
      this.txtRemesas1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtRemesas1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtRemesas1._SoloNumeros = false;
      this.txtRemesas1._Tactil_Teclat_Numeric = false;
      this.txtRemesas1._Tooltip = "";
      this.txtRemesas1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtRemesas1.Location = new System.Drawing.Point(382, 81);
      this.txtRemesas1.Name = "txtRemesas1";
      this.txtRemesas1.ReadOnly = true;
      this.txtRemesas1.Size = new System.Drawing.Size(100, 22);
      this.txtRemesas1.TabIndex = 8;
      this.txtRemesas1.TabStop = false;
      this.txtRemesas1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btFacturasPendCobRemesas
      // 
      this.btFacturasPendCobRemesas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btFacturasPendCobRemesas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btFacturasPendCobRemesas._TeclaRapida = brinoria.formul.TeclasRapidas.Control_R;
      this.btFacturasPendCobRemesas._Tooltip = "Ver facturas pendientes de cobro en remesas y pagarés";
      this.btFacturasPendCobRemesas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btFacturasPendCobRemesas.Location = new System.Drawing.Point(356, 81);
      this.btFacturasPendCobRemesas.Name = "btFacturasPendCobRemesas";
      this.btFacturasPendCobRemesas.Size = new System.Drawing.Size(22, 22);
      this.btFacturasPendCobRemesas.TabIndex = 7;
      this.btFacturasPendCobRemesas.Text = "&R";
      this.btFacturasPendCobRemesas.UseVisualStyleBackColor = true;
      this.btFacturasPendCobRemesas.Click += new System.EventHandler(this.BtFacturasPendCobRemesas_Click);
      // 
      // btFacturasPend
      // 
      this.btFacturasPend._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btFacturasPend._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btFacturasPend._TeclaRapida = brinoria.formul.TeclasRapidas.Control_F;
      this.btFacturasPend._Tooltip = "Ver facturas pendientes de cobro";
      this.btFacturasPend.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btFacturasPend.Location = new System.Drawing.Point(356, 29);
      this.btFacturasPend.Name = "btFacturasPend";
      this.btFacturasPend.Size = new System.Drawing.Size(22, 22);
      this.btFacturasPend.TabIndex = 1;
      this.btFacturasPend.Text = "&F";
      this.btFacturasPend.UseVisualStyleBackColor = true;
      this.btFacturasPend.Click += new System.EventHandler(this.BtFacturasPend_Click);
      // 
      // btFacturasNeg
      // 
      this.btFacturasNeg._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btFacturasNeg._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btFacturasNeg._TeclaRapida = brinoria.formul.TeclasRapidas.Control_N;
      this.btFacturasNeg._Tooltip = "Ver facturas en negociación de cobro";
      this.btFacturasNeg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btFacturasNeg.Location = new System.Drawing.Point(356, 55);
      this.btFacturasNeg.Name = "btFacturasNeg";
      this.btFacturasNeg.Size = new System.Drawing.Size(22, 22);
      this.btFacturasNeg.TabIndex = 4;
      this.btFacturasNeg.Text = "&N";
      this.btFacturasNeg.UseVisualStyleBackColor = true;
      this.btFacturasNeg.Click += new System.EventHandler(this.BtFacturasNeg_Click);
      // 
      // txtRemesas2
      // 
      this.txtRemesas2._CanChangeStyle = true;
      this.txtRemesas2._ErrorValidation = false;
      this.txtRemesas2._NoMostrarTecladoTactil = false;
      this.txtRemesas2._PasswordChar = '\0';
      this.txtRemesas2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtRemesas2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtRemesas2._SoloNumeros = false;
      this.txtRemesas2._Tactil_Teclat_Numeric = false;
      this.txtRemesas2._Tooltip = "";
      this.txtRemesas2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtRemesas2.Location = new System.Drawing.Point(492, 81);
      this.txtRemesas2.Name = "txtRemesas2";
      this.txtRemesas2.ReadOnly = true;
      this.txtRemesas2.Size = new System.Drawing.Size(100, 22);
      this.txtRemesas2.TabIndex = 9;
      this.txtRemesas2.TabStop = false;
      this.txtRemesas2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ewlabel5
      // 
      this.ewlabel5.AutoSize = true;
      this.ewlabel5.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel5.Location = new System.Drawing.Point(8, 58);
      this.ewlabel5.Name = "ewlabel5";
      this.ewlabel5.Size = new System.Drawing.Size(204, 16);
      this.ewlabel5.TabIndex = 7;
      this.ewlabel5.Text = "Facturas en negociación de cobro";
      // 
      // txtNegociacion2
      // 
      this.txtNegociacion2._CanChangeStyle = true;
      this.txtNegociacion2._ErrorValidation = false;
      this.txtNegociacion2._NoMostrarTecladoTactil = false;
      this.txtNegociacion2._PasswordChar = '\0';
      this.txtNegociacion2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtNegociacion2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtNegociacion2._SoloNumeros = false;
      this.txtNegociacion2._Tactil_Teclat_Numeric = false;
      this.txtNegociacion2._Tooltip = "";
      this.txtNegociacion2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtNegociacion2.Location = new System.Drawing.Point(492, 55);
      this.txtNegociacion2.Name = "txtNegociacion2";
      this.txtNegociacion2.ReadOnly = true;
      this.txtNegociacion2.Size = new System.Drawing.Size(100, 22);
      this.txtNegociacion2.TabIndex = 6;
      this.txtNegociacion2.TabStop = false;
      this.txtNegociacion2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtFacturas1
      // 
      this.txtFacturas1._CanChangeStyle = true;
      this.txtFacturas1._ErrorValidation = false;
      this.txtFacturas1._NoMostrarTecladoTactil = false;
      this.txtFacturas1._PasswordChar = '\0';
      this.txtFacturas1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtFacturas1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtFacturas1._SoloNumeros = false;
      this.txtFacturas1._Tactil_Teclat_Numeric = false;
      this.txtFacturas1._Tooltip = "";
      this.txtFacturas1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtFacturas1.Location = new System.Drawing.Point(382, 29);
      this.txtFacturas1.Name = "txtFacturas1";
      this.txtFacturas1.ReadOnly = true;
      this.txtFacturas1.Size = new System.Drawing.Size(100, 22);
      this.txtFacturas1.TabIndex = 2;
      this.txtFacturas1.TabStop = false;
      this.txtFacturas1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtNegociacion1
      // 
      this.txtNegociacion1._CanChangeStyle = true;
      this.txtNegociacion1._ErrorValidation = false;
      this.txtNegociacion1._NoMostrarTecladoTactil = false;
      this.txtNegociacion1._PasswordChar = '\0';
      this.txtNegociacion1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtNegociacion1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtNegociacion1._SoloNumeros = false;
      this.txtNegociacion1._Tactil_Teclat_Numeric = false;
      this.txtNegociacion1._Tooltip = "";
      this.txtNegociacion1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtNegociacion1.Location = new System.Drawing.Point(382, 55);
      this.txtNegociacion1.Name = "txtNegociacion1";
      this.txtNegociacion1.ReadOnly = true;
      this.txtNegociacion1.Size = new System.Drawing.Size(100, 22);
      this.txtNegociacion1.TabIndex = 5;
      this.txtNegociacion1.TabStop = false;
      this.txtNegociacion1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtFacturas2
      // 
      this.txtFacturas2._CanChangeStyle = true;
      this.txtFacturas2._ErrorValidation = false;
      this.txtFacturas2._NoMostrarTecladoTactil = false;
      this.txtFacturas2._PasswordChar = '\0';
      this.txtFacturas2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtFacturas2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtFacturas2._SoloNumeros = false;
      this.txtFacturas2._Tactil_Teclat_Numeric = false;
      this.txtFacturas2._Tooltip = "";
      this.txtFacturas2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtFacturas2.Location = new System.Drawing.Point(492, 29);
      this.txtFacturas2.Name = "txtFacturas2";
      this.txtFacturas2.ReadOnly = true;
      this.txtFacturas2.Size = new System.Drawing.Size(100, 22);
      this.txtFacturas2.TabIndex = 3;
      this.txtFacturas2.TabStop = false;
      this.txtFacturas2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ewlabel2
      // 
      this.ewlabel2.AutoSize = true;
      this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel2.Location = new System.Drawing.Point(8, 30);
      this.ewlabel2.Name = "ewlabel2";
      this.ewlabel2.Size = new System.Drawing.Size(174, 16);
      this.ewlabel2.TabIndex = 32;
      this.ewlabel2.Text = "Pedidos pendientes de servir";
      // 
      // txtAlbaran1
      // 
      this.txtAlbaran1._CanChangeStyle = true;
      this.txtAlbaran1._ErrorValidation = false;
      this.txtAlbaran1._NoMostrarTecladoTactil = false;
      this.txtAlbaran1._PasswordChar = '\0';
      this.txtAlbaran1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtAlbaran1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtAlbaran1._SoloNumeros = false;
      this.txtAlbaran1._Tactil_Teclat_Numeric = false;
      this.txtAlbaran1._Tooltip = "";
      this.txtAlbaran1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtAlbaran1.Location = new System.Drawing.Point(383, 52);
      this.txtAlbaran1.Name = "txtAlbaran1";
      this.txtAlbaran1.ReadOnly = true;
      this.txtAlbaran1.Size = new System.Drawing.Size(100, 22);
      this.txtAlbaran1.TabIndex = 4;
      this.txtAlbaran1.TabStop = false;
      this.txtAlbaran1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtAlbaran2
      // 
      this.txtAlbaran2._CanChangeStyle = true;
      this.txtAlbaran2._ErrorValidation = false;
      this.txtAlbaran2._NoMostrarTecladoTactil = false;
      this.txtAlbaran2._PasswordChar = '\0';
      this.txtAlbaran2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtAlbaran2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtAlbaran2._SoloNumeros = false;
      this.txtAlbaran2._Tactil_Teclat_Numeric = false;
      this.txtAlbaran2._Tooltip = "";
      this.txtAlbaran2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtAlbaran2.Location = new System.Drawing.Point(493, 52);
      this.txtAlbaran2.Name = "txtAlbaran2";
      this.txtAlbaran2.ReadOnly = true;
      this.txtAlbaran2.Size = new System.Drawing.Size(100, 22);
      this.txtAlbaran2.TabIndex = 5;
      this.txtAlbaran2.TabStop = false;
      this.txtAlbaran2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ewlabel3
      // 
      this.ewlabel3.AutoSize = true;
      this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel3.Location = new System.Drawing.Point(8, 56);
      this.ewlabel3.Name = "ewlabel3";
      this.ewlabel3.Size = new System.Drawing.Size(198, 16);
      this.ewlabel3.TabIndex = 34;
      this.ewlabel3.Text = "Albaranes pendientes de facturar";
      // 
      // txtPedidos2
      // 
      this.txtPedidos2._CanChangeStyle = true;
      this.txtPedidos2._ErrorValidation = false;
      this.txtPedidos2._NoMostrarTecladoTactil = false;
      this.txtPedidos2._PasswordChar = '\0';
      this.txtPedidos2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtPedidos2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtPedidos2._SoloNumeros = false;
      this.txtPedidos2._Tactil_Teclat_Numeric = false;
      this.txtPedidos2._Tooltip = "";
      this.txtPedidos2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtPedidos2.Location = new System.Drawing.Point(493, 26);
      this.txtPedidos2.Name = "txtPedidos2";
      this.txtPedidos2.ReadOnly = true;
      this.txtPedidos2.Size = new System.Drawing.Size(100, 22);
      this.txtPedidos2.TabIndex = 2;
      this.txtPedidos2.TabStop = false;
      this.txtPedidos2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btAlbaranesPend
      // 
      this.btAlbaranesPend._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btAlbaranesPend._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btAlbaranesPend._TeclaRapida = brinoria.formul.TeclasRapidas.Control_L;
      this.btAlbaranesPend._Tooltip = "Ver albaranes pendientes de facturar";
      this.btAlbaranesPend.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btAlbaranesPend.Location = new System.Drawing.Point(357, 51);
      this.btAlbaranesPend.Name = "btAlbaranesPend";
      this.btAlbaranesPend.Size = new System.Drawing.Size(22, 22);
      this.btAlbaranesPend.TabIndex = 3;
      this.btAlbaranesPend.Text = "&L";
      this.btAlbaranesPend.UseVisualStyleBackColor = true;
      this.btAlbaranesPend.Click += new System.EventHandler(this.BtAlbaranesPend_Click);
      // 
      // btPedidosPend
      // 
      this.btPedidosPend._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.btPedidosPend._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btPedidosPend._TeclaRapida = brinoria.formul.TeclasRapidas.Control_P;
      this.btPedidosPend._Tooltip = "Ver pedidos pendientes de servir";
      this.btPedidosPend.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btPedidosPend.Location = new System.Drawing.Point(357, 26);
      this.btPedidosPend.Name = "btPedidosPend";
      this.btPedidosPend.Size = new System.Drawing.Size(22, 22);
      this.btPedidosPend.TabIndex = 0;
      this.btPedidosPend.Text = "&P";
      this.btPedidosPend.UseVisualStyleBackColor = true;
      this.btPedidosPend.Click += new System.EventHandler(this.BtPedidosPend_Click);
      // 
      // txtPedidos1
      // 
      this.txtPedidos1._CanChangeStyle = false;
      this.txtPedidos1._ErrorValidation = false;
      this.txtPedidos1._NoMostrarTecladoTactil = false;
      this.txtPedidos1._PasswordChar = '\0';
      this.txtPedidos1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtPedidos1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtPedidos1._SoloNumeros = false;
      this.txtPedidos1._Tactil_Teclat_Numeric = false;
      this.txtPedidos1._Tooltip = "";
      this.txtPedidos1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtPedidos1.Location = new System.Drawing.Point(383, 26);
      this.txtPedidos1.Name = "txtPedidos1";
      this.txtPedidos1.ReadOnly = true;
      this.txtPedidos1.Size = new System.Drawing.Size(100, 22);
      this.txtPedidos1.TabIndex = 1;
      this.txtPedidos1.TabStop = false;
      this.txtPedidos1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ewPanelImpagos
      // 
      this.ewPanelImpagos._Panel.AllowDrop = true;
      this.ewPanelImpagos._Panel.Controls.Add(this.txtEfectos2);
      this.ewPanelImpagos._Panel.Controls.Add(this.lblImpagos);
      this.ewPanelImpagos._Panel.Controls.Add(this.ewlabel8);
      this.ewPanelImpagos._Panel.Controls.Add(this.txtTotalImpagos1);
      this.ewPanelImpagos._Panel.Controls.Add(this.txtTotalImpagos2);
      this.ewPanelImpagos._Panel.Controls.Add(this.txtEfectos1);
      this.ewPanelImpagos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelImpagos._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewPanelImpagos._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelImpagos._Panel.Margin = new System.Windows.Forms.Padding(4);
      this.ewPanelImpagos._Panel.Name = "_Panel";
      this.ewPanelImpagos._Panel.Size = new System.Drawing.Size(602, 93);
      this.ewPanelImpagos._Panel.TabIndex = 1;
      this.ewPanelImpagos._Titulo = "Impagos";
      this.ewPanelImpagos.AllowDrop = true;
      this.ewPanelImpagos.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelImpagos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelImpagos.Location = new System.Drawing.Point(13, 289);
      this.ewPanelImpagos.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelImpagos.Name = "ewPanelImpagos";
      this.ewPanelImpagos.Size = new System.Drawing.Size(602, 93);
      this.ewPanelImpagos.TabIndex = 2;
      // 
      // txtEfectos2
      // 
      this.txtEfectos2._CanChangeStyle = true;
      this.txtEfectos2._ErrorValidation = false;
      this.txtEfectos2._NoMostrarTecladoTactil = false;
      this.txtEfectos2._PasswordChar = '\0';
      this.txtEfectos2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtEfectos2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtEfectos2._SoloNumeros = false;
      this.txtEfectos2._Tactil_Teclat_Numeric = false;
      this.txtEfectos2._Tooltip = "";
      this.txtEfectos2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtEfectos2.Location = new System.Drawing.Point(493, 62);
      this.txtEfectos2.Name = "txtEfectos2";
      this.txtEfectos2.ReadOnly = true;
      this.txtEfectos2.Size = new System.Drawing.Size(100, 22);
      this.txtEfectos2.TabIndex = 35;
      this.txtEfectos2.TabStop = false;
      this.txtEfectos2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblImpagos
      // 
      this.lblImpagos.AutoSize = true;
      this.lblImpagos.Font = new System.Drawing.Font("Arial", 9.5F);
      this.lblImpagos.Location = new System.Drawing.Point(8, 33);
      this.lblImpagos.Name = "lblImpagos";
      this.lblImpagos.Size = new System.Drawing.Size(133, 16);
      this.lblImpagos.TabIndex = 33;
      this.lblImpagos.Text = "Total de impagos : {0}";
      // 
      // ewlabel8
      // 
      this.ewlabel8.AutoSize = true;
      this.ewlabel8.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel8.Location = new System.Drawing.Point(8, 61);
      this.ewlabel8.Name = "ewlabel8";
      this.ewlabel8.Size = new System.Drawing.Size(159, 16);
      this.ewlabel8.TabIndex = 34;
      this.ewlabel8.Text = "Efectos Impagados (4315)";
      // 
      // txtTotalImpagos1
      // 
      this.txtTotalImpagos1._CanChangeStyle = true;
      this.txtTotalImpagos1._ErrorValidation = false;
      this.txtTotalImpagos1._NoMostrarTecladoTactil = false;
      this.txtTotalImpagos1._PasswordChar = '\0';
      this.txtTotalImpagos1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtTotalImpagos1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtTotalImpagos1._SoloNumeros = false;
      this.txtTotalImpagos1._Tactil_Teclat_Numeric = false;
      this.txtTotalImpagos1._Tooltip = "";
      this.txtTotalImpagos1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtTotalImpagos1.Location = new System.Drawing.Point(382, 32);
      this.txtTotalImpagos1.Name = "txtTotalImpagos1";
      this.txtTotalImpagos1.ReadOnly = true;
      this.txtTotalImpagos1.Size = new System.Drawing.Size(100, 22);
      this.txtTotalImpagos1.TabIndex = 3;
      this.txtTotalImpagos1.TabStop = false;
      this.txtTotalImpagos1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtTotalImpagos2
      // 
      this.txtTotalImpagos2._CanChangeStyle = true;
      this.txtTotalImpagos2._ErrorValidation = false;
      this.txtTotalImpagos2._NoMostrarTecladoTactil = false;
      this.txtTotalImpagos2._PasswordChar = '\0';
      this.txtTotalImpagos2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtTotalImpagos2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtTotalImpagos2._SoloNumeros = false;
      this.txtTotalImpagos2._Tactil_Teclat_Numeric = false;
      this.txtTotalImpagos2._Tooltip = "";
      this.txtTotalImpagos2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtTotalImpagos2.Location = new System.Drawing.Point(492, 32);
      this.txtTotalImpagos2.Name = "txtTotalImpagos2";
      this.txtTotalImpagos2.ReadOnly = true;
      this.txtTotalImpagos2.Size = new System.Drawing.Size(100, 22);
      this.txtTotalImpagos2.TabIndex = 4;
      this.txtTotalImpagos2.TabStop = false;
      this.txtTotalImpagos2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtEfectos1
      // 
      this.txtEfectos1._CanChangeStyle = true;
      this.txtEfectos1._ErrorValidation = false;
      this.txtEfectos1._NoMostrarTecladoTactil = false;
      this.txtEfectos1._PasswordChar = '\0';
      this.txtEfectos1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtEfectos1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtEfectos1._SoloNumeros = false;
      this.txtEfectos1._Tactil_Teclat_Numeric = false;
      this.txtEfectos1._Tooltip = "";
      this.txtEfectos1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtEfectos1.Location = new System.Drawing.Point(382, 62);
      this.txtEfectos1.Name = "txtEfectos1";
      this.txtEfectos1.ReadOnly = true;
      this.txtEfectos1.Size = new System.Drawing.Size(100, 22);
      this.txtEfectos1.TabIndex = 0;
      this.txtEfectos1.TabStop = false;
      this.txtEfectos1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ewPanelTotales
      // 
      this.ewPanelTotales._Panel.AllowDrop = true;
      this.ewPanelTotales._Panel.Controls.Add(this.ewlabel10);
      this.ewPanelTotales._Panel.Controls.Add(this.txtTotal2);
      this.ewPanelTotales._Panel.Controls.Add(this.txtTotal1);
      this.ewPanelTotales._Panel.Controls.Add(this.ewlabel11);
      this.ewPanelTotales._Panel.Controls.Add(this.txtCredito1);
      this.ewPanelTotales._Panel.Controls.Add(this.txtLimite2);
      this.ewPanelTotales._Panel.Controls.Add(this.txtCredito2);
      this.ewPanelTotales._Panel.Controls.Add(this.txtLimite1);
      this.ewPanelTotales._Panel.Controls.Add(this.ewlabel9);
      this.ewPanelTotales._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelTotales._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewPanelTotales._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTotales._Panel.Margin = new System.Windows.Forms.Padding(4);
      this.ewPanelTotales._Panel.Name = "_Panel";
      this.ewPanelTotales._Panel.Size = new System.Drawing.Size(602, 116);
      this.ewPanelTotales._Panel.TabIndex = 1;
      this.ewPanelTotales._Titulo = "Totales";
      this.ewPanelTotales.AllowDrop = true;
      this.ewPanelTotales.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTotales.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTotales.Location = new System.Drawing.Point(13, 386);
      this.ewPanelTotales.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTotales.Name = "ewPanelTotales";
      this.ewPanelTotales.Size = new System.Drawing.Size(602, 116);
      this.ewPanelTotales.TabIndex = 3;
      // 
      // ewlabel10
      // 
      this.ewlabel10.AutoSize = true;
      this.ewlabel10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewlabel10.Location = new System.Drawing.Point(8, 61);
      this.ewlabel10.Name = "ewlabel10";
      this.ewlabel10.Size = new System.Drawing.Size(106, 16);
      this.ewlabel10.TabIndex = 23;
      this.ewlabel10.Text = "Límite de Crédito";
      // 
      // txtTotal2
      // 
      this.txtTotal2._CanChangeStyle = false;
      this.txtTotal2._ErrorValidation = false;
      this.txtTotal2._NoMostrarTecladoTactil = false;
      this.txtTotal2._PasswordChar = '\0';
      this.txtTotal2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtTotal2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtTotal2._SoloNumeros = false;
      this.txtTotal2._Tactil_Teclat_Numeric = false;
      this.txtTotal2._Tooltip = "";
      this.txtTotal2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtTotal2.Location = new System.Drawing.Point(492, 30);
      this.txtTotal2.Name = "txtTotal2";
      this.txtTotal2.ReadOnly = true;
      this.txtTotal2.Size = new System.Drawing.Size(100, 22);
      this.txtTotal2.TabIndex = 3;
      this.txtTotal2.TabStop = false;
      this.txtTotal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtTotal1
      // 
      this.txtTotal1._CanChangeStyle = false;
      this.txtTotal1._ErrorValidation = false;
      this.txtTotal1._NoMostrarTecladoTactil = false;
      this.txtTotal1._PasswordChar = '\0';
      this.txtTotal1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtTotal1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtTotal1._SoloNumeros = false;
      this.txtTotal1._Tactil_Teclat_Numeric = false;
      this.txtTotal1._Tooltip = "";
      this.txtTotal1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtTotal1.Location = new System.Drawing.Point(382, 30);
      this.txtTotal1.Name = "txtTotal1";
      this.txtTotal1.ReadOnly = true;
      this.txtTotal1.Size = new System.Drawing.Size(100, 22);
      this.txtTotal1.TabIndex = 2;
      this.txtTotal1.TabStop = false;
      this.txtTotal1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ewlabel11
      // 
      this.ewlabel11.AutoSize = true;
      this.ewlabel11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewlabel11.Location = new System.Drawing.Point(8, 88);
      this.ewlabel11.Name = "ewlabel11";
      this.ewlabel11.Size = new System.Drawing.Size(145, 16);
      this.ewlabel11.TabIndex = 24;
      this.ewlabel11.Text = "CRÉDITO DISPONIBLE";
      // 
      // txtCredito1
      // 
      this.txtCredito1._CanChangeStyle = false;
      this.txtCredito1._ErrorValidation = false;
      this.txtCredito1._NoMostrarTecladoTactil = false;
      this.txtCredito1._PasswordChar = '\0';
      this.txtCredito1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtCredito1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtCredito1._SoloNumeros = false;
      this.txtCredito1._Tactil_Teclat_Numeric = false;
      this.txtCredito1._Tooltip = "";
      this.txtCredito1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtCredito1.Location = new System.Drawing.Point(382, 84);
      this.txtCredito1.Name = "txtCredito1";
      this.txtCredito1.ReadOnly = true;
      this.txtCredito1.Size = new System.Drawing.Size(100, 22);
      this.txtCredito1.TabIndex = 6;
      this.txtCredito1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtLimite2
      // 
      this.txtLimite2._CanChangeStyle = false;
      this.txtLimite2._ErrorValidation = false;
      this.txtLimite2._NoMostrarTecladoTactil = false;
      this.txtLimite2._PasswordChar = '\0';
      this.txtLimite2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtLimite2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtLimite2._SoloNumeros = false;
      this.txtLimite2._Tactil_Teclat_Numeric = false;
      this.txtLimite2._Tooltip = "";
      this.txtLimite2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtLimite2.Location = new System.Drawing.Point(492, 57);
      this.txtLimite2.MaxLength = 10;
      this.txtLimite2.Name = "txtLimite2";
      this.txtLimite2.Size = new System.Drawing.Size(100, 22);
      this.txtLimite2.TabIndex = 5;
      this.txtLimite2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtLimite2.Leave += new System.EventHandler(this.TxtLimite2_Leave);
      // 
      // txtCredito2
      // 
      this.txtCredito2._CanChangeStyle = false;
      this.txtCredito2._ErrorValidation = false;
      this.txtCredito2._NoMostrarTecladoTactil = false;
      this.txtCredito2._PasswordChar = '\0';
      this.txtCredito2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtCredito2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtCredito2._SoloNumeros = false;
      this.txtCredito2._Tactil_Teclat_Numeric = false;
      this.txtCredito2._Tooltip = "";
      this.txtCredito2.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtCredito2.Location = new System.Drawing.Point(492, 84);
      this.txtCredito2.Name = "txtCredito2";
      this.txtCredito2.ReadOnly = true;
      this.txtCredito2.Size = new System.Drawing.Size(100, 22);
      this.txtCredito2.TabIndex = 7;
      this.txtCredito2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // txtLimite1
      // 
      this.txtLimite1._CanChangeStyle = false;
      this.txtLimite1._ErrorValidation = false;
      this.txtLimite1._NoMostrarTecladoTactil = false;
      this.txtLimite1._PasswordChar = '\0';
      this.txtLimite1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtLimite1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtLimite1._SoloNumeros = false;
      this.txtLimite1._Tactil_Teclat_Numeric = false;
      this.txtLimite1._Tooltip = "";
      this.txtLimite1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtLimite1.Location = new System.Drawing.Point(382, 57);
      this.txtLimite1.MaxLength = 10;
      this.txtLimite1.Name = "txtLimite1";
      this.txtLimite1.Size = new System.Drawing.Size(100, 22);
      this.txtLimite1.TabIndex = 0;
      this.txtLimite1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtLimite1.Leave += new System.EventHandler(this.TxtLimite1_Leave);
      // 
      // ewlabel9
      // 
      this.ewlabel9.AutoSize = true;
      this.ewlabel9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewlabel9.Location = new System.Drawing.Point(8, 34);
      this.ewlabel9.Name = "ewlabel9";
      this.ewlabel9.Size = new System.Drawing.Size(153, 16);
      this.ewlabel9.TabIndex = 22;
      this.ewlabel9.Text = "Total Pendiente de Cobro";
      // 
      // ewlabel12
      // 
      this.ewlabel12.AutoSize = true;
      this.ewlabel12.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel12.Location = new System.Drawing.Point(235, 44);
      this.ewlabel12.Name = "ewlabel12";
      this.ewlabel12.Size = new System.Drawing.Size(90, 16);
      this.ewlabel12.TabIndex = 35;
      this.ewlabel12.Text = "Fecha cambio";
      // 
      // txtFechaCambio
      // 
      this.txtFechaCambio._ErrorValidation = false;
      this.txtFechaCambio.CustomFormat = "dd'/'MM'/'yyyy";
      this.txtFechaCambio.Enabled = false;
      this.txtFechaCambio.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtFechaCambio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.txtFechaCambio.Location = new System.Drawing.Point(331, 39);
      this.txtFechaCambio.Name = "txtFechaCambio";
      this.txtFechaCambio.Size = new System.Drawing.Size(102, 22);
      this.txtFechaCambio.TabIndex = 104;
      this.txtFechaCambio.TabStop = false;
      // 
      // ewlabel13
      // 
      this.ewlabel13.AutoSize = true;
      this.ewlabel13.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel13.Location = new System.Drawing.Point(447, 44);
      this.ewlabel13.Name = "ewlabel13";
      this.ewlabel13.Size = new System.Drawing.Size(52, 16);
      this.ewlabel13.TabIndex = 105;
      this.ewlabel13.Text = "Cambio";
      // 
      // numCambio
      // 
      this.numCambio._ErrorValidation = false;
      this.numCambio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.numCambio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.numCambio._ReadOnly = true;
      this.numCambio._SelectOnEntry = false;
      this.numCambio._Tooltip = "";
      this.numCambio.DecimalPlaces = 2;
      this.numCambio.Font = new System.Drawing.Font("Arial", 9.5F);
      this.numCambio.Increment = new decimal(new int[] { 0, 0, 0, 0 });
      this.numCambio.Location = new System.Drawing.Point(505, 39);
      this.numCambio.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
      this.numCambio.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
      this.numCambio.Name = "numCambio";
      this.numCambio.ReadOnly = true;
      this.numCambio.Size = new System.Drawing.Size(100, 22);
      this.numCambio.TabIndex = 119;
      this.numCambio.TabStop = false;
      this.numCambio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.numCambio.Value = new decimal(new int[] { 0, 0, 0, 0 });
      // 
      // frmLimiteCredito
      // 
      this._MostrarAccesoFavoritos = false;
      this._MostrarCrearAccesoDirecto = false;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(620, 571);
      this.Controls.Add(this.numCambio);
      this.Controls.Add(this.ewlabel13);
      this.Controls.Add(this.txtFechaCambio);
      this.Controls.Add(this.ewlabel12);
      this.Controls.Add(this.ewPanelTotales);
      this.Controls.Add(this.ewPanelImpagos);
      this.Controls.Add(this.ewPanelConceptos);
      this.Controls.Add(this.btImprimir);
      this.Controls.Add(this.btActLimCred);
      this.Controls.Add(this.txtCliente);
      this.Controls.Add(this.lblEnEuros);
      this.Controls.Add(this.ewlabel1);
      this.Controls.Add(this.lblDivisa);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmLimiteCredito";
      this.Text = "Límite de crédito";
      this.Controls.SetChildIndex(this.lblDivisa, 0);
      this.Controls.SetChildIndex(this.ewlabel1, 0);
      this.Controls.SetChildIndex(this.lblEnEuros, 0);
      this.Controls.SetChildIndex(this.txtCliente, 0);
      this.Controls.SetChildIndex(this.btSalir1, 0);
      this.Controls.SetChildIndex(this.btActLimCred, 0);
      this.Controls.SetChildIndex(this.btImprimir, 0);
      this.Controls.SetChildIndex(this.ewPanelConceptos, 0);
      this.Controls.SetChildIndex(this.ewPanelImpagos, 0);
      this.Controls.SetChildIndex(this.ewPanelTotales, 0);
      this.Controls.SetChildIndex(this.ewlabel12, 0);
      this.Controls.SetChildIndex(this.txtFechaCambio, 0);
      this.Controls.SetChildIndex(this.ewlabel13, 0);
      this.Controls.SetChildIndex(this.numCambio, 0);
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
      this.ewPanelConceptos._Panel.ResumeLayout(false);
      this.ewPanelConceptos._Panel.PerformLayout();
      this.ewPanelConceptos.ResumeLayout(false);
      this.ewpanel.ResumeLayout(false);
      this.ewpanel.PerformLayout();
      this.ewPanelImpagos._Panel.ResumeLayout(false);
      this.ewPanelImpagos._Panel.PerformLayout();
      this.ewPanelImpagos.ResumeLayout(false);
      this.ewPanelTotales._Panel.ResumeLayout(false);
      this.ewPanelTotales._Panel.PerformLayout();
      this.ewPanelTotales.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numCambio)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private brinoria.objetos.ewlabel ewlabel1;
    private brinoria.objetos.ewtextbox txtCliente;
    private brinoria.objetos.ewlabel lblDivisa;
    private brinoria.objetos.ewlabel lblEnEuros;
    private brinoria.objetos.ewbutton btActLimCred;
    private brinoria.objetos.ewbutton btImprimir;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelConceptos;
    private brinoria.objetos.ewpanel ewpanel;
    private brinoria.objetos.ewlabel ewlabel4;
    private brinoria.objetos.ewlabel ewlabel6;
    private brinoria.objetos.ewtextbox txtRemesas1;
    private brinoria.objetos.ewbutton btFacturasPendCobRemesas;
    private brinoria.objetos.ewbutton btFacturasPend;
    private brinoria.objetos.ewbutton btFacturasNeg;
    private brinoria.objetos.ewtextbox txtRemesas2;
    private brinoria.objetos.ewlabel ewlabel5;
    private brinoria.objetos.ewtextbox txtNegociacion2;
    private brinoria.objetos.ewtextbox txtFacturas1;
    private brinoria.objetos.ewtextbox txtNegociacion1;
    private brinoria.objetos.ewtextbox txtFacturas2;
    private brinoria.objetos.ewlabel ewlabel2;
    private brinoria.objetos.ewtextbox txtAlbaran1;
    private brinoria.objetos.ewtextbox txtAlbaran2;
    private brinoria.objetos.ewlabel ewlabel3;
    private brinoria.objetos.ewtextbox txtPedidos2;
    private brinoria.objetos.ewbutton btAlbaranesPend;
    private brinoria.objetos.ewbutton btPedidosPend;
    private brinoria.objetos.ewtextbox txtPedidos1;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelImpagos;
    private brinoria.objetos.ewlabel lblImpagos;
    private brinoria.objetos.ewlabel ewlabel8;
    private brinoria.objetos.ewtextbox txtTotalImpagos1;
    private brinoria.objetos.ewtextbox txtTotalImpagos2;
    private brinoria.objetos.ewtextbox txtEfectos1;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTotales;
    private brinoria.objetos.ewlabel ewlabel10;
    private brinoria.objetos.ewtextbox txtTotal2;
    private brinoria.objetos.ewtextbox txtTotal1;
    private brinoria.objetos.ewlabel ewlabel11;
    private brinoria.objetos.ewtextbox txtCredito1;
    private brinoria.objetos.ewtextbox txtLimite2;
    private brinoria.objetos.ewtextbox txtCredito2;
    private brinoria.objetos.ewtextbox txtLimite1;
    private brinoria.objetos.ewlabel ewlabel9;
    private brinoria.objetos.ewlabel ewlabel12;
    private brinoria.objetos.ewdatetime txtFechaCambio;
    private brinoria.objetos.ewlabel ewlabel13;
    private brinoria.objetos.ewnumericupdown numCambio;
    private brinoria.objetos.ewtextbox txtEfectos2;
    private brinoria.objetos.ewlabel lblFactPendCont;
    private brinoria.objetos.ewbutton btFacturasPendCont;
    private brinoria.objetos.ewtextbox txtPendCont2;
    private brinoria.objetos.ewtextbox txtPendCont1;
  }
}
