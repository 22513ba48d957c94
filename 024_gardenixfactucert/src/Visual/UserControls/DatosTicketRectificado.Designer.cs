namespace gardenix.factucert.Visual.UserControls {
    partial class DatosTicketRectificado {

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager recursos = new System.ComponentModel.ComponentResourceManager(typeof(gardenix.factucert.Visual.UserControls.DatosTicketRectificado));
            this.ewPanelTituloDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTicketOriginal = new brinoria.objetos.ewpanel();
            this.ewpanelFechaAsiento = new brinoria.objetos.ewpanel();
            this.ewlblFecha = new brinoria.objetos.ewlabel();
            this.ewdateFechaTicket = new brinoria.objetos.ewdate();
            this.ewpanelFechaOper = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewdateFechaOper = new brinoria.objetos.ewdate();
            this.ewpanelRecargo = new brinoria.objetos.ewpanel();
            this.ewlabelRecargoDivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownRecargo = new brinoria.objetos.ewnumericupdown();
            this.ewlabelRecargo = new brinoria.objetos.ewlabel();
            this.ewpanelIVA = new brinoria.objetos.ewpanel();
            this.ewlabelIVADivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownIVA = new brinoria.objetos.ewnumericupdown();
            this.ewlabelIVA = new brinoria.objetos.ewlabel();
            this.ewpanelBase = new brinoria.objetos.ewpanel();
            this.ewllbBaseDivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownBase = new brinoria.objetos.ewnumericupdown();
            this.ewllbBase = new brinoria.objetos.ewlabel();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewInfoFra = new brinoria.objetos.ewImagen();
            this.ewtablelayoutpanelFactura = new brinoria.objetos.ewtablelayoutpanel();
            this.btBrowTicketsRecti = new brinoria.tpv.btBrowTickets();
            this.txtTicket = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.txtTipo = new brinoria.txtbox.txtSIIRectificativaTipo();
            this.btNumerosTactiles1 = new brinoria.botones.UserControls.btNumerosTactiles();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewTabFacturasRectificar = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tabPageUna = new System.Windows.Forms.TabPage();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.tabPageVarios = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.mtgVariasFacturasOriginales = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewNoExiste = new brinoria.objetos.ewlabel();
            this.ewLeyendaNoExiste = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewComboARectificar = new brinoria.objetos.ewcombobox();
            this.ewlabelARectificar = new brinoria.objetos.ewlabel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewPanelTituloDatos.SuspendLayout();
            this.ewpanelTicketOriginal.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelFechaOper.SuspendLayout();
            this.ewpanelRecargo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownRecargo)).BeginInit();
            this.ewpanelIVA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownIVA)).BeginInit();
            this.ewpanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownBase)).BeginInit();
            this.ewpanelFactura.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewInfoFra)).BeginInit();
            this.ewtablelayoutpanelFactura.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewTabFacturasRectificar.SuspendLayout();
            this.tabPageUna.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.tabPageVarios.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloDatos
            // 
            // 
            // ewPanelTituloDatos._Panel
            // 
            this.ewPanelTituloDatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatos._Panel.Name = "_Panel";
            this.ewPanelTituloDatos._Panel.Size = new System.Drawing.Size(200, 320);
            this.ewPanelTituloDatos._Panel.TabIndex = 1;
            this.ewPanelTituloDatos._Titulo = "Datos del ticket rectificado";
            this.ewPanelTituloDatos.AllowDrop = true;
            this.ewPanelTituloDatos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatos.Name = "ewPanelTituloDatos";
            this.ewPanelTituloDatos.Size = new System.Drawing.Size(524, 26);
            this.ewPanelTituloDatos.TabIndex = 0;
            this.ewPanelTituloDatos.TabStop = false;
            // 
            // ewpanelTicketOriginal
            // 
            this.ewpanelTicketOriginal.Controls.Add(this.ewpanelFechaAsiento);
            this.ewpanelTicketOriginal.Controls.Add(this.ewpanelFechaOper);
            this.ewpanelTicketOriginal.Controls.Add(this.ewpanelRecargo);
            this.ewpanelTicketOriginal.Controls.Add(this.ewpanelIVA);
            this.ewpanelTicketOriginal.Controls.Add(this.ewpanelBase);
            this.ewpanelTicketOriginal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTicketOriginal.Location = new System.Drawing.Point(-3, 44);
            this.ewpanelTicketOriginal.Name = "ewpanelTicketOriginal";
            this.ewpanelTicketOriginal.Size = new System.Drawing.Size(294, 189);
            this.ewpanelTicketOriginal.TabIndex = 2;
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelFechaAsiento.Controls.Add(this.ewlblFecha);
            this.ewpanelFechaAsiento.Controls.Add(this.ewdateFechaTicket);
            this.ewpanelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(3, 0);
            this.ewpanelFechaAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(286, 35);
            this.ewpanelFechaAsiento.TabIndex = 0;
            // 
            // ewlblFecha
            // 
            this.ewlblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(7, 9);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(44, 17);
            this.ewlblFecha.TabIndex = 0;
            this.ewlblFecha.Text = "Fecha:";
            // 
            // ewdateFechaTicket
            // 
            this.ewdateFechaTicket._ErrorValidation = false;
            this.ewdateFechaTicket._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaTicket._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaTicket._Intervalo_Ejercicio = false;
            this.ewdateFechaTicket.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaTicket.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaTicket.Location = new System.Drawing.Point(118, 7);
            this.ewdateFechaTicket.Name = "ewdateFechaTicket";
            this.ewdateFechaTicket.Size = new System.Drawing.Size(125, 24);
            this.ewdateFechaTicket.TabIndex = 1;
            // 
            // ewpanelFechaOper
            // 
            this.ewpanelFechaOper.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelFechaOper.Controls.Add(this.ewlabel1);
            this.ewpanelFechaOper.Controls.Add(this.ewdateFechaOper);
            this.ewpanelFechaOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaOper.Location = new System.Drawing.Point(3, 40);
            this.ewpanelFechaOper.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaOper.Name = "ewpanelFechaOper";
            this.ewpanelFechaOper.Size = new System.Drawing.Size(286, 35);
            this.ewpanelFechaOper.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(7, 9);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(107, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Fecha operación:";
            // 
            // ewdateFechaOper
            // 
            this.ewdateFechaOper._ErrorValidation = false;
            this.ewdateFechaOper._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaOper._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaOper._Intervalo_Ejercicio = false;
            this.ewdateFechaOper.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaOper.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaOper.Location = new System.Drawing.Point(118, 7);
            this.ewdateFechaOper.Name = "ewdateFechaOper";
            this.ewdateFechaOper.Size = new System.Drawing.Size(125, 24);
            this.ewdateFechaOper.TabIndex = 1;
            // 
            // ewpanelRecargo
            // 
            this.ewpanelRecargo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelRecargo.Controls.Add(this.ewlabelRecargoDivisa);
            this.ewpanelRecargo.Controls.Add(this.ewnumericupdownRecargo);
            this.ewpanelRecargo.Controls.Add(this.ewlabelRecargo);
            this.ewpanelRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecargo.Location = new System.Drawing.Point(3, 149);
            this.ewpanelRecargo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRecargo.Name = "ewpanelRecargo";
            this.ewpanelRecargo.Size = new System.Drawing.Size(286, 35);
            this.ewpanelRecargo.TabIndex = 4;
            // 
            // ewlabelRecargoDivisa
            // 
            this.ewlabelRecargoDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelRecargoDivisa.AutoSize = true;
            this.ewlabelRecargoDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRecargoDivisa.Location = new System.Drawing.Point(261, 10);
            this.ewlabelRecargoDivisa.Name = "ewlabelRecargoDivisa";
            this.ewlabelRecargoDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelRecargoDivisa.TabIndex = 2;
            this.ewlabelRecargoDivisa.Text = "(€)";
            this.ewlabelRecargoDivisa.Visible = false;
            // 
            // ewnumericupdownRecargo
            // 
            this.ewnumericupdownRecargo._DescripcionError = "";
            this.ewnumericupdownRecargo._DescripcionOpcional = null;
            this.ewnumericupdownRecargo._EditMode = false;
            this.ewnumericupdownRecargo._ErrorValidation = false;
            this.ewnumericupdownRecargo._EsOpcionalConfigUser = false;
            this.ewnumericupdownRecargo._PermitirConfigUser = true;
            this.ewnumericupdownRecargo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupdownRecargo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownRecargo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownRecargo._ReadOnly = false;
            this.ewnumericupdownRecargo._SelectOnEntry = false;
            this.ewnumericupdownRecargo._Tooltip = "";
            this.ewnumericupdownRecargo._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownRecargo.Location = new System.Drawing.Point(118, 6);
            this.ewnumericupdownRecargo.Name = "ewnumericupdownRecargo";
            this.ewnumericupdownRecargo.Size = new System.Drawing.Size(140, 24);
            this.ewnumericupdownRecargo.TabIndex = 1;
            this.ewnumericupdownRecargo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownRecargo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelRecargo
            // 
            this.ewlabelRecargo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelRecargo.AutoSize = true;
            this.ewlabelRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRecargo.Location = new System.Drawing.Point(7, 6);
            this.ewlabelRecargo.Name = "ewlabelRecargo";
            this.ewlabelRecargo.Size = new System.Drawing.Size(95, 17);
            this.ewlabelRecargo.TabIndex = 0;
            this.ewlabelRecargo.Text = "Cuota recargo:";
            // 
            // ewpanelIVA
            // 
            this.ewpanelIVA.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelIVA.Controls.Add(this.ewlabelIVADivisa);
            this.ewpanelIVA.Controls.Add(this.ewnumericupdownIVA);
            this.ewpanelIVA.Controls.Add(this.ewlabelIVA);
            this.ewpanelIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelIVA.Location = new System.Drawing.Point(3, 113);
            this.ewpanelIVA.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelIVA.Name = "ewpanelIVA";
            this.ewpanelIVA.Size = new System.Drawing.Size(286, 35);
            this.ewpanelIVA.TabIndex = 3;
            // 
            // ewlabelIVADivisa
            // 
            this.ewlabelIVADivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelIVADivisa.AutoSize = true;
            this.ewlabelIVADivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIVADivisa.Location = new System.Drawing.Point(260, 10);
            this.ewlabelIVADivisa.Name = "ewlabelIVADivisa";
            this.ewlabelIVADivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelIVADivisa.TabIndex = 2;
            this.ewlabelIVADivisa.Text = "(€)";
            this.ewlabelIVADivisa.Visible = false;
            // 
            // ewnumericupdownIVA
            // 
            this.ewnumericupdownIVA._DescripcionError = "";
            this.ewnumericupdownIVA._DescripcionOpcional = null;
            this.ewnumericupdownIVA._EditMode = false;
            this.ewnumericupdownIVA._ErrorValidation = false;
            this.ewnumericupdownIVA._EsOpcionalConfigUser = false;
            this.ewnumericupdownIVA._PermitirConfigUser = true;
            this.ewnumericupdownIVA._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupdownIVA._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownIVA._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownIVA._ReadOnly = false;
            this.ewnumericupdownIVA._SelectOnEntry = false;
            this.ewnumericupdownIVA._Tooltip = "";
            this.ewnumericupdownIVA._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownIVA.Location = new System.Drawing.Point(118, 6);
            this.ewnumericupdownIVA.Name = "ewnumericupdownIVA";
            this.ewnumericupdownIVA.Size = new System.Drawing.Size(140, 24);
            this.ewnumericupdownIVA.TabIndex = 1;
            this.ewnumericupdownIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownIVA.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelIVA
            // 
            this.ewlabelIVA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelIVA.AutoSize = true;
            this.ewlabelIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIVA.Location = new System.Drawing.Point(7, 8);
            this.ewlabelIVA.Name = "ewlabelIVA";
            this.ewlabelIVA.Size = new System.Drawing.Size(67, 17);
            this.ewlabelIVA.TabIndex = 0;
            this.ewlabelIVA.Text = "Cuota IVA:";
            // 
            // ewpanelBase
            // 
            this.ewpanelBase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelBase.Controls.Add(this.ewllbBaseDivisa);
            this.ewpanelBase.Controls.Add(this.ewnumericupdownBase);
            this.ewpanelBase.Controls.Add(this.ewllbBase);
            this.ewpanelBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBase.Location = new System.Drawing.Point(3, 77);
            this.ewpanelBase.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBase.Name = "ewpanelBase";
            this.ewpanelBase.Size = new System.Drawing.Size(286, 35);
            this.ewpanelBase.TabIndex = 2;
            // 
            // ewllbBaseDivisa
            // 
            this.ewllbBaseDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewllbBaseDivisa.AutoSize = true;
            this.ewllbBaseDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewllbBaseDivisa.Location = new System.Drawing.Point(261, 10);
            this.ewllbBaseDivisa.Name = "ewllbBaseDivisa";
            this.ewllbBaseDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewllbBaseDivisa.TabIndex = 2;
            this.ewllbBaseDivisa.Text = "(€)";
            this.ewllbBaseDivisa.Visible = false;
            // 
            // ewnumericupdownBase
            // 
            this.ewnumericupdownBase._DescripcionError = "";
            this.ewnumericupdownBase._DescripcionOpcional = null;
            this.ewnumericupdownBase._EditMode = false;
            this.ewnumericupdownBase._ErrorValidation = false;
            this.ewnumericupdownBase._EsOpcionalConfigUser = false;
            this.ewnumericupdownBase._PermitirConfigUser = true;
            this.ewnumericupdownBase._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupdownBase._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownBase._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownBase._ReadOnly = false;
            this.ewnumericupdownBase._SelectOnEntry = false;
            this.ewnumericupdownBase._Tooltip = "";
            this.ewnumericupdownBase._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownBase.Location = new System.Drawing.Point(118, 6);
            this.ewnumericupdownBase.Name = "ewnumericupdownBase";
            this.ewnumericupdownBase.Size = new System.Drawing.Size(140, 24);
            this.ewnumericupdownBase.TabIndex = 1;
            this.ewnumericupdownBase.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownBase.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewllbBase
            // 
            this.ewllbBase._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewllbBase.AutoSize = true;
            this.ewllbBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewllbBase.Location = new System.Drawing.Point(7, 8);
            this.ewllbBase.Name = "ewllbBase";
            this.ewllbBase.Size = new System.Drawing.Size(100, 17);
            this.ewllbBase.TabIndex = 0;
            this.ewllbBase.Text = "Base imponible:";
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewInfoFra);
            this.ewpanelFactura.Controls.Add(this.ewtablelayoutpanelFactura);
            this.ewpanelFactura.Controls.Add(this.ewlabelFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(0, 11);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(508, 33);
            this.ewpanelFactura.TabIndex = 1;
            // 
            // ewInfoFra
            // 
            this.ewInfoFra.Location = new System.Drawing.Point(398, 6);
            this.ewInfoFra.Name = "ewInfoFra";
            this.ewInfoFra.Size = new System.Drawing.Size(26, 27);
            this.ewInfoFra.TabIndex = 34;
            this.ewInfoFra.TabStop = false;
            this.ewInfoFra.Visible = false;
            // 
            // ewtablelayoutpanelFactura
            // 
            this.ewtablelayoutpanelFactura.ColumnCount = 2;
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.ewtablelayoutpanelFactura.Controls.Add(this.btBrowTicketsRecti, 1, 0);
            this.ewtablelayoutpanelFactura.Controls.Add(this.txtTicket, 0, 0);
            this.ewtablelayoutpanelFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelFactura.Location = new System.Drawing.Point(114, 0);
            this.ewtablelayoutpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelFactura.Name = "ewtablelayoutpanelFactura";
            this.ewtablelayoutpanelFactura.RowCount = 1;
            this.ewtablelayoutpanelFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFactura.Size = new System.Drawing.Size(279, 31);
            this.ewtablelayoutpanelFactura.TabIndex = 33;
            // 
            // btBrowTicketsRecti
            // 
            this.btBrowTicketsRecti.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowTicketsRecti.Image = ((System.Drawing.Image)(recursos.GetObject("btBrowTicketsRecti.Image")));
            this.btBrowTicketsRecti.Location = new System.Drawing.Point(247, 6);
            this.btBrowTicketsRecti.Margin = new System.Windows.Forms.Padding(2, 6, 2, 2);
            this.btBrowTicketsRecti.Name = "btBrowTicketsRecti";
            this.btBrowTicketsRecti._AbrirConTeclaF4 = true;
            this.btBrowTicketsRecti._Campo_Predet = "numero";
            this.btBrowTicketsRecti._CampoCondicionAutomatica = null;
            this.btBrowTicketsRecti._Campos = "ejercicio,serie,numero,fecha";
            this.btBrowTicketsRecti._Campos_No_Visibles = null;
            this.btBrowTicketsRecti._Clave = "ejercicio,serie,numero,fecha";
            this.btBrowTicketsRecti._ColumnasMultiLine = null;
            this.btBrowTicketsRecti._GestionarValoresPreseleccionados = true;
            this.btBrowTicketsRecti._GroupBy = null;
            this.btBrowTicketsRecti._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowTicketsRecti._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowTicketsRecti._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowTicketsRecti._Titulo = "Listado de tickets";
            this.btBrowTicketsRecti._Titulos_Campos = "Ejercicio,Serie,Número,Fecha";
            this.btBrowTicketsRecti._Tooltip = "";
            this.btBrowTicketsRecti.FlatAppearance.BorderSize = 0;
            this.btBrowTicketsRecti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowTicketsRecti.NombreMantenimiento = "";
            this.btBrowTicketsRecti.Size = new System.Drawing.Size(26, 22);
            this.btBrowTicketsRecti.TabIndex = 1;
            this.btBrowTicketsRecti.UseVisualStyleBackColor = true;
            // 
            // txtTicket
            // 
            this.txtTicket._Factura = "";
            this.txtTicket._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTicket._Letra = "";
            this.txtTicket._ModoCompras = false;
            this.txtTicket._ModoRectificativaVentas = false;
            this.txtTicket._Numero = "";
            this.txtTicket._ReadOnly = false;
            this.txtTicket._Valor_Vacio = false;
            this.txtTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTicket.Location = new System.Drawing.Point(0, 0);
            this.txtTicket.Margin = new System.Windows.Forms.Padding(0);
            this.txtTicket.MinimumSize = new System.Drawing.Size(0, 36);
            this.txtTicket.Name = "txtTicket";
            this.txtTicket.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTicket.Size = new System.Drawing.Size(245, 36);
            this.txtTicket.TabIndex = 0;
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFactura.Location = new System.Drawing.Point(7, 10);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(44, 17);
            this.ewlabelFactura.TabIndex = 0;
            this.ewlabelFactura.Text = "Ticket:";
            // 
            // txtTipo
            // 
            this.txtTipo._Alto_Despleg_Combo = 106;
            this.txtTipo._Ancho_Despleg_Combo = 202;
            this.txtTipo._AnchoCombo = 0;
            this.txtTipo._Autoload_Mante_FirstValue = false;
            this.txtTipo._Browser_Titulo = "Tipo de rectificación";
            this.txtTipo._CaracterAncho = ' ';
            this.txtTipo._Clave = "codigo";
            this.txtTipo._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(recursos.GetObject("txtTipo._ColumnasMultiLine")));
            this.txtTipo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipo._CrearManteSiCodigoNoExiste = true;
            this.txtTipo._DescripcionError = "";
            this.txtTipo._DescripcionOpcional = null;
            this.txtTipo._EditMode = false;
            this.txtTipo._EsOpcionalConfigUser = false;
            this.txtTipo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(recursos.GetObject("txtTipo._ListaTodosCodigos")));
            this.txtTipo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipo._Mostrar_Mante = false;
            this.txtTipo._Mostrar_Mensaje = true;
            this.txtTipo._PermitirConfigUser = true;
            this.txtTipo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtTipo._UsuarioPermiteConfigUser = false;
            this.txtTipo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipo.Location = new System.Drawing.Point(5, 5);
            this.txtTipo.Margin = new System.Windows.Forms.Padding(0);
            this.txtTipo.Name = "txtTipo";
            this.txtTipo.Size = new System.Drawing.Size(514, 110);
            this.txtTipo.TabIndex = 3;
            this.txtTipo._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtTipo__Codigo_Cambiado);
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
            this.btNumerosTactiles1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btNumerosTactiles1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNumerosTactiles1.Location = new System.Drawing.Point(290, 44);
            this.btNumerosTactiles1.Name = "btNumerosTactiles1";
            this.btNumerosTactiles1.Size = new System.Drawing.Size(223, 240);
            this.btNumerosTactiles1.TabIndex = 27;
            this.btNumerosTactiles1.TabStop = false;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloDatos, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewTabFacturasRectificar, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(524, 477);
            this.ewtablelayoutpanel1.TabIndex = 28;
            // 
            // ewTabFacturasRectificar
            // 
            this.ewTabFacturasRectificar._NavegacionTeclasEspeciales = false;
            this.ewTabFacturasRectificar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabFacturasRectificar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabFacturasRectificar.Controls.Add(this.tabPageUna);
            this.ewTabFacturasRectificar.Controls.Add(this.tabPageVarios);
            this.ewTabFacturasRectificar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabFacturasRectificar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabFacturasRectificar.Location = new System.Drawing.Point(0, 176);
            this.ewTabFacturasRectificar.Margin = new System.Windows.Forms.Padding(0);
            this.ewTabFacturasRectificar.Multiline = true;
            this.ewTabFacturasRectificar.Name = "ewTabFacturasRectificar";
            this.ewTabFacturasRectificar.SelectedIndex = 0;
            this.ewTabFacturasRectificar.Size = new System.Drawing.Size(524, 301);
            this.ewTabFacturasRectificar.TabIndex = 4;
            // 
            // tabPageUna
            // 
            this.tabPageUna.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUna.Controls.Add(this.ewpanel4);
            this.tabPageUna.Location = new System.Drawing.Point(4, 25);
            this.tabPageUna.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageUna.Name = "tabPageUna";
            this.tabPageUna.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUna.Size = new System.Drawing.Size(516, 272);
            this.tabPageUna.TabIndex = 0;
            this.tabPageUna.Text = "tabPageUna";
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewpanelTicketOriginal);
            this.ewpanel4.Controls.Add(this.ewpanelFactura);
            this.ewpanel4.Controls.Add(this.btNumerosTactiles1);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(3, 3);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(510, 266);
            this.ewpanel4.TabIndex = 28;
            // 
            // tabPageVarios
            // 
            this.tabPageVarios.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVarios.Controls.Add(this.ewtablelayoutpanel2);
            this.tabPageVarios.Location = new System.Drawing.Point(4, 25);
            this.tabPageVarios.Name = "tabPageVarios";
            this.tabPageVarios.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVarios.Size = new System.Drawing.Size(516, 272);
            this.tabPageVarios.TabIndex = 1;
            this.tabPageVarios.Text = "tabPageVarios";
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel2.Controls.Add(this.mtgVariasFacturasOriginales, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(510, 266);
            this.ewtablelayoutpanel2.TabIndex = 3;
            // 
            // mtgVariasFacturasOriginales
            // 
            this.mtgVariasFacturasOriginales._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgVariasFacturasOriginales._Anadir_Text = "Añadir";
            this.mtgVariasFacturasOriginales._Anadir_Tooltip = "";
            this.mtgVariasFacturasOriginales._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgVariasFacturasOriginales._Borrar_Text = "Borrar";
            this.mtgVariasFacturasOriginales._Borrar_Tooltip = "";
            this.mtgVariasFacturasOriginales._CurrentCel = null;
            this.mtgVariasFacturasOriginales._Insertar_Text = "Insertar";
            this.mtgVariasFacturasOriginales._Insertar_Tooltip = "";
            this.mtgVariasFacturasOriginales._InsertarConIntro = true;
            this.mtgVariasFacturasOriginales._ManteTRel = null;
            this.mtgVariasFacturasOriginales._MostrarBrowMante = true;
            this.mtgVariasFacturasOriginales._PrintTitle = null;
            this.mtgVariasFacturasOriginales._ReadOnly = false;
            this.mtgVariasFacturasOriginales._RecuadroVisible = false;
            this.mtgVariasFacturasOriginales._Tactil = false;
            this.mtgVariasFacturasOriginales._Texto_Borrar_Registro = "";
            this.mtgVariasFacturasOriginales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgVariasFacturasOriginales.Location = new System.Drawing.Point(3, 3);
            this.mtgVariasFacturasOriginales.Name = "mtgVariasFacturasOriginales";
            this.mtgVariasFacturasOriginales.Size = new System.Drawing.Size(504, 230);
            this.mtgVariasFacturasOriginales.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewNoExiste);
            this.ewpanel2.Controls.Add(this.ewLeyendaNoExiste);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 236);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(510, 30);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewNoExiste
            // 
            this.ewNoExiste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewNoExiste.AutoSize = true;
            this.ewNoExiste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewNoExiste.Location = new System.Drawing.Point(38, 8);
            this.ewNoExiste.Name = "ewNoExiste";
            this.ewNoExiste.Size = new System.Drawing.Size(260, 17);
            this.ewNoExiste.TabIndex = 2;
            this.ewNoExiste.Text = "El ticket introducido no existe en Sage 50";
            // 
            // ewLeyendaNoExiste
            // 
            this.ewLeyendaNoExiste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLeyendaNoExiste.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewLeyendaNoExiste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLeyendaNoExiste.Location = new System.Drawing.Point(12, 6);
            this.ewLeyendaNoExiste.Name = "ewLeyendaNoExiste";
            this.ewLeyendaNoExiste.Size = new System.Drawing.Size(20, 20);
            this.ewLeyendaNoExiste.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewComboARectificar);
            this.ewpanel1.Controls.Add(this.ewlabelARectificar);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 146);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(524, 30);
            this.ewpanel1.TabIndex = 5;
            // 
            // ewComboARectificar
            // 
            this.ewComboARectificar._DescripcionError = "";
            this.ewComboARectificar._DescripcionOpcional = null;
            this.ewComboARectificar._EditMode = false;
            this.ewComboARectificar._ErrorValidation = false;
            this.ewComboARectificar._EsOpcionalConfigUser = false;
            this.ewComboARectificar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboARectificar._PermitirConfigUser = true;
            this.ewComboARectificar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboARectificar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboARectificar._UsuarioPermiteConfigUser = false;
            this.ewComboARectificar.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboARectificar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboARectificar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboARectificar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboARectificar.FormattingEnabled = true;
            this.ewComboARectificar.Location = new System.Drawing.Point(128, 4);
            this.ewComboARectificar.Name = "ewComboARectificar";
            this.ewComboARectificar.Size = new System.Drawing.Size(194, 24);
            this.ewComboARectificar.TabIndex = 3;
            this.ewComboARectificar.SelectedValueChanged += new System.EventHandler(this.ewComboARectificar_SelectedValueChanged);
            // 
            // ewlabelARectificar
            // 
            this.ewlabelARectificar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelARectificar.AutoSize = true;
            this.ewlabelARectificar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelARectificar.Location = new System.Drawing.Point(17, 7);
            this.ewlabelARectificar.Name = "ewlabelARectificar";
            this.ewlabelARectificar.Size = new System.Drawing.Size(73, 17);
            this.ewlabelARectificar.TabIndex = 2;
            this.ewlabelARectificar.Text = "A rectificar:";
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.txtTipo);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 26);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(5);
            this.ewpanel3.Size = new System.Drawing.Size(524, 120);
            this.ewpanel3.TabIndex = 6;
            // 
            // DatosTicketRectificado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "DatosTicketRectificado";
            this.Size = new System.Drawing.Size(524, 477);
            this.ewPanelTituloDatos.ResumeLayout(false);
            this.ewpanelTicketOriginal.ResumeLayout(false);
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            this.ewpanelFechaOper.ResumeLayout(false);
            this.ewpanelFechaOper.PerformLayout();
            this.ewpanelRecargo.ResumeLayout(false);
            this.ewpanelRecargo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownRecargo)).EndInit();
            this.ewpanelIVA.ResumeLayout(false);
            this.ewpanelIVA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownIVA)).EndInit();
            this.ewpanelBase.ResumeLayout(false);
            this.ewpanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownBase)).EndInit();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewInfoFra)).EndInit();
            this.ewtablelayoutpanelFactura.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewTabFacturasRectificar.ResumeLayout(false);
            this.tabPageUna.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.tabPageVarios.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.BackColorChanged += new System.EventHandler(this.DatosTicketRectificado_BackColorChanged);
        }
    }
}
