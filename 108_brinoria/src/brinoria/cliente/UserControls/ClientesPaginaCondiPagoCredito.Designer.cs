namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaCondiPagoCredito
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaCondiPagoCredito));
            this.ewFlowPanelTabCredito = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelCreditoImpagos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelCredImp1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloCredito = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCompania = new brinoria.objetos.ewpanel();
            this.ewlblCompania = new brinoria.objetos.ewlabel();
            this.txtCompaniaCredito = new brinoria.txtbox.UserControls.txtCompaniaCredito();
            this.ewpanelTipoCredito = new brinoria.objetos.ewpanel();
            this.ewlblTipoCredito = new brinoria.objetos.ewlabel();
            this.txtTipoCreditoCaucion = new brinoria.txtbox.UserControls.txtTipoCreditoCaucion();
            this.ewpanelNumoperacion = new brinoria.objetos.ewpanel();
            this.ewlblCreditoNumOper = new brinoria.objetos.ewlabel();
            this.ewtxtCreditoNumOper = new brinoria.objetos.ewtextbox();
            this.ewpanelLimcred = new brinoria.objetos.ewpanel();
            this.cmbDivisa2 = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewnuLimCred = new brinoria.objetos.ewnumericupdown();
            this.ewlblLimcred = new brinoria.objetos.ewlabel();
            this.ewpanelBloquearVentas = new brinoria.objetos.ewpanel();
            this.ewchBloquearVentasLimCred = new brinoria.objetos.ewcheckbox();
            this.ewpanelBloquearDocs = new brinoria.objetos.ewpanel();
            this.ewchBloquearAlbaranes = new brinoria.objetos.ewcheckbox();
            this.ewchBloquearPresupuestos = new brinoria.objetos.ewcheckbox();
            this.ewchBloquearPedidos = new brinoria.objetos.ewcheckbox();
            this.ewchBloquearDepositos = new brinoria.objetos.ewcheckbox();
            this.ewFlowPanelCredImp2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloImpagos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelNumImpagos = new brinoria.objetos.ewpanel();
            this.ewnuNumImpagos = new brinoria.objetos.ewnumericupdown();
            this.ewlblNumImpagos = new brinoria.objetos.ewlabel();
            this.ewpanelFUltimoImpago = new brinoria.objetos.ewpanel();
            this.txtFechaUltImpago = new brinoria.objetos.ewdate();
            this.ewlblFUltImpago = new brinoria.objetos.ewlabel();
            this.ewFlowPanelTabCredito.SuspendLayout();
            this.ewFlowPanelCreditoImpagos.SuspendLayout();
            this.ewFlowPanelCredImp1.SuspendLayout();
            this.ewPanelTituloCredito.SuspendLayout();
            this.ewpanelCompania.SuspendLayout();
            this.ewpanelTipoCredito.SuspendLayout();
            this.ewpanelNumoperacion.SuspendLayout();
            this.ewpanelLimcred.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuLimCred)).BeginInit();
            this.ewpanelBloquearVentas.SuspendLayout();
            this.ewpanelBloquearDocs.SuspendLayout();
            this.ewFlowPanelCredImp2.SuspendLayout();
            this.ewPanelTituloImpagos.SuspendLayout();
            this.ewpanelNumImpagos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuNumImpagos)).BeginInit();
            this.ewpanelFUltimoImpago.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelTabCredito
            // 
            this.ewFlowPanelTabCredito.AutoSize = true;
            this.ewFlowPanelTabCredito.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTabCredito.Controls.Add(this.ewFlowPanelCreditoImpagos);
            this.ewFlowPanelTabCredito.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelTabCredito.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTabCredito.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelTabCredito.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelTabCredito.Name = "ewFlowPanelTabCredito";
            this.ewFlowPanelTabCredito.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelTabCredito.Size = new System.Drawing.Size(895, 589);
            this.ewFlowPanelTabCredito.TabIndex = 22;
            // 
            // ewFlowPanelCreditoImpagos
            // 
            this.ewFlowPanelCreditoImpagos.AutoSize = true;
            this.ewFlowPanelCreditoImpagos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCreditoImpagos.Controls.Add(this.ewFlowPanelCredImp1);
            this.ewFlowPanelCreditoImpagos.Controls.Add(this.ewFlowPanelCredImp2);
            this.ewFlowPanelCreditoImpagos.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelCreditoImpagos.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelCreditoImpagos.Name = "ewFlowPanelCreditoImpagos";
            this.ewFlowPanelCreditoImpagos.Size = new System.Drawing.Size(882, 262);
            this.ewFlowPanelCreditoImpagos.TabIndex = 24;
            // 
            // ewFlowPanelCredImp1
            // 
            this.ewFlowPanelCredImp1.AutoSize = true;
            this.ewFlowPanelCredImp1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCredImp1.Controls.Add(this.ewPanelTituloCredito);
            this.ewFlowPanelCredImp1.Controls.Add(this.ewpanelCompania);
            this.ewFlowPanelCredImp1.Controls.Add(this.ewpanelTipoCredito);
            this.ewFlowPanelCredImp1.Controls.Add(this.ewpanelNumoperacion);
            this.ewFlowPanelCredImp1.Controls.Add(this.ewpanelLimcred);
            this.ewFlowPanelCredImp1.Controls.Add(this.ewpanelBloquearVentas);
            this.ewFlowPanelCredImp1.Controls.Add(this.ewpanelBloquearDocs);
            this.ewFlowPanelCredImp1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCredImp1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelCredImp1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelCredImp1.Name = "ewFlowPanelCredImp1";
            this.ewFlowPanelCredImp1.Size = new System.Drawing.Size(474, 262);
            this.ewFlowPanelCredImp1.TabIndex = 0;
            // 
            // ewPanelTituloCredito
            // 
            this.ewPanelTituloCredito._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCredito._Panel.Name = "_Panel";
            this.ewPanelTituloCredito._Panel.Size = new System.Drawing.Size(200, 65535);
            this.ewPanelTituloCredito._Panel.TabIndex = 1;
            this.ewPanelTituloCredito._Titulo = "Crédito";
            this.ewPanelTituloCredito.AllowDrop = true;
            this.ewPanelTituloCredito.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCredito.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCredito.Location = new System.Drawing.Point(0, 5);
            this.ewPanelTituloCredito.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloCredito.Name = "ewPanelTituloCredito";
            this.ewPanelTituloCredito.Size = new System.Drawing.Size(472, 25);
            this.ewPanelTituloCredito.TabIndex = 0;
            this.ewPanelTituloCredito.TabStop = false;
            // 
            // ewpanelCompania
            // 
            this.ewpanelCompania.AutoSize = true;
            this.ewpanelCompania.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCompania.Controls.Add(this.ewlblCompania);
            this.ewpanelCompania.Controls.Add(this.txtCompaniaCredito);
            this.ewpanelCompania.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCompania.Location = new System.Drawing.Point(3, 38);
            this.ewpanelCompania.Name = "ewpanelCompania";
            this.ewpanelCompania.Size = new System.Drawing.Size(468, 28);
            this.ewpanelCompania.TabIndex = 1;
            // 
            // ewlblCompania
            // 
            this.ewlblCompania.AutoSize = true;
            this.ewlblCompania.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCompania.Location = new System.Drawing.Point(9, 6);
            this.ewlblCompania.Name = "ewlblCompania";
            this.ewlblCompania.Size = new System.Drawing.Size(70, 17);
            this.ewlblCompania.TabIndex = 0;
            this.ewlblCompania.Text = "Compañía:";
            // 
            // txtCompaniaCredito
            // 
            this.txtCompaniaCredito._Alto_Despleg_Combo = 106;
            this.txtCompaniaCredito._Ancho_Despleg_Combo = 197;
            this.txtCompaniaCredito._AnchoCombo = 0;
            this.txtCompaniaCredito._Autoload_Mante_FirstValue = false;
            this.txtCompaniaCredito._CaracterAncho = ' ';
            this.txtCompaniaCredito._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCompaniaCredito._CrearManteSiCodigoNoExiste = true;
            this.txtCompaniaCredito._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCompaniaCredito._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCompaniaCredito._ListaTodosCodigos")));
            this.txtCompaniaCredito._Mostrar_Mensaje = true;
            this.txtCompaniaCredito._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCompaniaCredito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCompaniaCredito.Location = new System.Drawing.Point(98, 1);
            this.txtCompaniaCredito.Margin = new System.Windows.Forms.Padding(2);
            this.txtCompaniaCredito.Name = "txtCompaniaCredito";
            this.txtCompaniaCredito.Size = new System.Drawing.Size(368, 25);
            this.txtCompaniaCredito.TabIndex = 1;
            // 
            // ewpanelTipoCredito
            // 
            this.ewpanelTipoCredito.AutoSize = true;
            this.ewpanelTipoCredito.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipoCredito.Controls.Add(this.ewlblTipoCredito);
            this.ewpanelTipoCredito.Controls.Add(this.txtTipoCreditoCaucion);
            this.ewpanelTipoCredito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoCredito.Location = new System.Drawing.Point(3, 72);
            this.ewpanelTipoCredito.Name = "ewpanelTipoCredito";
            this.ewpanelTipoCredito.Size = new System.Drawing.Size(468, 28);
            this.ewpanelTipoCredito.TabIndex = 2;
            // 
            // ewlblTipoCredito
            // 
            this.ewlblTipoCredito.AutoSize = true;
            this.ewlblTipoCredito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoCredito.Location = new System.Drawing.Point(8, 6);
            this.ewlblTipoCredito.Name = "ewlblTipoCredito";
            this.ewlblTipoCredito.Size = new System.Drawing.Size(82, 17);
            this.ewlblTipoCredito.TabIndex = 0;
            this.ewlblTipoCredito.Text = "Tipo crédito:";
            // 
            // txtTipoCreditoCaucion
            // 
            this.txtTipoCreditoCaucion._Alto_Despleg_Combo = 106;
            this.txtTipoCreditoCaucion._Ancho_Despleg_Combo = 197;
            this.txtTipoCreditoCaucion._AnchoCombo = 0;
            this.txtTipoCreditoCaucion._Autoload_Mante_FirstValue = false;
            this.txtTipoCreditoCaucion._CaracterAncho = ' ';
            this.txtTipoCreditoCaucion._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoCreditoCaucion._CrearManteSiCodigoNoExiste = true;
            this.txtTipoCreditoCaucion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoCreditoCaucion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoCreditoCaucion._ListaTodosCodigos")));
            this.txtTipoCreditoCaucion._Mostrar_Mensaje = true;
            this.txtTipoCreditoCaucion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoCreditoCaucion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoCreditoCaucion.Location = new System.Drawing.Point(98, 1);
            this.txtTipoCreditoCaucion.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoCreditoCaucion.Name = "txtTipoCreditoCaucion";
            this.txtTipoCreditoCaucion.Size = new System.Drawing.Size(368, 25);
            this.txtTipoCreditoCaucion.TabIndex = 1;
            // 
            // ewpanelNumoperacion
            // 
            this.ewpanelNumoperacion.AutoSize = true;
            this.ewpanelNumoperacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelNumoperacion.Controls.Add(this.ewlblCreditoNumOper);
            this.ewpanelNumoperacion.Controls.Add(this.ewtxtCreditoNumOper);
            this.ewpanelNumoperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNumoperacion.Location = new System.Drawing.Point(3, 106);
            this.ewpanelNumoperacion.Name = "ewpanelNumoperacion";
            this.ewpanelNumoperacion.Size = new System.Drawing.Size(313, 29);
            this.ewpanelNumoperacion.TabIndex = 3;
            // 
            // ewlblCreditoNumOper
            // 
            this.ewlblCreditoNumOper.AutoSize = true;
            this.ewlblCreditoNumOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCreditoNumOper.Location = new System.Drawing.Point(6, 6);
            this.ewlblCreditoNumOper.Name = "ewlblCreditoNumOper";
            this.ewlblCreditoNumOper.Size = new System.Drawing.Size(90, 17);
            this.ewlblCreditoNumOper.TabIndex = 2;
            this.ewlblCreditoNumOper.Text = "Nº operación:";
            // 
            // ewtxtCreditoNumOper
            // 
            this.ewtxtCreditoNumOper._CanChangeStyle = false;
            this.ewtxtCreditoNumOper._ErrorValidation = false;
            this.ewtxtCreditoNumOper._NoMostrarTecladoTactil = false;
            this.ewtxtCreditoNumOper._PasswordChar = '\0';
            this.ewtxtCreditoNumOper._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCreditoNumOper._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCreditoNumOper._SoloNumeros = false;
            this.ewtxtCreditoNumOper._Tactil_Teclat_Numeric = false;
            this.ewtxtCreditoNumOper._Tooltip = "";
            this.ewtxtCreditoNumOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCreditoNumOper.Location = new System.Drawing.Point(99, 2);
            this.ewtxtCreditoNumOper.Name = "ewtxtCreditoNumOper";
            this.ewtxtCreditoNumOper.Size = new System.Drawing.Size(211, 24);
            this.ewtxtCreditoNumOper.TabIndex = 1;
            // 
            // ewpanelLimcred
            // 
            this.ewpanelLimcred.AutoSize = true;
            this.ewpanelLimcred.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelLimcred.Controls.Add(this.cmbDivisa2);
            this.ewpanelLimcred.Controls.Add(this.ewnuLimCred);
            this.ewpanelLimcred.Controls.Add(this.ewlblLimcred);
            this.ewpanelLimcred.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLimcred.Location = new System.Drawing.Point(3, 141);
            this.ewpanelLimcred.Name = "ewpanelLimcred";
            this.ewpanelLimcred.Size = new System.Drawing.Size(468, 30);
            this.ewpanelLimcred.TabIndex = 4;
            // 
            // cmbDivisa2
            // 
            this.cmbDivisa2._Alto_Despleg_Combo = 106;
            this.cmbDivisa2._Ancho_Despleg_Combo = 302;
            this.cmbDivisa2._AnchoCombo = 0;
            this.cmbDivisa2._Autoload_Mante_FirstValue = false;
            this.cmbDivisa2._CaracterAncho = ' ';
            this.cmbDivisa2._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa2._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa2._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa2._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa2._ListaTodosCodigos")));
            this.cmbDivisa2._Mostrar_Mensaje = true;
            this.cmbDivisa2._ReadOnly = true;
            this.cmbDivisa2._Relleno = '0';
            this.cmbDivisa2._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa2.Location = new System.Drawing.Point(228, 3);
            this.cmbDivisa2.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa2.Name = "cmbDivisa2";
            this.cmbDivisa2.Size = new System.Drawing.Size(238, 25);
            this.cmbDivisa2.TabIndex = 2;
            // 
            // ewnuLimCred
            // 
            this.ewnuLimCred._ErrorValidation = false;
            this.ewnuLimCred._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuLimCred._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuLimCred._ReadOnly = false;
            this.ewnuLimCred._SelectOnEntry = false;
            this.ewnuLimCred._Tooltip = "";
            this.ewnuLimCred.DecimalPlaces = 2;
            this.ewnuLimCred.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuLimCred.Location = new System.Drawing.Point(99, 3);
            this.ewnuLimCred.Maximum = new decimal(new int[] {
            1874919423,
            2328306,
            0,
            0});
            this.ewnuLimCred.Name = "ewnuLimCred";
            this.ewnuLimCred.Size = new System.Drawing.Size(124, 24);
            this.ewnuLimCred.TabIndex = 0;
            this.ewnuLimCred.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuLimCred.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblLimcred
            // 
            this.ewlblLimcred.AutoSize = true;
            this.ewlblLimcred.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblLimcred.Location = new System.Drawing.Point(6, 6);
            this.ewlblLimcred.Name = "ewlblLimcred";
            this.ewlblLimcred.Size = new System.Drawing.Size(90, 17);
            this.ewlblLimcred.TabIndex = 1;
            this.ewlblLimcred.Text = "Límite crédito:";
            // 
            // ewpanelBloquearVentas
            // 
            this.ewpanelBloquearVentas.AutoSize = true;
            this.ewpanelBloquearVentas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelBloquearVentas.Controls.Add(this.ewchBloquearVentasLimCred);
            this.ewpanelBloquearVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBloquearVentas.Location = new System.Drawing.Point(3, 177);
            this.ewpanelBloquearVentas.Name = "ewpanelBloquearVentas";
            this.ewpanelBloquearVentas.Size = new System.Drawing.Size(303, 28);
            this.ewpanelBloquearVentas.TabIndex = 5;
            // 
            // ewchBloquearVentasLimCred
            // 
            this.ewchBloquearVentasLimCred._GuardarEnSettings = false;
            this.ewchBloquearVentasLimCred._OpcionConfiguracion = "";
            this.ewchBloquearVentasLimCred._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchBloquearVentasLimCred._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchBloquearVentasLimCred.AutoSize = true;
            this.ewchBloquearVentasLimCred.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchBloquearVentasLimCred.Location = new System.Drawing.Point(10, 4);
            this.ewchBloquearVentasLimCred.Name = "ewchBloquearVentasLimCred";
            this.ewchBloquearVentasLimCred.Size = new System.Drawing.Size(290, 21);
            this.ewchBloquearVentasLimCred.TabIndex = 0;
            this.ewchBloquearVentasLimCred.Text = "Bloquear ventas si supera el límite de crédito";
            this.ewchBloquearVentasLimCred.UseVisualStyleBackColor = true;
            // 
            // ewpanelBloquearDocs
            // 
            this.ewpanelBloquearDocs.AutoSize = true;
            this.ewpanelBloquearDocs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelBloquearDocs.Controls.Add(this.ewchBloquearAlbaranes);
            this.ewpanelBloquearDocs.Controls.Add(this.ewchBloquearPresupuestos);
            this.ewpanelBloquearDocs.Controls.Add(this.ewchBloquearPedidos);
            this.ewpanelBloquearDocs.Controls.Add(this.ewchBloquearDepositos);
            this.ewpanelBloquearDocs.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBloquearDocs.Location = new System.Drawing.Point(3, 208);
            this.ewpanelBloquearDocs.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewpanelBloquearDocs.Name = "ewpanelBloquearDocs";
            this.ewpanelBloquearDocs.Size = new System.Drawing.Size(461, 51);
            this.ewpanelBloquearDocs.TabIndex = 6;
            // 
            // ewchBloquearAlbaranes
            // 
            this.ewchBloquearAlbaranes._GuardarEnSettings = false;
            this.ewchBloquearAlbaranes._OpcionConfiguracion = "";
            this.ewchBloquearAlbaranes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchBloquearAlbaranes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchBloquearAlbaranes.AutoSize = true;
            this.ewchBloquearAlbaranes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchBloquearAlbaranes.Location = new System.Drawing.Point(12, 4);
            this.ewchBloquearAlbaranes.Name = "ewchBloquearAlbaranes";
            this.ewchBloquearAlbaranes.Size = new System.Drawing.Size(245, 21);
            this.ewchBloquearAlbaranes.TabIndex = 0;
            this.ewchBloquearAlbaranes.Text = "Bloquear albaranes/facturas de venta";
            this.ewchBloquearAlbaranes.UseVisualStyleBackColor = true;
            // 
            // ewchBloquearPresupuestos
            // 
            this.ewchBloquearPresupuestos._GuardarEnSettings = false;
            this.ewchBloquearPresupuestos._OpcionConfiguracion = "";
            this.ewchBloquearPresupuestos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchBloquearPresupuestos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchBloquearPresupuestos.AutoSize = true;
            this.ewchBloquearPresupuestos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchBloquearPresupuestos.Location = new System.Drawing.Point(12, 27);
            this.ewchBloquearPresupuestos.Name = "ewchBloquearPresupuestos";
            this.ewchBloquearPresupuestos.Size = new System.Drawing.Size(216, 21);
            this.ewchBloquearPresupuestos.TabIndex = 1;
            this.ewchBloquearPresupuestos.Text = "Bloquear presupuestos de venta";
            this.ewchBloquearPresupuestos.UseVisualStyleBackColor = true;
            // 
            // ewchBloquearPedidos
            // 
            this.ewchBloquearPedidos._GuardarEnSettings = false;
            this.ewchBloquearPedidos._OpcionConfiguracion = "";
            this.ewchBloquearPedidos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchBloquearPedidos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchBloquearPedidos.AutoSize = true;
            this.ewchBloquearPedidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchBloquearPedidos.Location = new System.Drawing.Point(263, 4);
            this.ewchBloquearPedidos.Name = "ewchBloquearPedidos";
            this.ewchBloquearPedidos.Size = new System.Drawing.Size(185, 21);
            this.ewchBloquearPedidos.TabIndex = 2;
            this.ewchBloquearPedidos.Text = "Bloquear pedidos de venta";
            this.ewchBloquearPedidos.UseVisualStyleBackColor = true;
            // 
            // ewchBloquearDepositos
            // 
            this.ewchBloquearDepositos._GuardarEnSettings = false;
            this.ewchBloquearDepositos._OpcionConfiguracion = "";
            this.ewchBloquearDepositos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchBloquearDepositos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchBloquearDepositos.AutoSize = true;
            this.ewchBloquearDepositos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchBloquearDepositos.Location = new System.Drawing.Point(263, 27);
            this.ewchBloquearDepositos.Name = "ewchBloquearDepositos";
            this.ewchBloquearDepositos.Size = new System.Drawing.Size(195, 21);
            this.ewchBloquearDepositos.TabIndex = 3;
            this.ewchBloquearDepositos.Text = "Bloquear depósitos de venta";
            this.ewchBloquearDepositos.UseVisualStyleBackColor = true;
            // 
            // ewFlowPanelCredImp2
            // 
            this.ewFlowPanelCredImp2.AutoSize = true;
            this.ewFlowPanelCredImp2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCredImp2.Controls.Add(this.ewPanelTituloImpagos);
            this.ewFlowPanelCredImp2.Controls.Add(this.ewpanelNumImpagos);
            this.ewFlowPanelCredImp2.Controls.Add(this.ewpanelFUltimoImpago);
            this.ewFlowPanelCredImp2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelCredImp2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCredImp2.Location = new System.Drawing.Point(477, 0);
            this.ewFlowPanelCredImp2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ewFlowPanelCredImp2.Name = "ewFlowPanelCredImp2";
            this.ewFlowPanelCredImp2.Size = new System.Drawing.Size(405, 262);
            this.ewFlowPanelCredImp2.TabIndex = 1;
            // 
            // ewPanelTituloImpagos
            // 
            this.ewPanelTituloImpagos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloImpagos._Panel.Name = "_Panel";
            this.ewPanelTituloImpagos._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTituloImpagos._Panel.TabIndex = 1;
            this.ewPanelTituloImpagos._Titulo = "Impagos";
            this.ewPanelTituloImpagos.AllowDrop = true;
            this.ewPanelTituloImpagos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloImpagos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloImpagos.Location = new System.Drawing.Point(0, 5);
            this.ewPanelTituloImpagos.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloImpagos.Name = "ewPanelTituloImpagos";
            this.ewPanelTituloImpagos.Size = new System.Drawing.Size(405, 25);
            this.ewPanelTituloImpagos.TabIndex = 0;
            this.ewPanelTituloImpagos.TabStop = false;
            // 
            // ewpanelNumImpagos
            // 
            this.ewpanelNumImpagos.AutoSize = true;
            this.ewpanelNumImpagos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelNumImpagos.Controls.Add(this.ewnuNumImpagos);
            this.ewpanelNumImpagos.Controls.Add(this.ewlblNumImpagos);
            this.ewpanelNumImpagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNumImpagos.Location = new System.Drawing.Point(3, 38);
            this.ewpanelNumImpagos.Name = "ewpanelNumImpagos";
            this.ewpanelNumImpagos.Size = new System.Drawing.Size(266, 30);
            this.ewpanelNumImpagos.TabIndex = 28;
            // 
            // ewnuNumImpagos
            // 
            this.ewnuNumImpagos._ErrorValidation = false;
            this.ewnuNumImpagos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuNumImpagos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuNumImpagos._ReadOnly = false;
            this.ewnuNumImpagos._SelectOnEntry = false;
            this.ewnuNumImpagos._Tooltip = "";
            this.ewnuNumImpagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuNumImpagos.Location = new System.Drawing.Point(148, 3);
            this.ewnuNumImpagos.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.ewnuNumImpagos.Name = "ewnuNumImpagos";
            this.ewnuNumImpagos.Size = new System.Drawing.Size(115, 24);
            this.ewnuNumImpagos.TabIndex = 19;
            this.ewnuNumImpagos.TabStop = false;
            this.ewnuNumImpagos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuNumImpagos.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblNumImpagos
            // 
            this.ewlblNumImpagos.AutoSize = true;
            this.ewlblNumImpagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNumImpagos.Location = new System.Drawing.Point(9, 6);
            this.ewlblNumImpagos.Name = "ewlblNumImpagos";
            this.ewlblNumImpagos.Size = new System.Drawing.Size(133, 17);
            this.ewlblNumImpagos.TabIndex = 18;
            this.ewlblNumImpagos.Text = "Número de impagos:";
            // 
            // ewpanelFUltimoImpago
            // 
            this.ewpanelFUltimoImpago.AutoSize = true;
            this.ewpanelFUltimoImpago.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFUltimoImpago.Controls.Add(this.txtFechaUltImpago);
            this.ewpanelFUltimoImpago.Controls.Add(this.ewlblFUltImpago);
            this.ewpanelFUltimoImpago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFUltimoImpago.Location = new System.Drawing.Point(3, 74);
            this.ewpanelFUltimoImpago.Name = "ewpanelFUltimoImpago";
            this.ewpanelFUltimoImpago.Size = new System.Drawing.Size(268, 30);
            this.ewpanelFUltimoImpago.TabIndex = 29;
            // 
            // txtFechaUltImpago
            // 
            this.txtFechaUltImpago._ErrorValidation = false;
            this.txtFechaUltImpago._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaUltImpago._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaUltImpago._Intervalo_Ejercicio = false;
            this.txtFechaUltImpago.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaUltImpago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaUltImpago.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaUltImpago.Location = new System.Drawing.Point(149, 3);
            this.txtFechaUltImpago.Name = "txtFechaUltImpago";
            this.txtFechaUltImpago.Size = new System.Drawing.Size(116, 24);
            this.txtFechaUltImpago.TabIndex = 19;
            this.txtFechaUltImpago.TabStop = false;
            // 
            // ewlblFUltImpago
            // 
            this.ewlblFUltImpago.AutoSize = true;
            this.ewlblFUltImpago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFUltImpago.Location = new System.Drawing.Point(9, 6);
            this.ewlblFUltImpago.Name = "ewlblFUltImpago";
            this.ewlblFUltImpago.Size = new System.Drawing.Size(133, 17);
            this.ewlblFUltImpago.TabIndex = 18;
            this.ewlblFUltImpago.Text = "Fecha último impago:";
            // 
            // ClientesPaginaCondiPagoCredito
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelTabCredito);
            this.Name = "ClientesPaginaCondiPagoCredito";
            this.Size = new System.Drawing.Size(895, 589);
            this.ewFlowPanelTabCredito.ResumeLayout(false);
            this.ewFlowPanelTabCredito.PerformLayout();
            this.ewFlowPanelCreditoImpagos.ResumeLayout(false);
            this.ewFlowPanelCreditoImpagos.PerformLayout();
            this.ewFlowPanelCredImp1.ResumeLayout(false);
            this.ewFlowPanelCredImp1.PerformLayout();
            this.ewPanelTituloCredito.ResumeLayout(false);
            this.ewpanelCompania.ResumeLayout(false);
            this.ewpanelCompania.PerformLayout();
            this.ewpanelTipoCredito.ResumeLayout(false);
            this.ewpanelTipoCredito.PerformLayout();
            this.ewpanelNumoperacion.ResumeLayout(false);
            this.ewpanelNumoperacion.PerformLayout();
            this.ewpanelLimcred.ResumeLayout(false);
            this.ewpanelLimcred.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuLimCred)).EndInit();
            this.ewpanelBloquearVentas.ResumeLayout(false);
            this.ewpanelBloquearVentas.PerformLayout();
            this.ewpanelBloquearDocs.ResumeLayout(false);
            this.ewpanelBloquearDocs.PerformLayout();
            this.ewFlowPanelCredImp2.ResumeLayout(false);
            this.ewFlowPanelCredImp2.PerformLayout();
            this.ewPanelTituloImpagos.ResumeLayout(false);
            this.ewpanelNumImpagos.ResumeLayout(false);
            this.ewpanelNumImpagos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuNumImpagos)).EndInit();
            this.ewpanelFUltimoImpago.ResumeLayout(false);
            this.ewpanelFUltimoImpago.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelTabCredito;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCreditoImpagos;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCredImp1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCredito;
        private brinoria.objetos.ewpanel ewpanelCompania;
        private brinoria.objetos.ewlabel ewlblCompania;
        private brinoria.txtbox.UserControls.txtCompaniaCredito txtCompaniaCredito;
        private brinoria.objetos.ewpanel ewpanelTipoCredito;
        private brinoria.objetos.ewlabel ewlblTipoCredito;
        private brinoria.txtbox.UserControls.txtTipoCreditoCaucion txtTipoCreditoCaucion;
        private brinoria.objetos.ewpanel ewpanelNumoperacion;
        private brinoria.objetos.ewlabel ewlblCreditoNumOper;
        private brinoria.objetos.ewtextbox ewtxtCreditoNumOper;
        private brinoria.objetos.ewpanel ewpanelLimcred;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa2;
        private brinoria.objetos.ewnumericupdown ewnuLimCred;
        private brinoria.objetos.ewlabel ewlblLimcred;
        private brinoria.objetos.ewpanel ewpanelBloquearVentas;
        private brinoria.objetos.ewcheckbox ewchBloquearVentasLimCred;
        private brinoria.objetos.ewpanel ewpanelBloquearDocs;
        private brinoria.objetos.ewcheckbox ewchBloquearAlbaranes;
        private brinoria.objetos.ewcheckbox ewchBloquearPresupuestos;
        private brinoria.objetos.ewcheckbox ewchBloquearPedidos;
        private brinoria.objetos.ewcheckbox ewchBloquearDepositos;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCredImp2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloImpagos;
        private brinoria.objetos.ewpanel ewpanelNumImpagos;
        private brinoria.objetos.ewnumericupdown ewnuNumImpagos;
        private brinoria.objetos.ewlabel ewlblNumImpagos;
        private brinoria.objetos.ewpanel ewpanelFUltimoImpago;
        private brinoria.objetos.ewdate txtFechaUltImpago;
        private brinoria.objetos.ewlabel ewlblFUltImpago;
    }
}
