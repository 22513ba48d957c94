namespace brinoria.tpv.Forms
{
    partial class frmCobrosCaja
    {
        private void InitializeComponent()
        { 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCobrosCaja));
            this.btNumerosTactiles1 = new brinoria.botones.UserControls.btNumerosTactiles();
            this.panel1 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelFecha = new brinoria.objetos.ewpanel();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.ewdateTPV1 = new brinoria.objetos.ewdate();
            this.ewPanelDivisa = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.cmbDivisaVenta = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewPanelImporte = new brinoria.objetos.ewpanel();
            this.lblImporte = new brinoria.objetos.ewlabel();
            this.TxtImporte = new brinoria.objetos.txtImporte();
            this.ewPanelEntrega = new brinoria.objetos.ewpanel();
            this.lblEntrega = new brinoria.objetos.ewlabel();
            this.TxtEntrega = new brinoria.objetos.txtImporte();
            this.ewPanelCambio = new brinoria.objetos.ewpanel();
            this.lblCambio = new brinoria.objetos.ewlabel();
            this.TxtCambio = new brinoria.objetos.txtImporte();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.lblConcepto = new brinoria.objetos.ewlabel();
            this.lblOperario = new brinoria.objetos.ewlabel();
            this.txtFormaCobro1 = new brinoria.txtbox.UserControls.txtFormaCobro();
            this.txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
            this.ewlblWarning = new brinoria.objetos.ewlabel();
            this.btMultiples = new brinoria.objetos.ewbutton();
            this.ewRecuadroImprimir = new brinoria.objetos.ewRecuadro();
            this.chkEmail = new brinoria.objetos.ewcheckbox();
            this.ewRdbNoValorado = new brinoria.objetos.ewradiobutton();
            this.chkImprimir = new brinoria.objetos.ewcheckbox();
            this.ewRdbValorado = new brinoria.objetos.ewradiobutton();
            this.ewRdbAmbos = new brinoria.objetos.ewradiobutton();
            this.btAparcar = new brinoria.objetos.ewbutton();
            this.ewtcCobros = new brinoria.objetos.ewTabControlAddOnsManager();
            this.tpDatosCobro = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelFecha.SuspendLayout();
            this.ewPanelDivisa.SuspendLayout();
            this.ewPanelImporte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtImporte)).BeginInit();
            this.ewPanelEntrega.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEntrega)).BeginInit();
            this.ewPanelCambio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtCambio)).BeginInit();
            this.ewRecuadroImprimir.SuspendLayout();
            this.ewtcCobros.SuspendLayout();
            this.tpDatosCobro.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(466, 597);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 5;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(175, 464);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(342, 597);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btNumerosTactiles1
            // 
            this.btNumerosTactiles1._BotoIntro = false;
            this.btNumerosTactiles1._BotonsNumeric = true;
            this.btNumerosTactiles1._Decimals = 2;
            this.btNumerosTactiles1._MaxLenght = 10;
            this.btNumerosTactiles1._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactiles1._otxtBox = null;
            this.btNumerosTactiles1._SelectOnEntry = true;
            this.btNumerosTactiles1.Location = new System.Drawing.Point(314, 56);
            this.btNumerosTactiles1.Name = "btNumerosTactiles1";
            this.btNumerosTactiles1.Size = new System.Drawing.Size(223, 240);
            this.btNumerosTactiles1.TabIndex = 12;
            this.btNumerosTactiles1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.ewFlowLayoutPanel1);
            this.panel1.Controls.Add(this.txtConcepto);
            this.panel1.Controls.Add(this.lblConcepto);
            this.panel1.Controls.Add(this.lblOperario);
            this.panel1.Controls.Add(this.txtFormaCobro1);
            this.panel1.Controls.Add(this.btNumerosTactiles1);
            this.panel1.Controls.Add(this.txtOperario1);
            this.panel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(7, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(549, 492);
            this.panel1.TabIndex = 0;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFecha);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDivisa);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelImporte);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelEntrega);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCambio);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(5, 56);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(303, 225);
            this.ewFlowLayoutPanel1.TabIndex = 14;
            // 
            // ewPanelFecha
            // 
            this.ewPanelFecha.Controls.Add(this.lblFecha);
            this.ewPanelFecha.Controls.Add(this.ewdateTPV1);
            this.ewPanelFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFecha.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFecha.Name = "ewPanelFecha";
            this.ewPanelFecha.Size = new System.Drawing.Size(303, 45);
            this.ewPanelFecha.TabIndex = 15;
            // 
            // lblFecha
            // 
            this.lblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblFecha.Location = new System.Drawing.Point(7, 11);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(69, 24);
            this.lblFecha.TabIndex = 2;
            this.lblFecha.Text = "Fecha:";
            // 
            // ewdateTPV1
            // 
            this.ewdateTPV1._ErrorValidation = false;
            this.ewdateTPV1._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._Intervalo_Ejercicio = false;
            this.ewdateTPV1.Checked = false;
            this.ewdateTPV1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateTPV1.Font = new System.Drawing.Font("Arial", 14F);
            this.ewdateTPV1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateTPV1.Location = new System.Drawing.Point(139, 9);
            this.ewdateTPV1.Name = "ewdateTPV1";
            this.ewdateTPV1.Size = new System.Drawing.Size(159, 29);
            this.ewdateTPV1.TabIndex = 3;
            // 
            // ewPanelDivisa
            // 
            this.ewPanelDivisa.Controls.Add(this.ewlabel1);
            this.ewPanelDivisa.Controls.Add(this.cmbDivisaVenta);
            this.ewPanelDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDivisa.Location = new System.Drawing.Point(0, 45);
            this.ewPanelDivisa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDivisa.Name = "ewPanelDivisa";
            this.ewPanelDivisa.Size = new System.Drawing.Size(303, 45);
            this.ewPanelDivisa.TabIndex = 15;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewlabel1.Location = new System.Drawing.Point(7, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(64, 24);
            this.ewlabel1.TabIndex = 14;
            this.ewlabel1.Text = "Divisa:";
            // 
            // cmbDivisaVenta
            // 
            this.cmbDivisaVenta._Alto_Despleg_Combo = 106;
            this.cmbDivisaVenta._Ancho_Despleg_Combo = 116;
            this.cmbDivisaVenta._AnchoCombo = 0;
            this.cmbDivisaVenta._Autoload_Mante_FirstValue = false;
            this.cmbDivisaVenta._CaracterAncho = ' ';
            this.cmbDivisaVenta._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisaVenta._ColumnasMultiLine")));
            this.cmbDivisaVenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisaVenta._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisaVenta._DesactivarRespuestasAutomaticas = false;
            this.cmbDivisaVenta._DescripcionError = "";
            this.cmbDivisaVenta._DescripcionOpcional = null;
            this.cmbDivisaVenta._EditMode = false;
            this.cmbDivisaVenta._EsOpcionalConfigUser = false;
            this.cmbDivisaVenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisaVenta._ListaTodosCodigos")));
            this.cmbDivisaVenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisaVenta._Mostrar_Mensaje = true;
            this.cmbDivisaVenta._PermitirConfigUser = true;
            this.cmbDivisaVenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisaVenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisaVenta._UsuarioPermiteConfigUser = false;
            this.cmbDivisaVenta._Valor_Vacio = true;
            this.cmbDivisaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta.Location = new System.Drawing.Point(139, 10);
            this.cmbDivisaVenta.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisaVenta.Name = "cmbDivisaVenta";
            this.cmbDivisaVenta.Size = new System.Drawing.Size(159, 25);
            this.cmbDivisaVenta.TabIndex = 13;
            // 
            // ewPanelImporte
            // 
            this.ewPanelImporte.Controls.Add(this.lblImporte);
            this.ewPanelImporte.Controls.Add(this.TxtImporte);
            this.ewPanelImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelImporte.Location = new System.Drawing.Point(0, 90);
            this.ewPanelImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImporte.Name = "ewPanelImporte";
            this.ewPanelImporte.Size = new System.Drawing.Size(303, 45);
            this.ewPanelImporte.TabIndex = 15;
            // 
            // lblImporte
            // 
            this.lblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporte.AutoSize = true;
            this.lblImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblImporte.Location = new System.Drawing.Point(7, 11);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(78, 24);
            this.lblImporte.TabIndex = 4;
            this.lblImporte.Text = "Importe:";
            // 
            // TxtImporte
            // 
            this.TxtImporte._DescripcionError = "";
            this.TxtImporte._DescripcionOpcional = null;
            this.TxtImporte._Divisa = "";
            this.TxtImporte._EditMode = false;
            this.TxtImporte._ErrorValidation = false;
            this.TxtImporte._EsOpcionalConfigUser = false;
            this.TxtImporte._PermitirConfigUser = true;
            this.TxtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.TxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.TxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.TxtImporte._ReadOnly = true;
            this.TxtImporte._SelectOnEntry = false;
            this.TxtImporte._Tooltip = "";
            this.TxtImporte._UsuarioPermiteConfigUser = false;
            this.TxtImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.TxtImporte.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TxtImporte.Location = new System.Drawing.Point(139, 7);
            this.TxtImporte.Name = "TxtImporte";
            this.TxtImporte.ReadOnly = true;
            this.TxtImporte.Size = new System.Drawing.Size(159, 33);
            this.TxtImporte.TabIndex = 5;
            this.TxtImporte.TabStop = false;
            this.TxtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelEntrega
            // 
            this.ewPanelEntrega.Controls.Add(this.lblEntrega);
            this.ewPanelEntrega.Controls.Add(this.TxtEntrega);
            this.ewPanelEntrega.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelEntrega.Location = new System.Drawing.Point(0, 135);
            this.ewPanelEntrega.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEntrega.Name = "ewPanelEntrega";
            this.ewPanelEntrega.Size = new System.Drawing.Size(303, 45);
            this.ewPanelEntrega.TabIndex = 15;
            // 
            // lblEntrega
            // 
            this.lblEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEntrega.AutoSize = true;
            this.lblEntrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblEntrega.Location = new System.Drawing.Point(7, 11);
            this.lblEntrega.Name = "lblEntrega";
            this.lblEntrega.Size = new System.Drawing.Size(81, 24);
            this.lblEntrega.TabIndex = 6;
            this.lblEntrega.Text = "Entrega:";
            // 
            // TxtEntrega
            // 
            this.TxtEntrega._DescripcionError = "";
            this.TxtEntrega._DescripcionOpcional = null;
            this.TxtEntrega._Divisa = "";
            this.TxtEntrega._EditMode = false;
            this.TxtEntrega._ErrorValidation = false;
            this.TxtEntrega._EsOpcionalConfigUser = false;
            this.TxtEntrega._PermitirConfigUser = true;
            this.TxtEntrega._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.TxtEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.TxtEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.TxtEntrega._ReadOnly = false;
            this.TxtEntrega._SelectOnEntry = false;
            this.TxtEntrega._Tooltip = "";
            this.TxtEntrega._UsuarioPermiteConfigUser = false;
            this.TxtEntrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.TxtEntrega.Location = new System.Drawing.Point(139, 7);
            this.TxtEntrega.Name = "TxtEntrega";
            this.TxtEntrega.Size = new System.Drawing.Size(159, 33);
            this.TxtEntrega.TabIndex = 7;
            this.TxtEntrega.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TxtEntrega.ValueChanged += new System.EventHandler(this.TxtEntrega_ValueChanged);
            // 
            // ewPanelCambio
            // 
            this.ewPanelCambio.Controls.Add(this.lblCambio);
            this.ewPanelCambio.Controls.Add(this.TxtCambio);
            this.ewPanelCambio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCambio.Location = new System.Drawing.Point(0, 180);
            this.ewPanelCambio.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCambio.Name = "ewPanelCambio";
            this.ewPanelCambio.Size = new System.Drawing.Size(303, 45);
            this.ewPanelCambio.TabIndex = 15;
            // 
            // lblCambio
            // 
            this.lblCambio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCambio.AutoSize = true;
            this.lblCambio.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblCambio.Location = new System.Drawing.Point(7, 11);
            this.lblCambio.Name = "lblCambio";
            this.lblCambio.Size = new System.Drawing.Size(80, 24);
            this.lblCambio.TabIndex = 8;
            this.lblCambio.Text = "Cambio:";
            // 
            // TxtCambio
            // 
            this.TxtCambio._DescripcionError = "";
            this.TxtCambio._DescripcionOpcional = null;
            this.TxtCambio._Divisa = "";
            this.TxtCambio._EditMode = false;
            this.TxtCambio._ErrorValidation = false;
            this.TxtCambio._EsOpcionalConfigUser = false;
            this.TxtCambio._PermitirConfigUser = true;
            this.TxtCambio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.TxtCambio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.TxtCambio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.TxtCambio._ReadOnly = true;
            this.TxtCambio._SelectOnEntry = false;
            this.TxtCambio._Tooltip = "";
            this.TxtCambio._UsuarioPermiteConfigUser = false;
            this.TxtCambio.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.TxtCambio.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TxtCambio.Location = new System.Drawing.Point(139, 7);
            this.TxtCambio.Name = "TxtCambio";
            this.TxtCambio.ReadOnly = true;
            this.TxtCambio.Size = new System.Drawing.Size(159, 33);
            this.TxtCambio.TabIndex = 9;
            this.TxtCambio.TabStop = false;
            this.TxtCambio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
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
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtConcepto._SoloNumeros = false;
            this.txtConcepto._Tactil_Teclat_Numeric = false;
            this.txtConcepto._Tooltip = "";
            this.txtConcepto._UsuarioPermiteConfigUser = false;
            this.txtConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtConcepto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.txtConcepto.Location = new System.Drawing.Point(144, 297);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(392, 29);
            this.txtConcepto.TabIndex = 11;
            // 
            // lblConcepto
            // 
            this.lblConcepto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblConcepto.Location = new System.Drawing.Point(13, 300);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(97, 24);
            this.lblConcepto.TabIndex = 10;
            this.lblConcepto.Text = "Concepto:";
            // 
            // lblOperario
            // 
            this.lblOperario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOperario.AutoSize = true;
            this.lblOperario.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblOperario.Location = new System.Drawing.Point(12, 14);
            this.lblOperario.Name = "lblOperario";
            this.lblOperario.Size = new System.Drawing.Size(89, 24);
            this.lblOperario.TabIndex = 0;
            this.lblOperario.Text = "Operario:";
            // 
            // txtFormaCobro1
            // 
            this.txtFormaCobro1._Alto_Despleg_Combo = 106;
            this.txtFormaCobro1._Ancho_Despleg_Combo = 197;
            this.txtFormaCobro1._AnchoCombo = 0;
            this.txtFormaCobro1._Autoload_Mante_FirstValue = false;
            this.txtFormaCobro1._Browser_Campo_Predet = "nombre";
            this.txtFormaCobro1._Browser_Campos = "nombre";
            this.txtFormaCobro1._Browser_Clave = "CODIGO";
            this.txtFormaCobro1._Browser_Database = "tpv";
            this.txtFormaCobro1._Browser_Tabla = "f_cobros";
            this.txtFormaCobro1._Browser_Titulo = "Formas de cobro";
            this.txtFormaCobro1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtFormaCobro1._CaracterAncho = ' ';
            this.txtFormaCobro1._Clave = "codigo";
            this.txtFormaCobro1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFormaCobro1._ColumnasMultiLine")));
            this.txtFormaCobro1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaCobro1._CrearManteSiCodigoNoExiste = true;
            this.txtFormaCobro1._Database = "tpv";
            this.txtFormaCobro1._DesactivarRespuestasAutomaticas = false;
            this.txtFormaCobro1._DescripcionError = "";
            this.txtFormaCobro1._DescripcionOpcional = null;
            this.txtFormaCobro1._EditMode = false;
            this.txtFormaCobro1._EsOpcionalConfigUser = false;
            this.txtFormaCobro1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaCobro1._Grid_Columnas = 4;
            this.txtFormaCobro1._Len = 2;
            this.txtFormaCobro1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaCobro1._ListaTodosCodigos")));
            this.txtFormaCobro1._Mante = "f_cobros";
            this.txtFormaCobro1._Mensaje_No_Existe = "El código de la forma de cobro no existe";
            this.txtFormaCobro1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaCobro1._Mostrar_Mensaje = true;
            this.txtFormaCobro1._Nombre = "nombre";
            this.txtFormaCobro1._PermitirConfigUser = true;
            this.txtFormaCobro1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaCobro1._Relleno = '0';
            this.txtFormaCobro1._Tabla = "f_cobros";
            this.txtFormaCobro1._Tactil = true;
            this.txtFormaCobro1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.txtFormaCobro1._UsuarioPermiteConfigUser = false;
            this.txtFormaCobro1._Valor_Vacio = true;
            this.txtFormaCobro1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtFormaCobro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaCobro1.Location = new System.Drawing.Point(15, 341);
            this.txtFormaCobro1.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaCobro1.Name = "txtFormaCobro1";
            this.txtFormaCobro1.Size = new System.Drawing.Size(522, 141);
            this.txtFormaCobro1.TabIndex = 12;
            this.txtFormaCobro1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtFormaCobro1__Codigo_Cambiado);
            // 
            // txtOperario1
            // 
            this.txtOperario1._Alto_Despleg_Combo = 106;
            this.txtOperario1._Ancho_Despleg_Combo = 197;
            this.txtOperario1._AnchoCombo = 0;
            this.txtOperario1._Autoload_Mante_FirstValue = false;
            this.txtOperario1._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario1._Browser_Clave = "CODIGO";
            this.txtOperario1._Browser_Database = "COMUNES";
            this.txtOperario1._Browser_Tabla = "OPERARIO";
            this.txtOperario1._Browser_Titulo = "Listado de operarios";
            this.txtOperario1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario1._CaracterAncho = ' ';
            this.txtOperario1._Clave = "CODIGO";
            this.txtOperario1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtOperario1._ColumnasMultiLine")));
            this.txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario1._CrearManteSiCodigoNoExiste = true;
            this.txtOperario1._Database = "COMUNES";
            this.txtOperario1._DesactivarRespuestasAutomaticas = false;
            this.txtOperario1._DescripcionError = "";
            this.txtOperario1._DescripcionOpcional = null;
            this.txtOperario1._Documento = null;
            this.txtOperario1._EditMode = false;
            this.txtOperario1._EsOpcionalConfigUser = false;
            this.txtOperario1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario1._Len = 2;
            this.txtOperario1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario1._ListaTodosCodigos")));
            this.txtOperario1._Mante = "OPERARIOS";
            this.txtOperario1._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario1._Mostrar_Mensaje = true;
            this.txtOperario1._Nombre = "NOMBRE";
            this.txtOperario1._PermitirConfigUser = true;
            this.txtOperario1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario1._Relleno = '0';
            this.txtOperario1._Tabla = "OPERARIO";
            this.txtOperario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario1._UsuarioPermiteConfigUser = false;
            this.txtOperario1._ValidarClaveOperario = false;
            this.txtOperario1._Valor_Vacio = true;
            this.txtOperario1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario1.Location = new System.Drawing.Point(145, 15);
            this.txtOperario1.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario1.Name = "txtOperario1";
            this.txtOperario1.Size = new System.Drawing.Size(379, 25);
            this.txtOperario1.TabIndex = 1;
            // 
            // ewlblWarning
            // 
            this.ewlblWarning._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblWarning._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.ewlblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewlblWarning.Location = new System.Drawing.Point(16, 543);
            this.ewlblWarning.Name = "ewlblWarning";
            this.ewlblWarning.Size = new System.Drawing.Size(568, 50);
            this.ewlblWarning.TabIndex = 15;
            this.ewlblWarning.Text = "Warning Message";
            this.ewlblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ewlblWarning.Visible = false;
            // 
            // btMultiples
            // 
            this.btMultiples._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btMultiples._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btMultiples._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btMultiples._Tooltip = "";
            this.btMultiples.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btMultiples.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btMultiples.Image = ((System.Drawing.Image)(resources.GetObject("btMultiples.Image")));
            this.btMultiples.Location = new System.Drawing.Point(15, 597);
            this.btMultiples.Margin = new System.Windows.Forms.Padding(4);
            this.btMultiples.Name = "btMultiples";
            this.btMultiples.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btMultiples.Size = new System.Drawing.Size(151, 44);
            this.btMultiples.TabIndex = 2;
            this.btMultiples.Text = "&Múltiples cobros";
            this.btMultiples.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btMultiples.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btMultiples.UseVisualStyleBackColor = true;
            this.btMultiples.Click += new System.EventHandler(this.btMultiples_Click);
            // 
            // ewRecuadroImprimir
            // 
            this.ewRecuadroImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewRecuadroImprimir.Controls.Add(this.chkEmail);
            this.ewRecuadroImprimir.Controls.Add(this.ewRdbNoValorado);
            this.ewRecuadroImprimir.Controls.Add(this.chkImprimir);
            this.ewRecuadroImprimir.Controls.Add(this.ewRdbValorado);
            this.ewRecuadroImprimir.Controls.Add(this.ewRdbAmbos);
            this.ewRecuadroImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroImprimir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroImprimir.Location = new System.Drawing.Point(15, 544);
            this.ewRecuadroImprimir.Name = "ewRecuadroImprimir";
            this.ewRecuadroImprimir.Size = new System.Drawing.Size(570, 42);
            this.ewRecuadroImprimir.TabIndex = 0;
            this.ewRecuadroImprimir.TabStop = false;
            // 
            // chkEmail
            // 
            this.chkEmail._DescripcionError = "";
            this.chkEmail._DescripcionOpcional = null;
            this.chkEmail._EditMode = false;
            this.chkEmail._EsOpcionalConfigUser = false;
            this.chkEmail._GuardarEnSettings = false;
            this.chkEmail._OpcionConfiguracion = "";
            this.chkEmail._PermitirConfigUser = true;
            this.chkEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkEmail._UsuarioPermiteConfigUser = false;
            this.chkEmail.AutoSize = true;
            this.chkEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkEmail.Location = new System.Drawing.Point(118, 11);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(76, 28);
            this.chkEmail.TabIndex = 6;
            this.chkEmail.Text = "Email";
            this.chkEmail.UseVisualStyleBackColor = true;
            this.chkEmail.CheckedChanged += new System.EventHandler(this.chkEmail_CheckedChanged);
            // 
            // ewRdbNoValorado
            // 
            this.ewRdbNoValorado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbNoValorado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbNoValorado.AutoSize = true;
            this.ewRdbNoValorado.Font = new System.Drawing.Font("Arial", 14F);
            this.ewRdbNoValorado.Location = new System.Drawing.Point(333, 11);
            this.ewRdbNoValorado.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbNoValorado.Name = "ewRdbNoValorado";
            this.ewRdbNoValorado.Size = new System.Drawing.Size(132, 26);
            this.ewRdbNoValorado.TabIndex = 4;
            this.ewRdbNoValorado.Text = "No Valorado";
            this.ewRdbNoValorado.UseVisualStyleBackColor = true;
            // 
            // chkImprimir
            // 
            this.chkImprimir._DescripcionError = "";
            this.chkImprimir._DescripcionOpcional = null;
            this.chkImprimir._EditMode = false;
            this.chkImprimir._EsOpcionalConfigUser = false;
            this.chkImprimir._GuardarEnSettings = false;
            this.chkImprimir._OpcionConfiguracion = "";
            this.chkImprimir._PermitirConfigUser = true;
            this.chkImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkImprimir._UsuarioPermiteConfigUser = false;
            this.chkImprimir.AutoSize = true;
            this.chkImprimir.Checked = true;
            this.chkImprimir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImprimir.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkImprimir.Location = new System.Drawing.Point(13, 11);
            this.chkImprimir.Name = "chkImprimir";
            this.chkImprimir.Size = new System.Drawing.Size(96, 28);
            this.chkImprimir.TabIndex = 2;
            this.chkImprimir.Text = "Imprimir";
            this.chkImprimir.UseVisualStyleBackColor = true;
            this.chkImprimir.CheckedChanged += new System.EventHandler(this.chkImprimir_CheckedChanged);
            // 
            // ewRdbValorado
            // 
            this.ewRdbValorado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbValorado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbValorado.AutoSize = true;
            this.ewRdbValorado.Checked = true;
            this.ewRdbValorado.Font = new System.Drawing.Font("Arial", 14F);
            this.ewRdbValorado.Location = new System.Drawing.Point(219, 11);
            this.ewRdbValorado.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbValorado.Name = "ewRdbValorado";
            this.ewRdbValorado.Size = new System.Drawing.Size(103, 26);
            this.ewRdbValorado.TabIndex = 3;
            this.ewRdbValorado.TabStop = true;
            this.ewRdbValorado.Text = "Valorado";
            this.ewRdbValorado.UseVisualStyleBackColor = true;
            // 
            // ewRdbAmbos
            // 
            this.ewRdbAmbos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbAmbos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbAmbos.AutoSize = true;
            this.ewRdbAmbos.Font = new System.Drawing.Font("Arial", 14F);
            this.ewRdbAmbos.Location = new System.Drawing.Point(476, 11);
            this.ewRdbAmbos.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbAmbos.Name = "ewRdbAmbos";
            this.ewRdbAmbos.Size = new System.Drawing.Size(89, 26);
            this.ewRdbAmbos.TabIndex = 5;
            this.ewRdbAmbos.Text = "Ambos";
            this.ewRdbAmbos.UseVisualStyleBackColor = true;
            // 
            // btAparcar
            // 
            this.btAparcar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAparcar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAparcar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAparcar._Tooltip = "";
            this.btAparcar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAparcar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btAparcar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btAparcar.Image = ((System.Drawing.Image)(resources.GetObject("btAparcar.Image")));
            this.btAparcar.Location = new System.Drawing.Point(171, 597);
            this.btAparcar.Margin = new System.Windows.Forms.Padding(4);
            this.btAparcar.Name = "btAparcar";
            this.btAparcar.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btAparcar.Size = new System.Drawing.Size(133, 44);
            this.btAparcar.TabIndex = 3;
            this.btAparcar.Text = "A&parcar";
            this.btAparcar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btAparcar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAparcar.UseVisualStyleBackColor = true;
            this.btAparcar.Click += new System.EventHandler(this.btAparcar_Click);
            // 
            // ewtcCobros
            // 
            this.ewtcCobros._NavegacionTeclasEspeciales = false;
            this.ewtcCobros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCobros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCobros.Controls.Add(this.tpDatosCobro);
            this.ewtcCobros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcCobros.Location = new System.Drawing.Point(13, 10);
            this.ewtcCobros.Name = "ewtcCobros";
            this.ewtcCobros.SelectedIndex = 0;
            this.ewtcCobros.Size = new System.Drawing.Size(574, 530);
            this.ewtcCobros.TabIndex = 6;
            // 
            // tpDatosCobro
            // 
            this.tpDatosCobro.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosCobro.Controls.Add(this.panel1);
            this.tpDatosCobro.Location = new System.Drawing.Point(4, 25);
            this.tpDatosCobro.Name = "tpDatosCobro";
            this.tpDatosCobro.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatosCobro.Size = new System.Drawing.Size(566, 501);
            this.tpDatosCobro.TabIndex = 0;
            this.tpDatosCobro.Text = "Datos cobro";
            // 
            // frmCobrosCaja
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 651);
            this.Controls.Add(this.ewtcCobros);
            this.Controls.Add(this.btAparcar);
            this.Controls.Add(this.ewRecuadroImprimir);
            this.Controls.Add(this.btMultiples);
            this.Controls.Add(this.ewlblWarning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCobrosCaja";
            this.ShowInTaskbar = false;
            this.Text = "Cobro de tickets";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCobrosCaja_FormClosed);
            this.Shown += new System.EventHandler(this.frmCobrosCaja_Shown);
            this.Controls.SetChildIndex(this.ewlblWarning, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btMultiples, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadroImprimir, 0);
            this.Controls.SetChildIndex(this.btAparcar, 0);
            this.Controls.SetChildIndex(this.ewtcCobros, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelFecha.ResumeLayout(false);
            this.ewPanelFecha.PerformLayout();
            this.ewPanelDivisa.ResumeLayout(false);
            this.ewPanelDivisa.PerformLayout();
            this.ewPanelImporte.ResumeLayout(false);
            this.ewPanelImporte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtImporte)).EndInit();
            this.ewPanelEntrega.ResumeLayout(false);
            this.ewPanelEntrega.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEntrega)).EndInit();
            this.ewPanelCambio.ResumeLayout(false);
            this.ewPanelCambio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtCambio)).EndInit();
            this.ewRecuadroImprimir.ResumeLayout(false);
            this.ewRecuadroImprimir.PerformLayout();
            this.ewtcCobros.ResumeLayout(false);
            this.tpDatosCobro.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
