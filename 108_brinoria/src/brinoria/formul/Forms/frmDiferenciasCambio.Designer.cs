namespace brinoria.formul.Forms
{
    partial class frmDiferenciasCambio
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiferenciasCambio));
            brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btGenerar = new brinoria.botones.btDocAceptar();
            this.ewCKPresentarAsiento = new brinoria.objetos.ewcheckbox();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTabDiferencias = new brinoria.objetos.ewtabcontrol();
            this.tabDifSaldo = new System.Windows.Forms.TabPage();
            this.ewGridSaldos = new brinoria.objetos.gridViewList();
            this.tabDifCobro = new System.Windows.Forms.TabPage();
            this.ewGridCobros = new brinoria.objetos.gridViewList();
            this.tabDifPago = new System.Windows.Forms.TabPage();
            this.ewGridPagos = new brinoria.objetos.gridViewList();
            this.ewPanelError = new brinoria.objetos.ewpanel();
            this.ewLabelError = new brinoria.objetos.ewlabel();
            this.ewLeyenda = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewTabDiferencias.SuspendLayout();
            this.tabDifSaldo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridSaldos)).BeginInit();
            this.tabDifCobro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridCobros)).BeginInit();
            this.tabDifPago.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridPagos)).BeginInit();
            this.ewPanelError.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(938, 507);
            this.btSalir1.TabIndex = 4;
            // 
            // btGenerar
            // 
            this.btGenerar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btGenerar._Tooltip = "";
            this.btGenerar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btGenerar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btGenerar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btGenerar.Image = ((System.Drawing.Image)(resources.GetObject("btGenerar.Image")));
            this.btGenerar.Location = new System.Drawing.Point(842, 507);
            this.btGenerar.Name = "btGenerar";
            this.btGenerar.Size = new System.Drawing.Size(90, 44);
            this.btGenerar.TabIndex = 3;
            this.btGenerar.Text = "Generar";
            this.btGenerar.UseVisualStyleBackColor = true;
            this.btGenerar.Click += new System.EventHandler(this.btGenerar_Click);
            // 
            // ewCKPresentarAsiento
            // 
            this.ewCKPresentarAsiento._DescripcionError = "";
            this.ewCKPresentarAsiento._DescripcionOpcional = null;
            this.ewCKPresentarAsiento._EditMode = false;
            this.ewCKPresentarAsiento._EsOpcionalConfigUser = false;
            this.ewCKPresentarAsiento._GuardarEnSettings = false;
            this.ewCKPresentarAsiento._OpcionConfiguracion = "";
            this.ewCKPresentarAsiento._PermitirConfigUser = true;
            this.ewCKPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCKPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCKPresentarAsiento._UsuarioPermiteConfigUser = false;
            this.ewCKPresentarAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewCKPresentarAsiento.AutoSize = true;
            this.ewCKPresentarAsiento.Checked = true;
            this.ewCKPresentarAsiento.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCKPresentarAsiento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewCKPresentarAsiento.Location = new System.Drawing.Point(654, 518);
            this.ewCKPresentarAsiento.Name = "ewCKPresentarAsiento";
            this.ewCKPresentarAsiento.Size = new System.Drawing.Size(182, 20);
            this.ewCKPresentarAsiento.TabIndex = 2;
            this.ewCKPresentarAsiento.Text = "Presentar asiento contable";
            this.ewCKPresentarAsiento.UseVisualStyleBackColor = true;
            // 
            // btImprimir1
            // 
            configuracion1._Publica = false;
            this.btImprimir1._Configuracion = configuracion1;
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._FiltrosNormales")));
            this.btImprimir1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImprimir1._Modulo = "";
            this.btImprimir1._MostrarExportacionCSV = true;
            this.btImprimir1._MostrarExportacionHTML = true;
            this.btImprimir1._MostrarExportacionTexto = true;
            this.btImprimir1._MostrarExportacionXML = true;
            this.btImprimir1._NoValidarDatosAlAbrir = false;
            this.btImprimir1._Pantalla = "";
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir1._Report = "";
            this.btImprimir1._ReportName = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoAccion = null;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = default(brinoria.reports.Report.TipoReport);
            this.btImprimir1._Title = "INFORME";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1._UtilizarSageReportsExportacionExcel = true;
            this.btImprimir1._WorksWithDivisa = false;
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImprimir1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(12, 507);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(99, 44);
            this.btImprimir1.TabIndex = 1;
            this.btImprimir1.Text = "&Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewTabDiferencias);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(0, 26, 0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Padding = new System.Windows.Forms.Padding(0, 26, 0, 0);
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1016, 495);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Diferencias de cambio";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1016, 495);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewTabDiferencias
            // 
            this.ewTabDiferencias._NavegacionTeclasEspeciales = false;
            this.ewTabDiferencias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabDiferencias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabDiferencias.Controls.Add(this.tabDifSaldo);
            this.ewTabDiferencias.Controls.Add(this.tabDifCobro);
            this.ewTabDiferencias.Controls.Add(this.tabDifPago);
            this.ewTabDiferencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabDiferencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabDiferencias.Location = new System.Drawing.Point(0, 26);
            this.ewTabDiferencias.Name = "ewTabDiferencias";
            this.ewTabDiferencias.SelectedIndex = 0;
            this.ewTabDiferencias.Size = new System.Drawing.Size(1016, 469);
            this.ewTabDiferencias.TabIndex = 0;
            // 
            // tabDifSaldo
            // 
            this.tabDifSaldo.BackColor = System.Drawing.SystemColors.Control;
            this.tabDifSaldo.Controls.Add(this.ewGridSaldos);
            this.tabDifSaldo.Location = new System.Drawing.Point(4, 25);
            this.tabDifSaldo.Name = "tabDifSaldo";
            this.tabDifSaldo.Padding = new System.Windows.Forms.Padding(3);
            this.tabDifSaldo.Size = new System.Drawing.Size(1008, 440);
            this.tabDifSaldo.TabIndex = 0;
            this.tabDifSaldo.Text = "Saldo contable";
            // 
            // ewGridSaldos
            // 
            this.ewGridSaldos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridSaldos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridSaldos._DescripcionOpcional = null;
            this.ewGridSaldos._EditMode = false;
            this.ewGridSaldos._Error_Message = null;
            this.ewGridSaldos._EsOpcionalConfigUser = false;
            this.ewGridSaldos._Listado = null;
            this.ewGridSaldos._NavegacionDirecta = false;
            this.ewGridSaldos._PermitirConfigUser = false;
            this.ewGridSaldos._UsuarioPermiteConfigUser = false;
            this.ewGridSaldos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridSaldos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridSaldos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridSaldos.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewGridSaldos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridSaldos.EnableHeadersVisualStyles = false;
            this.ewGridSaldos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridSaldos.Location = new System.Drawing.Point(3, 3);
            this.ewGridSaldos.Name = "ewGridSaldos";
            this.ewGridSaldos.RowHeadersVisible = false;
            this.ewGridSaldos.Size = new System.Drawing.Size(1002, 434);
            this.ewGridSaldos.TabIndex = 0;
            // 
            // tabDifCobro
            // 
            this.tabDifCobro.BackColor = System.Drawing.SystemColors.Control;
            this.tabDifCobro.Controls.Add(this.ewGridCobros);
            this.tabDifCobro.Location = new System.Drawing.Point(4, 25);
            this.tabDifCobro.Name = "tabDifCobro";
            this.tabDifCobro.Padding = new System.Windows.Forms.Padding(3);
            this.tabDifCobro.Size = new System.Drawing.Size(1008, 440);
            this.tabDifCobro.TabIndex = 1;
            this.tabDifCobro.Text = "Previsiones cobro";
            // 
            // ewGridCobros
            // 
            this.ewGridCobros._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridCobros._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridCobros._DescripcionOpcional = null;
            this.ewGridCobros._EditMode = false;
            this.ewGridCobros._Error_Message = null;
            this.ewGridCobros._EsOpcionalConfigUser = false;
            this.ewGridCobros._Listado = null;
            this.ewGridCobros._NavegacionDirecta = false;
            this.ewGridCobros._PermitirConfigUser = false;
            this.ewGridCobros._UsuarioPermiteConfigUser = false;
            this.ewGridCobros.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridCobros.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.ewGridCobros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridCobros.DefaultCellStyle = dataGridViewCellStyle4;
            this.ewGridCobros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridCobros.EnableHeadersVisualStyles = false;
            this.ewGridCobros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridCobros.Location = new System.Drawing.Point(3, 3);
            this.ewGridCobros.Name = "ewGridCobros";
            this.ewGridCobros.RowHeadersVisible = false;
            this.ewGridCobros.Size = new System.Drawing.Size(1002, 434);
            this.ewGridCobros.TabIndex = 15;
            // 
            // tabDifPago
            // 
            this.tabDifPago.BackColor = System.Drawing.SystemColors.Control;
            this.tabDifPago.Controls.Add(this.ewGridPagos);
            this.tabDifPago.Location = new System.Drawing.Point(4, 25);
            this.tabDifPago.Name = "tabDifPago";
            this.tabDifPago.Padding = new System.Windows.Forms.Padding(3);
            this.tabDifPago.Size = new System.Drawing.Size(1008, 440);
            this.tabDifPago.TabIndex = 2;
            this.tabDifPago.Text = "Previsiones pago";
            // 
            // ewGridPagos
            // 
            this.ewGridPagos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridPagos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridPagos._DescripcionOpcional = null;
            this.ewGridPagos._EditMode = false;
            this.ewGridPagos._Error_Message = null;
            this.ewGridPagos._EsOpcionalConfigUser = false;
            this.ewGridPagos._Listado = null;
            this.ewGridPagos._NavegacionDirecta = false;
            this.ewGridPagos._PermitirConfigUser = false;
            this.ewGridPagos._UsuarioPermiteConfigUser = false;
            this.ewGridPagos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridPagos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.ewGridPagos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridPagos.DefaultCellStyle = dataGridViewCellStyle6;
            this.ewGridPagos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridPagos.EnableHeadersVisualStyles = false;
            this.ewGridPagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridPagos.Location = new System.Drawing.Point(3, 3);
            this.ewGridPagos.Name = "ewGridPagos";
            this.ewGridPagos.RowHeadersVisible = false;
            this.ewGridPagos.Size = new System.Drawing.Size(1002, 434);
            this.ewGridPagos.TabIndex = 12;
            // 
            // ewPanelError
            // 
            this.ewPanelError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelError.Controls.Add(this.ewLabelError);
            this.ewPanelError.Controls.Add(this.ewLeyenda);
            this.ewPanelError.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelError.Location = new System.Drawing.Point(115, 507);
            this.ewPanelError.Name = "ewPanelError";
            this.ewPanelError.Size = new System.Drawing.Size(519, 44);
            this.ewPanelError.TabIndex = 5;
            // 
            // ewLabelError
            // 
            this.ewLabelError._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelError.AutoSize = true;
            this.ewLabelError.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelError.Location = new System.Drawing.Point(29, 12);
            this.ewLabelError.Name = "ewLabelError";
            this.ewLabelError.Size = new System.Drawing.Size(474, 17);
            this.ewLabelError.TabIndex = 1;
            this.ewLabelError.Text = "Revise las cuentas en rojo, no se pueden crear las diferencias automáticamente.";
            // 
            // ewLeyenda
            // 
            this.ewLeyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLeyenda.BackColor = System.Drawing.Color.Red;
            this.ewLeyenda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewLeyenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLeyenda.Location = new System.Drawing.Point(6, 11);
            this.ewLeyenda.Name = "ewLeyenda";
            this.ewLeyenda.Size = new System.Drawing.Size(20, 20);
            this.ewLeyenda.TabIndex = 0;
            // 
            // frmDiferenciasCambio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 563);
            this.Controls.Add(this.ewPanelError);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.btImprimir1);
            this.Controls.Add(this.ewCKPresentarAsiento);
            this.Controls.Add(this.btGenerar);
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "frmDiferenciasCambio";
            this.Text = "Diferencias de cambio";
            this.Controls.SetChildIndex(this.btGenerar, 0);
            this.Controls.SetChildIndex(this.ewCKPresentarAsiento, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.ewPanelError, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewTabDiferencias.ResumeLayout(false);
            this.tabDifSaldo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridSaldos)).EndInit();
            this.tabDifCobro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridCobros)).EndInit();
            this.tabDifPago.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridPagos)).EndInit();
            this.ewPanelError.ResumeLayout(false);
            this.ewPanelError.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.botones.btDocAceptar btGenerar;
        private brinoria.objetos.ewcheckbox ewCKPresentarAsiento;
        private brinoria.botones.Clases.btImprimir btImprimir1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewtabcontrol ewTabDiferencias;
        private System.Windows.Forms.TabPage tabDifSaldo;
        private brinoria.objetos.gridViewList ewGridSaldos;
        private System.Windows.Forms.TabPage tabDifCobro;
        private brinoria.objetos.gridViewList ewGridCobros;
        private System.Windows.Forms.TabPage tabDifPago;
        private brinoria.objetos.gridViewList ewGridPagos;
        private brinoria.objetos.ewpanel ewPanelError;
        private brinoria.objetos.ewlabel ewLabelError;
        private brinoria.objetos.ewlabel ewLeyenda;
    }
}
