namespace brinoria.formul.UserControls
{
    public partial class ImprimirExportar
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImprimirExportar));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.PanelPrincipal = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewFlowLayoutLateral = new brinoria.objetos.ewFlowLayoutPanel();
            this.btPrintOptions = new brinoria.objetos.ewbutton();
            this.btExportOptions = new brinoria.objetos.ewbutton();
            this.btComunicados = new brinoria.objetos.ewbutton();
            this.btDatosOptions = new brinoria.objetos.ewbutton();
            this.btFiltrarOptions = new brinoria.objetos.ewbutton();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.ewTableLayoutTodo = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelTop = new brinoria.objetos.ewpanel();
            this.btCabecera = new brinoria.objetos.ewbutton();
            this.btClose = new brinoria.objetos.ewbutton();
            this.ewImprimirTitle = new brinoria.objetos.ewlabel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tbImprimir = new System.Windows.Forms.TabPage();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelTLPIPrinters = new brinoria.objetos.ewpanel();
            this.printerSelector1 = new brinoria.nortatro.PrinterSelector();
            this.ewpanelTLPIPaginasAImprimir = new brinoria.objetos.ewpanel();
            this.ewlabelGuion = new brinoria.objetos.ewlabel();
            this.ewnudImprimirMax = new brinoria.objetos.ewnumericupdown();
            this.ewnudImprimirMin = new brinoria.objetos.ewnumericupdown();
            this.ewlabelPaginasAImprimir = new brinoria.objetos.ewlabel();
            this.ewpanelTLPINCopias = new brinoria.objetos.ewpanel();
            this.ewnudImprimirCopies = new brinoria.objetos.ewnumericupdown();
            this.ewlabelNCopias = new brinoria.objetos.ewlabel();
            this.ewpanelFechaImpresion = new brinoria.objetos.ewpanel();
            this.ewdateFechaImpresion = new brinoria.objetos.ewdate();
            this.ewlabelFechaImpresion = new brinoria.objetos.ewlabel();
            this.ewpanelPrimerNum = new brinoria.objetos.ewpanel();
            this.ewnudPrimerNum = new brinoria.objetos.ewnumericupdown();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewcbImprimirMismasCondiciones = new brinoria.objetos.ewcheckbox();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewbtImprimir = new brinoria.objetos.ewbutton();
            this.ewbtPrevisualizar = new brinoria.objetos.ewbutton();
            this.ewbtEditar = new brinoria.objetos.ewbutton();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.tbExportar = new System.Windows.Forms.TabPage();
            this.ewpanelExportar = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelExportar = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel17 = new brinoria.objetos.ewpanel();
            this.ewpanel14 = new brinoria.objetos.ewpanel();
            this.ewpanel12 = new brinoria.objetos.ewpanel();
            this.buttonFolder = new brinoria.objetos.ewbutton();
            this.ewtbFileToSave = new brinoria.objetos.ewtextbox();
            this.ewpanel13 = new brinoria.objetos.ewpanel();
            this.ewcbBuscar = new brinoria.objetos.ewpanel();
            this.ewLabelInfo = new brinoria.objetos.ewlabel();
            this.ewrbExportarCSV = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarExcel = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarXml = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarHtml = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarTexto = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarPdf = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarXls = new brinoria.objetos.ewradiobutton();
            this.ewrbExportarWord = new brinoria.objetos.ewradiobutton();
            this.ewpanel18 = new brinoria.objetos.ewpanel();
            this.ewbtExportar = new brinoria.objetos.ewbutton();
            this.ewcbExportarFormatoVisual = new brinoria.objetos.ewcheckbox();
            this.ewpanel15 = new brinoria.objetos.ewpanel();
            this.ewCkIncluirCab = new brinoria.objetos.ewcheckbox();
            this.ewcbExportarEnviarEmail = new brinoria.objetos.ewcheckbox();
            this.ewcbExportarAbrir = new brinoria.objetos.ewcheckbox();
            this.tbGuardar = new System.Windows.Forms.TabPage();
            this.ewpanelDatos = new brinoria.objetos.ewpanel();
            this.tbComunicados = new System.Windows.Forms.TabPage();
            this.ewPanelPie = new brinoria.objetos.ewpanel();
            this.ewbtOpenPath = new brinoria.objetos.ewbutton();
            this.ewtbReportFile = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanelSeparador = new brinoria.objetos.ewpanel();
            this.ewPanelInfo = new brinoria.objetos.ewpanel();
            this.PanelPrincipal.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewFlowLayoutLateral.SuspendLayout();
            this.ewTableLayoutTodo.SuspendLayout();
            this.ewpanelTop.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tbImprimir.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.ewpanelTLPIPrinters.SuspendLayout();
            this.ewpanelTLPIPaginasAImprimir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudImprimirMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudImprimirMin)).BeginInit();
            this.ewpanelTLPINCopias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudImprimirCopies)).BeginInit();
            this.ewpanelFechaImpresion.SuspendLayout();
            this.ewpanelPrimerNum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudPrimerNum)).BeginInit();
            this.ewpanel8.SuspendLayout();
            this.ewFlowBotones.SuspendLayout();
            this.tbExportar.SuspendLayout();
            this.ewpanelExportar.SuspendLayout();
            this.ewtablelayoutpanelExportar.SuspendLayout();
            this.ewpanel12.SuspendLayout();
            this.ewpanel13.SuspendLayout();
            this.ewcbBuscar.SuspendLayout();
            this.ewpanel18.SuspendLayout();
            this.ewpanel15.SuspendLayout();
            this.tbGuardar.SuspendLayout();
            this.ewPanelPie.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelPrincipal
            // 
            this.PanelPrincipal.Controls.Add(this.ewtablelayoutpanel2);
            this.PanelPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelPrincipal.Location = new System.Drawing.Point(0, 0);
            this.PanelPrincipal.Margin = new System.Windows.Forms.Padding(0);
            this.PanelPrincipal.Name = "PanelPrincipal";
            this.PanelPrincipal.Size = new System.Drawing.Size(475, 866);
            this.PanelPrincipal.TabIndex = 2;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 2;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 388F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewFlowLayoutLateral, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewTableLayoutTodo, 1, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 1;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(475, 866);
            this.ewtablelayoutpanel2.TabIndex = 1;
            // 
            // ewFlowLayoutLateral
            // 
            this.ewFlowLayoutLateral.AutoSize = true;
            this.ewFlowLayoutLateral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutLateral.Controls.Add(this.btPrintOptions);
            this.ewFlowLayoutLateral.Controls.Add(this.btExportOptions);
            this.ewFlowLayoutLateral.Controls.Add(this.btComunicados);
            this.ewFlowLayoutLateral.Controls.Add(this.btDatosOptions);
            this.ewFlowLayoutLateral.Controls.Add(this.btFiltrarOptions);
            this.ewFlowLayoutLateral.Controls.Add(this.btRefrescar);
            this.ewFlowLayoutLateral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutLateral.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutLateral.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutLateral.Name = "ewFlowLayoutLateral";
            this.ewFlowLayoutLateral.Size = new System.Drawing.Size(95, 588);
            this.ewFlowLayoutLateral.TabIndex = 0;
            // 
            // btPrintOptions
            // 
            this.btPrintOptions._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPrintOptions._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPrintOptions._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPrintOptions._Tooltip = "";
            this.btPrintOptions.FlatAppearance.BorderSize = 0;
            this.btPrintOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrintOptions.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btPrintOptions.Location = new System.Drawing.Point(0, 0);
            this.btPrintOptions.Margin = new System.Windows.Forms.Padding(0);
            this.btPrintOptions.Name = "btPrintOptions";
            this.btPrintOptions.Size = new System.Drawing.Size(95, 98);
            this.btPrintOptions.TabIndex = 23;
            this.btPrintOptions.Text = "Imprimir";
            this.btPrintOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btPrintOptions.UseVisualStyleBackColor = false;
            this.btPrintOptions.Click += new System.EventHandler(this.ShowHidePanel_Click);
            // 
            // btExportOptions
            // 
            this.btExportOptions._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btExportOptions._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btExportOptions._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btExportOptions._Tooltip = "";
            this.btExportOptions.FlatAppearance.BorderSize = 0;
            this.btExportOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExportOptions.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btExportOptions.Location = new System.Drawing.Point(0, 98);
            this.btExportOptions.Margin = new System.Windows.Forms.Padding(0);
            this.btExportOptions.Name = "btExportOptions";
            this.btExportOptions.Size = new System.Drawing.Size(95, 98);
            this.btExportOptions.TabIndex = 22;
            this.btExportOptions.Text = "Exportar";
            this.btExportOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btExportOptions.UseVisualStyleBackColor = true;
            this.btExportOptions.Click += new System.EventHandler(this.ShowHidePanel_Click);
            // 
            // btComunicados
            // 
            this.btComunicados._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btComunicados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btComunicados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btComunicados._Tooltip = "";
            this.btComunicados.FlatAppearance.BorderSize = 0;
            this.btComunicados.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btComunicados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btComunicados.Location = new System.Drawing.Point(0, 196);
            this.btComunicados.Margin = new System.Windows.Forms.Padding(0);
            this.btComunicados.Name = "btComunicados";
            this.btComunicados.Size = new System.Drawing.Size(95, 98);
            this.btComunicados.TabIndex = 34;
            this.btComunicados.Text = "Crear comunicado";
            this.btComunicados.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btComunicados.UseVisualStyleBackColor = true;
            this.btComunicados.Click += new System.EventHandler(this.btComunicados_Click);
            // 
            // btDatosOptions
            // 
            this.btDatosOptions._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDatosOptions._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDatosOptions._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDatosOptions._Tooltip = "";
            this.btDatosOptions.FlatAppearance.BorderSize = 0;
            this.btDatosOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDatosOptions.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDatosOptions.Location = new System.Drawing.Point(0, 294);
            this.btDatosOptions.Margin = new System.Windows.Forms.Padding(0);
            this.btDatosOptions.Name = "btDatosOptions";
            this.btDatosOptions.Size = new System.Drawing.Size(95, 98);
            this.btDatosOptions.TabIndex = 32;
            this.btDatosOptions.Text = "Guardar";
            this.btDatosOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btDatosOptions.UseVisualStyleBackColor = true;
            this.btDatosOptions.Click += new System.EventHandler(this.ShowHidePanel_Click);
            // 
            // btFiltrarOptions
            // 
            this.btFiltrarOptions._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btFiltrarOptions._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btFiltrarOptions._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btFiltrarOptions._Tooltip = "";
            this.btFiltrarOptions.FlatAppearance.BorderSize = 0;
            this.btFiltrarOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFiltrarOptions.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btFiltrarOptions.Location = new System.Drawing.Point(0, 392);
            this.btFiltrarOptions.Margin = new System.Windows.Forms.Padding(0);
            this.btFiltrarOptions.Name = "btFiltrarOptions";
            this.btFiltrarOptions.Size = new System.Drawing.Size(95, 98);
            this.btFiltrarOptions.TabIndex = 24;
            this.btFiltrarOptions.Text = "Filtrar";
            this.btFiltrarOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btFiltrarOptions.UseVisualStyleBackColor = true;
            this.btFiltrarOptions.Click += new System.EventHandler(this.btFiltrarOptions_Click);
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.FlatAppearance.BorderSize = 0;
            this.btRefrescar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRefrescar.Location = new System.Drawing.Point(0, 490);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(0);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(87, 98);
            this.btRefrescar.TabIndex = 33;
            this.btRefrescar.Text = "Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.btRefrescar_Click);
            // 
            // ewTableLayoutTodo
            // 
            this.ewTableLayoutTodo.ColumnCount = 1;
            this.ewTableLayoutTodo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutTodo.Controls.Add(this.ewpanelTop, 0, 0);
            this.ewTableLayoutTodo.Controls.Add(this.ewpanel3, 0, 1);
            this.ewTableLayoutTodo.Controls.Add(this.ewPanelPie, 0, 4);
            this.ewTableLayoutTodo.Controls.Add(this.ewpanelSeparador, 0, 3);
            this.ewTableLayoutTodo.Controls.Add(this.ewPanelInfo, 0, 2);
            this.ewTableLayoutTodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTableLayoutTodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutTodo.Location = new System.Drawing.Point(95, 0);
            this.ewTableLayoutTodo.Margin = new System.Windows.Forms.Padding(0);
            this.ewTableLayoutTodo.Name = "ewTableLayoutTodo";
            this.ewTableLayoutTodo.RowCount = 5;
            this.ewTableLayoutTodo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutTodo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutTodo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutTodo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ewTableLayoutTodo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.ewTableLayoutTodo.Size = new System.Drawing.Size(388, 866);
            this.ewTableLayoutTodo.TabIndex = 1;
            // 
            // ewpanelTop
            // 
            this.ewpanelTop.Controls.Add(this.btCabecera);
            this.ewpanelTop.Controls.Add(this.btClose);
            this.ewpanelTop.Controls.Add(this.ewImprimirTitle);
            this.ewpanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTop.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTop.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTop.Name = "ewpanelTop";
            this.ewpanelTop.Size = new System.Drawing.Size(388, 98);
            this.ewpanelTop.TabIndex = 0;
            // 
            // btCabecera
            // 
            this.btCabecera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCabecera._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCabecera._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCabecera._Tooltip = "";
            this.btCabecera.FlatAppearance.BorderSize = 0;
            this.btCabecera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCabecera.Location = new System.Drawing.Point(24, 4);
            this.btCabecera.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btCabecera.Name = "btCabecera";
            this.btCabecera.Size = new System.Drawing.Size(58, 65);
            this.btCabecera.TabIndex = 32;
            this.btCabecera.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btCabecera.UseVisualStyleBackColor = false;
            this.btCabecera.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btClose
            // 
            this.btClose._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btClose._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btClose._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btClose._Tooltip = "";
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btClose.Location = new System.Drawing.Point(319, 5);
            this.btClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(56, 63);
            this.btClose.TabIndex = 30;
            this.btClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // ewImprimirTitle
            // 
            this.ewImprimirTitle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewImprimirTitle.AutoSize = true;
            this.ewImprimirTitle.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.ewImprimirTitle.Location = new System.Drawing.Point(93, 24);
            this.ewImprimirTitle.Name = "ewImprimirTitle";
            this.ewImprimirTitle.Size = new System.Drawing.Size(72, 21);
            this.ewImprimirTitle.TabIndex = 31;
            this.ewImprimirTitle.Text = "Opción";
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.ewtabcontrol1);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 98);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(386, 455);
            this.ewpanel3.TabIndex = 2;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Controls.Add(this.tbImprimir);
            this.ewtabcontrol1.Controls.Add(this.tbExportar);
            this.ewtabcontrol1.Controls.Add(this.tbGuardar);
            this.ewtabcontrol1.Controls.Add(this.tbComunicados);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.ItemSize = new System.Drawing.Size(10, 10);
            this.ewtabcontrol1.Location = new System.Drawing.Point(0, -15);
            this.ewtabcontrol1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtabcontrol1.Multiline = true;
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.Padding = new System.Drawing.Point(0, 0);
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(386, 470);
            this.ewtabcontrol1.TabIndex = 1;
            // 
            // tbImprimir
            // 
            this.tbImprimir.BackColor = System.Drawing.SystemColors.Control;
            this.tbImprimir.Controls.Add(this.ewFlowLayoutPanel2);
            this.tbImprimir.Location = new System.Drawing.Point(4, 14);
            this.tbImprimir.Margin = new System.Windows.Forms.Padding(0);
            this.tbImprimir.Name = "tbImprimir";
            this.tbImprimir.Size = new System.Drawing.Size(378, 452);
            this.tbImprimir.TabIndex = 0;
            this.tbImprimir.Text = "tabPage1";
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.AutoSize = true;
            this.ewFlowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanelTLPIPrinters);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanelTLPIPaginasAImprimir);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanelTLPINCopias);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanelFechaImpresion);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanelPrimerNum);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel8);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel1);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewFlowBotones);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel2);
            this.ewFlowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(375, 435);
            this.ewFlowLayoutPanel2.TabIndex = 0;
            // 
            // ewpanelTLPIPrinters
            // 
            this.ewpanelTLPIPrinters.Controls.Add(this.printerSelector1);
            this.ewpanelTLPIPrinters.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTLPIPrinters.Location = new System.Drawing.Point(3, 3);
            this.ewpanelTLPIPrinters.Name = "ewpanelTLPIPrinters";
            this.ewpanelTLPIPrinters.Size = new System.Drawing.Size(369, 50);
            this.ewpanelTLPIPrinters.TabIndex = 0;
            // 
            // printerSelector1
            // 
            this.printerSelector1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.printerSelector1.Location = new System.Drawing.Point(17, 11);
            this.printerSelector1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printerSelector1.Name = "printerSelector1";
            this.printerSelector1.Printer = "";
            this.printerSelector1.ShowButtonConfigurations = false;
            this.printerSelector1.Size = new System.Drawing.Size(335, 32);
            this.printerSelector1.TabIndex = 15;
            // 
            // ewpanelTLPIPaginasAImprimir
            // 
            this.ewpanelTLPIPaginasAImprimir.Controls.Add(this.ewlabelGuion);
            this.ewpanelTLPIPaginasAImprimir.Controls.Add(this.ewnudImprimirMax);
            this.ewpanelTLPIPaginasAImprimir.Controls.Add(this.ewnudImprimirMin);
            this.ewpanelTLPIPaginasAImprimir.Controls.Add(this.ewlabelPaginasAImprimir);
            this.ewpanelTLPIPaginasAImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTLPIPaginasAImprimir.Location = new System.Drawing.Point(3, 59);
            this.ewpanelTLPIPaginasAImprimir.Name = "ewpanelTLPIPaginasAImprimir";
            this.ewpanelTLPIPaginasAImprimir.Size = new System.Drawing.Size(369, 50);
            this.ewpanelTLPIPaginasAImprimir.TabIndex = 1;
            // 
            // ewlabelGuion
            // 
            this.ewlabelGuion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelGuion.AutoSize = true;
            this.ewlabelGuion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelGuion.Location = new System.Drawing.Point(245, 17);
            this.ewlabelGuion.Name = "ewlabelGuion";
            this.ewlabelGuion.Size = new System.Drawing.Size(12, 16);
            this.ewlabelGuion.TabIndex = 16;
            this.ewlabelGuion.Text = "-";
            // 
            // ewnudImprimirMax
            // 
            this.ewnudImprimirMax._DescripcionError = "";
            this.ewnudImprimirMax._DescripcionOpcional = null;
            this.ewnudImprimirMax._EditMode = false;
            this.ewnudImprimirMax._ErrorValidation = false;
            this.ewnudImprimirMax._EsOpcionalConfigUser = false;
            this.ewnudImprimirMax._PermitirConfigUser = true;
            this.ewnudImprimirMax._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnudImprimirMax._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudImprimirMax._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudImprimirMax._ReadOnly = false;
            this.ewnudImprimirMax._SelectOnEntry = false;
            this.ewnudImprimirMax._Tooltip = "";
            this.ewnudImprimirMax._UsuarioPermiteConfigUser = false;
            this.ewnudImprimirMax.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudImprimirMax.Location = new System.Drawing.Point(267, 14);
            this.ewnudImprimirMax.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewnudImprimirMax.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.ewnudImprimirMax.Name = "ewnudImprimirMax";
            this.ewnudImprimirMax.Size = new System.Drawing.Size(70, 22);
            this.ewnudImprimirMax.TabIndex = 15;
            this.ewnudImprimirMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudImprimirMax.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnudImprimirMin
            // 
            this.ewnudImprimirMin._DescripcionError = "";
            this.ewnudImprimirMin._DescripcionOpcional = null;
            this.ewnudImprimirMin._EditMode = false;
            this.ewnudImprimirMin._ErrorValidation = false;
            this.ewnudImprimirMin._EsOpcionalConfigUser = false;
            this.ewnudImprimirMin._PermitirConfigUser = true;
            this.ewnudImprimirMin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnudImprimirMin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudImprimirMin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudImprimirMin._ReadOnly = false;
            this.ewnudImprimirMin._SelectOnEntry = false;
            this.ewnudImprimirMin._Tooltip = "";
            this.ewnudImprimirMin._UsuarioPermiteConfigUser = false;
            this.ewnudImprimirMin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudImprimirMin.Location = new System.Drawing.Point(166, 14);
            this.ewnudImprimirMin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewnudImprimirMin.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.ewnudImprimirMin.Name = "ewnudImprimirMin";
            this.ewnudImprimirMin.Size = new System.Drawing.Size(70, 22);
            this.ewnudImprimirMin.TabIndex = 14;
            this.ewnudImprimirMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudImprimirMin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelPaginasAImprimir
            // 
            this.ewlabelPaginasAImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPaginasAImprimir.AutoSize = true;
            this.ewlabelPaginasAImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelPaginasAImprimir.Location = new System.Drawing.Point(19, 17);
            this.ewlabelPaginasAImprimir.Name = "ewlabelPaginasAImprimir";
            this.ewlabelPaginasAImprimir.Size = new System.Drawing.Size(116, 16);
            this.ewlabelPaginasAImprimir.TabIndex = 13;
            this.ewlabelPaginasAImprimir.Text = "Páginas a imprimir";
            // 
            // ewpanelTLPINCopias
            // 
            this.ewpanelTLPINCopias.Controls.Add(this.ewnudImprimirCopies);
            this.ewpanelTLPINCopias.Controls.Add(this.ewlabelNCopias);
            this.ewpanelTLPINCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTLPINCopias.Location = new System.Drawing.Point(3, 115);
            this.ewpanelTLPINCopias.Name = "ewpanelTLPINCopias";
            this.ewpanelTLPINCopias.Size = new System.Drawing.Size(369, 50);
            this.ewpanelTLPINCopias.TabIndex = 2;
            // 
            // ewnudImprimirCopies
            // 
            this.ewnudImprimirCopies._DescripcionError = "";
            this.ewnudImprimirCopies._DescripcionOpcional = null;
            this.ewnudImprimirCopies._EditMode = false;
            this.ewnudImprimirCopies._ErrorValidation = false;
            this.ewnudImprimirCopies._EsOpcionalConfigUser = false;
            this.ewnudImprimirCopies._PermitirConfigUser = true;
            this.ewnudImprimirCopies._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnudImprimirCopies._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudImprimirCopies._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudImprimirCopies._ReadOnly = false;
            this.ewnudImprimirCopies._SelectOnEntry = false;
            this.ewnudImprimirCopies._Tooltip = "";
            this.ewnudImprimirCopies._UsuarioPermiteConfigUser = false;
            this.ewnudImprimirCopies.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudImprimirCopies.Location = new System.Drawing.Point(166, 14);
            this.ewnudImprimirCopies.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewnudImprimirCopies.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.ewnudImprimirCopies.Name = "ewnudImprimirCopies";
            this.ewnudImprimirCopies.Size = new System.Drawing.Size(70, 22);
            this.ewnudImprimirCopies.TabIndex = 9;
            this.ewnudImprimirCopies.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudImprimirCopies.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelNCopias
            // 
            this.ewlabelNCopias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNCopias.AutoSize = true;
            this.ewlabelNCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelNCopias.Location = new System.Drawing.Point(19, 17);
            this.ewlabelNCopias.Name = "ewlabelNCopias";
            this.ewlabelNCopias.Size = new System.Drawing.Size(66, 16);
            this.ewlabelNCopias.TabIndex = 8;
            this.ewlabelNCopias.Text = "Nº Copias";
            // 
            // ewpanelFechaImpresion
            // 
            this.ewpanelFechaImpresion.Controls.Add(this.ewdateFechaImpresion);
            this.ewpanelFechaImpresion.Controls.Add(this.ewlabelFechaImpresion);
            this.ewpanelFechaImpresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFechaImpresion.Location = new System.Drawing.Point(3, 171);
            this.ewpanelFechaImpresion.Name = "ewpanelFechaImpresion";
            this.ewpanelFechaImpresion.Size = new System.Drawing.Size(369, 50);
            this.ewpanelFechaImpresion.TabIndex = 6;
            // 
            // ewdateFechaImpresion
            // 
            this.ewdateFechaImpresion._ErrorValidation = false;
            this.ewdateFechaImpresion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaImpresion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaImpresion._Intervalo_Ejercicio = false;
            this.ewdateFechaImpresion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaImpresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdateFechaImpresion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaImpresion.Location = new System.Drawing.Point(166, 14);
            this.ewdateFechaImpresion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewdateFechaImpresion.Name = "ewdateFechaImpresion";
            this.ewdateFechaImpresion.Size = new System.Drawing.Size(167, 22);
            this.ewdateFechaImpresion.TabIndex = 1;
            // 
            // ewlabelFechaImpresion
            // 
            this.ewlabelFechaImpresion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFechaImpresion.AutoSize = true;
            this.ewlabelFechaImpresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaImpresion.Location = new System.Drawing.Point(22, 18);
            this.ewlabelFechaImpresion.Name = "ewlabelFechaImpresion";
            this.ewlabelFechaImpresion.Size = new System.Drawing.Size(103, 17);
            this.ewlabelFechaImpresion.TabIndex = 0;
            this.ewlabelFechaImpresion.Text = "Fecha impresión";
            // 
            // ewpanelPrimerNum
            // 
            this.ewpanelPrimerNum.Controls.Add(this.ewnudPrimerNum);
            this.ewpanelPrimerNum.Controls.Add(this.ewlabel2);
            this.ewpanelPrimerNum.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelPrimerNum.Location = new System.Drawing.Point(3, 227);
            this.ewpanelPrimerNum.Name = "ewpanelPrimerNum";
            this.ewpanelPrimerNum.Size = new System.Drawing.Size(369, 50);
            this.ewpanelPrimerNum.TabIndex = 7;
            // 
            // ewnudPrimerNum
            // 
            this.ewnudPrimerNum._DescripcionError = "";
            this.ewnudPrimerNum._DescripcionOpcional = null;
            this.ewnudPrimerNum._EditMode = false;
            this.ewnudPrimerNum._ErrorValidation = false;
            this.ewnudPrimerNum._EsOpcionalConfigUser = false;
            this.ewnudPrimerNum._PermitirConfigUser = true;
            this.ewnudPrimerNum._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnudPrimerNum._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudPrimerNum._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudPrimerNum._ReadOnly = false;
            this.ewnudPrimerNum._SelectOnEntry = false;
            this.ewnudPrimerNum._Tooltip = "";
            this.ewnudPrimerNum._UsuarioPermiteConfigUser = false;
            this.ewnudPrimerNum.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudPrimerNum.Location = new System.Drawing.Point(166, 14);
            this.ewnudPrimerNum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewnudPrimerNum.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.ewnudPrimerNum.Name = "ewnudPrimerNum";
            this.ewnudPrimerNum.Size = new System.Drawing.Size(70, 22);
            this.ewnudPrimerNum.TabIndex = 11;
            this.ewnudPrimerNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudPrimerNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(19, 17);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(122, 16);
            this.ewlabel2.TabIndex = 10;
            this.ewlabel2.Text = "Primer nº de página";
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.ewcbImprimirMismasCondiciones);
            this.ewpanel8.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(3, 283);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(369, 50);
            this.ewpanel8.TabIndex = 3;
            // 
            // ewcbImprimirMismasCondiciones
            // 
            this.ewcbImprimirMismasCondiciones._DescripcionError = "";
            this.ewcbImprimirMismasCondiciones._DescripcionOpcional = null;
            this.ewcbImprimirMismasCondiciones._EditMode = false;
            this.ewcbImprimirMismasCondiciones._EsOpcionalConfigUser = false;
            this.ewcbImprimirMismasCondiciones._GuardarEnSettings = false;
            this.ewcbImprimirMismasCondiciones._OpcionConfiguracion = "";
            this.ewcbImprimirMismasCondiciones._PermitirConfigUser = true;
            this.ewcbImprimirMismasCondiciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcbImprimirMismasCondiciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcbImprimirMismasCondiciones._UsuarioPermiteConfigUser = false;
            this.ewcbImprimirMismasCondiciones.AutoSize = true;
            this.ewcbImprimirMismasCondiciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbImprimirMismasCondiciones.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbImprimirMismasCondiciones.Location = new System.Drawing.Point(19, 15);
            this.ewcbImprimirMismasCondiciones.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcbImprimirMismasCondiciones.Name = "ewcbImprimirMismasCondiciones";
            this.ewcbImprimirMismasCondiciones.Size = new System.Drawing.Size(206, 20);
            this.ewcbImprimirMismasCondiciones.TabIndex = 11;
            this.ewcbImprimirMismasCondiciones.Text = "Mismas condiciones impresión";
            this.ewcbImprimirMismasCondiciones.UseVisualStyleBackColor = true;
            this.ewcbImprimirMismasCondiciones.Visible = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 340);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(369, 0);
            this.ewpanel1.TabIndex = 19;
            // 
            // ewFlowBotones
            // 
            this.ewFlowBotones.Controls.Add(this.ewbtImprimir);
            this.ewFlowBotones.Controls.Add(this.ewbtPrevisualizar);
            this.ewFlowBotones.Controls.Add(this.ewbtEditar);
            this.ewFlowBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.ewFlowBotones.Location = new System.Drawing.Point(3, 347);
            this.ewFlowBotones.Name = "ewFlowBotones";
            this.ewFlowBotones.Size = new System.Drawing.Size(369, 76);
            this.ewFlowBotones.TabIndex = 18;
            // 
            // ewbtImprimir
            // 
            this.ewbtImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtImprimir._Tooltip = "";
            this.ewbtImprimir.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewbtImprimir.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ewbtImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtImprimir.Location = new System.Drawing.Point(254, 13);
            this.ewbtImprimir.Margin = new System.Windows.Forms.Padding(6, 13, 17, 13);
            this.ewbtImprimir.Name = "ewbtImprimir";
            this.ewbtImprimir.Size = new System.Drawing.Size(98, 52);
            this.ewbtImprimir.TabIndex = 16;
            this.ewbtImprimir.Text = "Imprimir";
            this.ewbtImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtImprimir.UseVisualStyleBackColor = false;
            this.ewbtImprimir.Click += new System.EventHandler(this.ewbtImprimir_Click);
            // 
            // ewbtPrevisualizar
            // 
            this.ewbtPrevisualizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtPrevisualizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtPrevisualizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtPrevisualizar._Tooltip = "";
            this.ewbtPrevisualizar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewbtPrevisualizar.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ewbtPrevisualizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtPrevisualizar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtPrevisualizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtPrevisualizar.Location = new System.Drawing.Point(111, 13);
            this.ewbtPrevisualizar.Margin = new System.Windows.Forms.Padding(6, 13, 6, 13);
            this.ewbtPrevisualizar.Name = "ewbtPrevisualizar";
            this.ewbtPrevisualizar.Size = new System.Drawing.Size(131, 52);
            this.ewbtPrevisualizar.TabIndex = 15;
            this.ewbtPrevisualizar.Text = "Previsualizar";
            this.ewbtPrevisualizar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtPrevisualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtPrevisualizar.UseVisualStyleBackColor = false;
            this.ewbtPrevisualizar.Click += new System.EventHandler(this.ewbtPrevisualizar_Click);
            // 
            // ewbtEditar
            // 
            this.ewbtEditar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtEditar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtEditar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtEditar._Tooltip = "";
            this.ewbtEditar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewbtEditar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewbtEditar.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ewbtEditar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtEditar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtEditar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtEditar.Location = new System.Drawing.Point(17, 13);
            this.ewbtEditar.Margin = new System.Windows.Forms.Padding(17, 13, 6, 13);
            this.ewbtEditar.Name = "ewbtEditar";
            this.ewbtEditar.Size = new System.Drawing.Size(82, 52);
            this.ewbtEditar.TabIndex = 17;
            this.ewbtEditar.Text = "Editar";
            this.ewbtEditar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtEditar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtEditar.UseVisualStyleBackColor = false;
            this.ewbtEditar.Click += new System.EventHandler(this.ewbtEditar_Click);
            // 
            // ewpanel2
            // 
            this.ewpanel2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 430);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(369, 1);
            this.ewpanel2.TabIndex = 20;
            // 
            // tbExportar
            // 
            this.tbExportar.BackColor = System.Drawing.SystemColors.Control;
            this.tbExportar.Controls.Add(this.ewpanelExportar);
            this.tbExportar.Location = new System.Drawing.Point(4, 14);
            this.tbExportar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbExportar.Name = "tbExportar";
            this.tbExportar.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbExportar.Size = new System.Drawing.Size(378, 452);
            this.tbExportar.TabIndex = 1;
            this.tbExportar.Text = "tabPage2";
            // 
            // ewpanelExportar
            // 
            this.ewpanelExportar.Controls.Add(this.ewtablelayoutpanelExportar);
            this.ewpanelExportar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelExportar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelExportar.Location = new System.Drawing.Point(3, 4);
            this.ewpanelExportar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanelExportar.Name = "ewpanelExportar";
            this.ewpanelExportar.Size = new System.Drawing.Size(372, 444);
            this.ewpanelExportar.TabIndex = 30;
            // 
            // ewtablelayoutpanelExportar
            // 
            this.ewtablelayoutpanelExportar.ColumnCount = 1;
            this.ewtablelayoutpanelExportar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelExportar.Controls.Add(this.ewpanel17, 0, 4);
            this.ewtablelayoutpanelExportar.Controls.Add(this.ewpanel14, 0, 2);
            this.ewtablelayoutpanelExportar.Controls.Add(this.ewpanel12, 0, 0);
            this.ewtablelayoutpanelExportar.Controls.Add(this.ewpanel13, 0, 1);
            this.ewtablelayoutpanelExportar.Controls.Add(this.ewpanel18, 0, 5);
            this.ewtablelayoutpanelExportar.Controls.Add(this.ewpanel15, 0, 3);
            this.ewtablelayoutpanelExportar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelExportar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelExportar.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelExportar.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelExportar.Name = "ewtablelayoutpanelExportar";
            this.ewtablelayoutpanelExportar.RowCount = 6;
            this.ewtablelayoutpanelExportar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.ewtablelayoutpanelExportar.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelExportar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ewtablelayoutpanelExportar.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelExportar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ewtablelayoutpanelExportar.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelExportar.Size = new System.Drawing.Size(372, 444);
            this.ewtablelayoutpanelExportar.TabIndex = 0;
            // 
            // ewpanel17
            // 
            this.ewpanel17.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ewpanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel17.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel17.Location = new System.Drawing.Point(3, 357);
            this.ewpanel17.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanel17.Name = "ewpanel17";
            this.ewpanel17.Size = new System.Drawing.Size(366, 1);
            this.ewpanel17.TabIndex = 5;
            // 
            // ewpanel14
            // 
            this.ewpanel14.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ewpanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel14.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel14.Location = new System.Drawing.Point(3, 274);
            this.ewpanel14.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanel14.Name = "ewpanel14";
            this.ewpanel14.Size = new System.Drawing.Size(366, 1);
            this.ewpanel14.TabIndex = 2;
            // 
            // ewpanel12
            // 
            this.ewpanel12.Controls.Add(this.buttonFolder);
            this.ewpanel12.Controls.Add(this.ewtbFileToSave);
            this.ewpanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel12.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel12.Location = new System.Drawing.Point(0, 0);
            this.ewpanel12.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel12.Name = "ewpanel12";
            this.ewpanel12.Size = new System.Drawing.Size(372, 65);
            this.ewpanel12.TabIndex = 0;
            // 
            // buttonFolder
            // 
            this.buttonFolder._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.buttonFolder._PropiedadesDeEstilos._AplicarEstilos = false;
            this.buttonFolder._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.buttonFolder._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.buttonFolder._Tooltip = "";
            this.buttonFolder.Font = new System.Drawing.Font("Arial", 9.5F);
            this.buttonFolder.Location = new System.Drawing.Point(309, 14);
            this.buttonFolder.Margin = new System.Windows.Forms.Padding(0);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new System.Drawing.Size(23, 26);
            this.buttonFolder.TabIndex = 14;
            this.buttonFolder.UseVisualStyleBackColor = false;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // ewtbFileToSave
            // 
            this.ewtbFileToSave._CanChangeStyle = false;
            this.ewtbFileToSave._DescripcionError = "";
            this.ewtbFileToSave._DescripcionOpcional = null;
            this.ewtbFileToSave._EditMode = false;
            this.ewtbFileToSave._ErrorValidation = false;
            this.ewtbFileToSave._EsOpcionalConfigUser = false;
            this.ewtbFileToSave._NoMostrarTecladoTactil = false;
            this.ewtbFileToSave._PasswordChar = '\0';
            this.ewtbFileToSave._PermitirConfigUser = true;
            this.ewtbFileToSave._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtbFileToSave._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtbFileToSave._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtbFileToSave._SoloNumeros = false;
            this.ewtbFileToSave._Tactil_Teclat_Numeric = false;
            this.ewtbFileToSave._Tooltip = "";
            this.ewtbFileToSave._UsuarioPermiteConfigUser = false;
            this.ewtbFileToSave.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbFileToSave.Location = new System.Drawing.Point(19, 14);
            this.ewtbFileToSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtbFileToSave.Name = "ewtbFileToSave";
            this.ewtbFileToSave.Size = new System.Drawing.Size(286, 22);
            this.ewtbFileToSave.TabIndex = 13;
            this.ewtbFileToSave.Leave += new System.EventHandler(this.ewtbFileToSave_TextChanged);
            // 
            // ewpanel13
            // 
            this.ewpanel13.Controls.Add(this.ewcbBuscar);
            this.ewpanel13.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel13.Location = new System.Drawing.Point(3, 69);
            this.ewpanel13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanel13.Name = "ewpanel13";
            this.ewpanel13.Size = new System.Drawing.Size(366, 197);
            this.ewpanel13.TabIndex = 1;
            // 
            // ewcbBuscar
            // 
            this.ewcbBuscar.Controls.Add(this.ewLabelInfo);
            this.ewcbBuscar.Controls.Add(this.ewrbExportarCSV);
            this.ewcbBuscar.Controls.Add(this.ewrbExportarExcel);
            this.ewcbBuscar.Controls.Add(this.ewrbExportarXml);
            this.ewcbBuscar.Controls.Add(this.ewrbExportarHtml);
            this.ewcbBuscar.Controls.Add(this.ewrbExportarTexto);
            this.ewcbBuscar.Controls.Add(this.ewrbExportarPdf);
            this.ewcbBuscar.Controls.Add(this.ewrbExportarXls);
            this.ewcbBuscar.Controls.Add(this.ewrbExportarWord);
            this.ewcbBuscar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewcbBuscar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbBuscar.Location = new System.Drawing.Point(0, 0);
            this.ewcbBuscar.Margin = new System.Windows.Forms.Padding(0);
            this.ewcbBuscar.Name = "ewcbBuscar";
            this.ewcbBuscar.Size = new System.Drawing.Size(366, 197);
            this.ewcbBuscar.TabIndex = 30;
            // 
            // ewLabelInfo
            // 
            this.ewLabelInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLabelInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelInfo.ForeColor = System.Drawing.Color.DarkOrange;
            this.ewLabelInfo.Location = new System.Drawing.Point(122, 13);
            this.ewLabelInfo.Name = "ewLabelInfo";
            this.ewLabelInfo.Size = new System.Drawing.Size(238, 145);
            this.ewLabelInfo.TabIndex = 22;
            this.ewLabelInfo.Text = resources.GetString("ewLabelInfo.Text");
            this.ewLabelInfo.Visible = false;
            // 
            // ewrbExportarCSV
            // 
            this.ewrbExportarCSV._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbExportarCSV._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbExportarCSV.AutoSize = true;
            this.ewrbExportarCSV.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarCSV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarCSV.Location = new System.Drawing.Point(19, 7);
            this.ewrbExportarCSV.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewrbExportarCSV.Name = "ewrbExportarCSV";
            this.ewrbExportarCSV.Size = new System.Drawing.Size(53, 20);
            this.ewrbExportarCSV.TabIndex = 21;
            this.ewrbExportarCSV.TabStop = true;
            this.ewrbExportarCSV.Tag = "8";
            this.ewrbExportarCSV.Text = "CSV";
            this.ewrbExportarCSV.UseVisualStyleBackColor = true;
            this.ewrbExportarCSV.CheckedChanged += new System.EventHandler(this.ewrbExportar_CheckedChanged);
            // 
            // ewrbExportarExcel
            // 
            this.ewrbExportarExcel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbExportarExcel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbExportarExcel.AutoSize = true;
            this.ewrbExportarExcel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarExcel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarExcel.Location = new System.Drawing.Point(19, 38);
            this.ewrbExportarExcel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewrbExportarExcel.Name = "ewrbExportarExcel";
            this.ewrbExportarExcel.Size = new System.Drawing.Size(67, 20);
            this.ewrbExportarExcel.TabIndex = 14;
            this.ewrbExportarExcel.TabStop = true;
            this.ewrbExportarExcel.Tag = "14";
            this.ewrbExportarExcel.Text = "EXCEL";
            this.ewrbExportarExcel.UseVisualStyleBackColor = true;
            this.ewrbExportarExcel.CheckedChanged += new System.EventHandler(this.ewrbExportar_CheckedChanged);
            // 
            // ewrbExportarXml
            // 
            this.ewrbExportarXml._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbExportarXml._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbExportarXml.AutoSize = true;
            this.ewrbExportarXml.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarXml.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarXml.Location = new System.Drawing.Point(19, 163);
            this.ewrbExportarXml.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewrbExportarXml.Name = "ewrbExportarXml";
            this.ewrbExportarXml.Size = new System.Drawing.Size(51, 20);
            this.ewrbExportarXml.TabIndex = 19;
            this.ewrbExportarXml.TabStop = true;
            this.ewrbExportarXml.Tag = "0";
            this.ewrbExportarXml.Text = "XML";
            this.ewrbExportarXml.UseVisualStyleBackColor = true;
            this.ewrbExportarXml.CheckedChanged += new System.EventHandler(this.ewrbExportar_CheckedChanged);
            // 
            // ewrbExportarHtml
            // 
            this.ewrbExportarHtml._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbExportarHtml._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbExportarHtml.AutoSize = true;
            this.ewrbExportarHtml.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarHtml.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarHtml.Location = new System.Drawing.Point(19, 101);
            this.ewrbExportarHtml.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewrbExportarHtml.Name = "ewrbExportarHtml";
            this.ewrbExportarHtml.Size = new System.Drawing.Size(60, 20);
            this.ewrbExportarHtml.TabIndex = 15;
            this.ewrbExportarHtml.TabStop = true;
            this.ewrbExportarHtml.Tag = "2";
            this.ewrbExportarHtml.Text = "HTML";
            this.ewrbExportarHtml.UseVisualStyleBackColor = true;
            this.ewrbExportarHtml.CheckedChanged += new System.EventHandler(this.ewrbExportar_CheckedChanged);
            // 
            // ewrbExportarTexto
            // 
            this.ewrbExportarTexto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbExportarTexto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbExportarTexto.AutoSize = true;
            this.ewrbExportarTexto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarTexto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarTexto.Location = new System.Drawing.Point(19, 132);
            this.ewrbExportarTexto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewrbExportarTexto.Name = "ewrbExportarTexto";
            this.ewrbExportarTexto.Size = new System.Drawing.Size(66, 20);
            this.ewrbExportarTexto.TabIndex = 18;
            this.ewrbExportarTexto.TabStop = true;
            this.ewrbExportarTexto.Tag = "5";
            this.ewrbExportarTexto.Text = "TEXTO";
            this.ewrbExportarTexto.UseVisualStyleBackColor = true;
            this.ewrbExportarTexto.CheckedChanged += new System.EventHandler(this.ewrbExportar_CheckedChanged);
            // 
            // ewrbExportarPdf
            // 
            this.ewrbExportarPdf._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbExportarPdf._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbExportarPdf.AutoSize = true;
            this.ewrbExportarPdf.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarPdf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarPdf.Location = new System.Drawing.Point(19, 69);
            this.ewrbExportarPdf.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewrbExportarPdf.Name = "ewrbExportarPdf";
            this.ewrbExportarPdf.Size = new System.Drawing.Size(52, 20);
            this.ewrbExportarPdf.TabIndex = 16;
            this.ewrbExportarPdf.TabStop = true;
            this.ewrbExportarPdf.Tag = "1";
            this.ewrbExportarPdf.Text = "PDF";
            this.ewrbExportarPdf.UseVisualStyleBackColor = true;
            this.ewrbExportarPdf.CheckedChanged += new System.EventHandler(this.ewrbExportar_CheckedChanged);
            // 
            // ewrbExportarXls
            // 
            this.ewrbExportarXls._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbExportarXls._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbExportarXls.AutoSize = true;
            this.ewrbExportarXls.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarXls.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarXls.Location = new System.Drawing.Point(198, 163);
            this.ewrbExportarXls.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewrbExportarXls.Name = "ewrbExportarXls";
            this.ewrbExportarXls.Size = new System.Drawing.Size(114, 20);
            this.ewrbExportarXls.TabIndex = 20;
            this.ewrbExportarXls.TabStop = true;
            this.ewrbExportarXls.Text = "Tabla Dinámica";
            this.ewrbExportarXls.UseVisualStyleBackColor = true;
            // 
            // ewrbExportarWord
            // 
            this.ewrbExportarWord._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbExportarWord._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbExportarWord.AutoSize = true;
            this.ewrbExportarWord.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbExportarWord.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbExportarWord.Location = new System.Drawing.Point(125, 163);
            this.ewrbExportarWord.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewrbExportarWord.Name = "ewrbExportarWord";
            this.ewrbExportarWord.Size = new System.Drawing.Size(67, 20);
            this.ewrbExportarWord.TabIndex = 17;
            this.ewrbExportarWord.TabStop = true;
            this.ewrbExportarWord.Text = "WORD";
            this.ewrbExportarWord.UseVisualStyleBackColor = true;
            this.ewrbExportarWord.Visible = false;
            this.ewrbExportarWord.CheckedChanged += new System.EventHandler(this.ewrbExportarWord_CheckedChanged);
            // 
            // ewpanel18
            // 
            this.ewpanel18.Controls.Add(this.ewbtExportar);
            this.ewpanel18.Controls.Add(this.ewcbExportarFormatoVisual);
            this.ewpanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel18.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel18.Location = new System.Drawing.Point(0, 354);
            this.ewpanel18.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel18.Name = "ewpanel18";
            this.ewpanel18.Size = new System.Drawing.Size(372, 90);
            this.ewpanel18.TabIndex = 6;
            // 
            // ewbtExportar
            // 
            this.ewbtExportar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtExportar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtExportar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtExportar._Tooltip = "";
            this.ewbtExportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtExportar.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ewbtExportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtExportar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtExportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtExportar.Location = new System.Drawing.Point(255, 11);
            this.ewbtExportar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewbtExportar.Name = "ewbtExportar";
            this.ewbtExportar.Size = new System.Drawing.Size(108, 52);
            this.ewbtExportar.TabIndex = 26;
            this.ewbtExportar.Text = "Exportar";
            this.ewbtExportar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtExportar.UseVisualStyleBackColor = false;
            this.ewbtExportar.Click += new System.EventHandler(this.ewbtExportar_Click);
            // 
            // ewcbExportarFormatoVisual
            // 
            this.ewcbExportarFormatoVisual._DescripcionError = "";
            this.ewcbExportarFormatoVisual._DescripcionOpcional = null;
            this.ewcbExportarFormatoVisual._EditMode = false;
            this.ewcbExportarFormatoVisual._EsOpcionalConfigUser = false;
            this.ewcbExportarFormatoVisual._GuardarEnSettings = false;
            this.ewcbExportarFormatoVisual._OpcionConfiguracion = "";
            this.ewcbExportarFormatoVisual._PermitirConfigUser = true;
            this.ewcbExportarFormatoVisual._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcbExportarFormatoVisual._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcbExportarFormatoVisual._UsuarioPermiteConfigUser = false;
            this.ewcbExportarFormatoVisual.AutoSize = true;
            this.ewcbExportarFormatoVisual.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbExportarFormatoVisual.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbExportarFormatoVisual.Location = new System.Drawing.Point(22, 21);
            this.ewcbExportarFormatoVisual.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcbExportarFormatoVisual.Name = "ewcbExportarFormatoVisual";
            this.ewcbExportarFormatoVisual.Size = new System.Drawing.Size(198, 20);
            this.ewcbExportarFormatoVisual.TabIndex = 25;
            this.ewcbExportarFormatoVisual.Text = "Exportar según formato visual";
            this.ewcbExportarFormatoVisual.UseVisualStyleBackColor = true;
            this.ewcbExportarFormatoVisual.Visible = false;
            // 
            // ewpanel15
            // 
            this.ewpanel15.AutoSize = true;
            this.ewpanel15.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel15.Controls.Add(this.ewCkIncluirCab);
            this.ewpanel15.Controls.Add(this.ewcbExportarEnviarEmail);
            this.ewpanel15.Controls.Add(this.ewcbExportarAbrir);
            this.ewpanel15.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel15.Location = new System.Drawing.Point(0, 271);
            this.ewpanel15.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel15.Name = "ewpanel15";
            this.ewpanel15.Size = new System.Drawing.Size(224, 82);
            this.ewpanel15.TabIndex = 3;
            // 
            // ewCkIncluirCab
            // 
            this.ewCkIncluirCab._DescripcionError = "";
            this.ewCkIncluirCab._DescripcionOpcional = null;
            this.ewCkIncluirCab._EditMode = false;
            this.ewCkIncluirCab._EsOpcionalConfigUser = false;
            this.ewCkIncluirCab._GuardarEnSettings = false;
            this.ewCkIncluirCab._OpcionConfiguracion = "";
            this.ewCkIncluirCab._PermitirConfigUser = true;
            this.ewCkIncluirCab._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkIncluirCab._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkIncluirCab._UsuarioPermiteConfigUser = false;
            this.ewCkIncluirCab.AutoSize = true;
            this.ewCkIncluirCab.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewCkIncluirCab.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCkIncluirCab.Location = new System.Drawing.Point(22, 58);
            this.ewCkIncluirCab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewCkIncluirCab.Name = "ewCkIncluirCab";
            this.ewCkIncluirCab.Size = new System.Drawing.Size(164, 20);
            this.ewCkIncluirCab.TabIndex = 11;
            this.ewCkIncluirCab.Text = "Incluir cabecera y filtros";
            this.ewCkIncluirCab.UseVisualStyleBackColor = true;
            this.ewCkIncluirCab.Visible = false;
            // 
            // ewcbExportarEnviarEmail
            // 
            this.ewcbExportarEnviarEmail._DescripcionError = "";
            this.ewcbExportarEnviarEmail._DescripcionOpcional = null;
            this.ewcbExportarEnviarEmail._EditMode = false;
            this.ewcbExportarEnviarEmail._EsOpcionalConfigUser = false;
            this.ewcbExportarEnviarEmail._GuardarEnSettings = false;
            this.ewcbExportarEnviarEmail._OpcionConfiguracion = "";
            this.ewcbExportarEnviarEmail._PermitirConfigUser = true;
            this.ewcbExportarEnviarEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcbExportarEnviarEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcbExportarEnviarEmail._UsuarioPermiteConfigUser = false;
            this.ewcbExportarEnviarEmail.AutoSize = true;
            this.ewcbExportarEnviarEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbExportarEnviarEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbExportarEnviarEmail.Location = new System.Drawing.Point(22, 34);
            this.ewcbExportarEnviarEmail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcbExportarEnviarEmail.Name = "ewcbExportarEnviarEmail";
            this.ewcbExportarEnviarEmail.Size = new System.Drawing.Size(191, 20);
            this.ewcbExportarEnviarEmail.TabIndex = 10;
            this.ewcbExportarEnviarEmail.Text = "Enviar por correo electrónico";
            this.ewcbExportarEnviarEmail.UseVisualStyleBackColor = true;
            // 
            // ewcbExportarAbrir
            // 
            this.ewcbExportarAbrir._DescripcionError = "";
            this.ewcbExportarAbrir._DescripcionOpcional = null;
            this.ewcbExportarAbrir._EditMode = false;
            this.ewcbExportarAbrir._EsOpcionalConfigUser = false;
            this.ewcbExportarAbrir._GuardarEnSettings = false;
            this.ewcbExportarAbrir._OpcionConfiguracion = "";
            this.ewcbExportarAbrir._PermitirConfigUser = true;
            this.ewcbExportarAbrir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcbExportarAbrir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcbExportarAbrir._UsuarioPermiteConfigUser = false;
            this.ewcbExportarAbrir.AutoSize = true;
            this.ewcbExportarAbrir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbExportarAbrir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbExportarAbrir.Location = new System.Drawing.Point(22, 10);
            this.ewcbExportarAbrir.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcbExportarAbrir.Name = "ewcbExportarAbrir";
            this.ewcbExportarAbrir.Size = new System.Drawing.Size(199, 20);
            this.ewcbExportarAbrir.TabIndex = 9;
            this.ewcbExportarAbrir.Text = "Abrir documento tras exportar";
            this.ewcbExportarAbrir.UseVisualStyleBackColor = true;
            // 
            // tbGuardar
            // 
            this.tbGuardar.BackColor = System.Drawing.SystemColors.Control;
            this.tbGuardar.Controls.Add(this.ewpanelDatos);
            this.tbGuardar.Location = new System.Drawing.Point(4, 14);
            this.tbGuardar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbGuardar.Name = "tbGuardar";
            this.tbGuardar.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbGuardar.Size = new System.Drawing.Size(378, 452);
            this.tbGuardar.TabIndex = 2;
            this.tbGuardar.Text = "tabPage3";
            // 
            // ewpanelDatos
            // 
            this.ewpanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDatos.Location = new System.Drawing.Point(3, 4);
            this.ewpanelDatos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanelDatos.Name = "ewpanelDatos";
            this.ewpanelDatos.Padding = new System.Windows.Forms.Padding(23, 0, 23, 0);
            this.ewpanelDatos.Size = new System.Drawing.Size(372, 444);
            this.ewpanelDatos.TabIndex = 31;
            // 
            // tbComunicados
            // 
            this.tbComunicados.BackColor = System.Drawing.SystemColors.Control;
            this.tbComunicados.Location = new System.Drawing.Point(4, 14);
            this.tbComunicados.Name = "tbComunicados";
            this.tbComunicados.Size = new System.Drawing.Size(378, 452);
            this.tbComunicados.TabIndex = 3;
            this.tbComunicados.Text = "tabPage1";
            // 
            // ewPanelPie
            // 
            this.ewPanelPie.Controls.Add(this.ewbtOpenPath);
            this.ewPanelPie.Controls.Add(this.ewtbReportFile);
            this.ewPanelPie.Controls.Add(this.ewlabel1);
            this.ewPanelPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPie.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPie.Location = new System.Drawing.Point(0, 788);
            this.ewPanelPie.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPie.Name = "ewPanelPie";
            this.ewPanelPie.Size = new System.Drawing.Size(388, 78);
            this.ewPanelPie.TabIndex = 2;
            // 
            // ewbtOpenPath
            // 
            this.ewbtOpenPath._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtOpenPath._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtOpenPath._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtOpenPath._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtOpenPath._Tooltip = "";
            this.ewbtOpenPath.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtOpenPath.Location = new System.Drawing.Point(314, 39);
            this.ewbtOpenPath.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtOpenPath.Name = "ewbtOpenPath";
            this.ewbtOpenPath.Size = new System.Drawing.Size(23, 26);
            this.ewbtOpenPath.TabIndex = 15;
            this.ewbtOpenPath.UseVisualStyleBackColor = false;
            this.ewbtOpenPath.Click += new System.EventHandler(this.ewbtOpenPath_Click);
            // 
            // ewtbReportFile
            // 
            this.ewtbReportFile._CanChangeStyle = false;
            this.ewtbReportFile._DescripcionError = "";
            this.ewtbReportFile._DescripcionOpcional = null;
            this.ewtbReportFile._EditMode = false;
            this.ewtbReportFile._ErrorValidation = false;
            this.ewtbReportFile._EsOpcionalConfigUser = false;
            this.ewtbReportFile._NoMostrarTecladoTactil = false;
            this.ewtbReportFile._PasswordChar = '\0';
            this.ewtbReportFile._PermitirConfigUser = true;
            this.ewtbReportFile._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtbReportFile._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtbReportFile._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtbReportFile._SoloNumeros = false;
            this.ewtbReportFile._Tactil_Teclat_Numeric = false;
            this.ewtbReportFile._Tooltip = "";
            this.ewtbReportFile._UsuarioPermiteConfigUser = false;
            this.ewtbReportFile.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbReportFile.Location = new System.Drawing.Point(22, 40);
            this.ewtbReportFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtbReportFile.Name = "ewtbReportFile";
            this.ewtbReportFile.ReadOnly = true;
            this.ewtbReportFile.Size = new System.Drawing.Size(286, 22);
            this.ewtbReportFile.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(20, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(182, 16);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Ruta de la plantilla del informe";
            // 
            // ewpanelSeparador
            // 
            this.ewpanelSeparador.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ewpanelSeparador.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelSeparador.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelSeparador.Location = new System.Drawing.Point(3, 791);
            this.ewpanelSeparador.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanelSeparador.Name = "ewpanelSeparador";
            this.ewpanelSeparador.Size = new System.Drawing.Size(382, 1);
            this.ewpanelSeparador.TabIndex = 3;
            // 
            // ewPanelInfo
            // 
            this.ewPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelInfo.Location = new System.Drawing.Point(0, 553);
            this.ewPanelInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelInfo.Name = "ewPanelInfo";
            this.ewPanelInfo.Size = new System.Drawing.Size(388, 234);
            this.ewPanelInfo.TabIndex = 4;
            // 
            // ImprimirExportar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelPrincipal);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ImprimirExportar";
            this.Size = new System.Drawing.Size(475, 866);
            this.SizeChanged += new System.EventHandler(this.ImprimirExportar_SizeChanged);
            this.PanelPrincipal.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel2.PerformLayout();
            this.ewFlowLayoutLateral.ResumeLayout(false);
            this.ewTableLayoutTodo.ResumeLayout(false);
            this.ewTableLayoutTodo.PerformLayout();
            this.ewpanelTop.ResumeLayout(false);
            this.ewpanelTop.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tbImprimir.ResumeLayout(false);
            this.tbImprimir.PerformLayout();
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ewpanelTLPIPrinters.ResumeLayout(false);
            this.ewpanelTLPIPaginasAImprimir.ResumeLayout(false);
            this.ewpanelTLPIPaginasAImprimir.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudImprimirMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudImprimirMin)).EndInit();
            this.ewpanelTLPINCopias.ResumeLayout(false);
            this.ewpanelTLPINCopias.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudImprimirCopies)).EndInit();
            this.ewpanelFechaImpresion.ResumeLayout(false);
            this.ewpanelFechaImpresion.PerformLayout();
            this.ewpanelPrimerNum.ResumeLayout(false);
            this.ewpanelPrimerNum.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudPrimerNum)).EndInit();
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel8.PerformLayout();
            this.ewFlowBotones.ResumeLayout(false);
            this.tbExportar.ResumeLayout(false);
            this.ewpanelExportar.ResumeLayout(false);
            this.ewtablelayoutpanelExportar.ResumeLayout(false);
            this.ewtablelayoutpanelExportar.PerformLayout();
            this.ewpanel12.ResumeLayout(false);
            this.ewpanel12.PerformLayout();
            this.ewpanel13.ResumeLayout(false);
            this.ewcbBuscar.ResumeLayout(false);
            this.ewcbBuscar.PerformLayout();
            this.ewpanel18.ResumeLayout(false);
            this.ewpanel18.PerformLayout();
            this.ewpanel15.ResumeLayout(false);
            this.ewpanel15.PerformLayout();
            this.tbGuardar.ResumeLayout(false);
            this.ewPanelPie.ResumeLayout(false);
            this.ewPanelPie.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
