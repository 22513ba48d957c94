namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigOfflineGeneralSucursal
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTituloConfigCentral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btnAlmacen = new brinoria.objetos.ewbutton();
            this.gridAlmacenes = new brinoria.objetos.ewgrid();
            this.SucursalCodigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SucursalNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblAlmacenes = new brinoria.objetos.ewlabel();
            this.btnSeries = new brinoria.objetos.ewbutton();
            this.gridSeriesDoc = new brinoria.objetos.ewgrid();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSerieDoc = new brinoria.objetos.ewlabel();
            this.ewlblUltimoLog = new brinoria.objetos.ewlabel();
            this.ewcmbUltimoLog = new brinoria.objetos.ewcombobox();
            this.lblCajas = new brinoria.objetos.ewlabel();
            this.btnCajas = new brinoria.objetos.ewbutton();
            this.gridCajas = new brinoria.objetos.ewgrid();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ewPanelTituloConfigCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAlmacenes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSeriesDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCajas)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTituloConfigCentral
            // 
            // 
            // ewPanelTituloConfigCentral._Panel
            // 
            this.ewPanelTituloConfigCentral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfigCentral._Panel.Name = "_Panel";
            this.ewPanelTituloConfigCentral._Panel.Size = new System.Drawing.Size(909, 576);
            this.ewPanelTituloConfigCentral._Panel.TabIndex = 1;
            this.ewPanelTituloConfigCentral._Titulo = "Configuración de la sucursal";
            this.ewPanelTituloConfigCentral.AllowDrop = true;
            this.ewPanelTituloConfigCentral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfigCentral.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloConfigCentral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConfigCentral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfigCentral.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ewPanelTituloConfigCentral.Name = "ewPanelTituloConfigCentral";
            this.ewPanelTituloConfigCentral.Size = new System.Drawing.Size(1127, 42);
            this.ewPanelTituloConfigCentral.TabIndex = 6;
            // 
            // btnAlmacen
            // 
            this.btnAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btnAlmacen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnAlmacen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnAlmacen._Tooltip = "";
            this.btnAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnAlmacen.Location = new System.Drawing.Point(384, 195);
            this.btnAlmacen.Name = "btnAlmacen";
            this.btnAlmacen.Size = new System.Drawing.Size(90, 28);
            this.btnAlmacen.TabIndex = 28;
            this.btnAlmacen.Text = "Ver almacén";
            this.btnAlmacen.UseVisualStyleBackColor = true;
            this.btnAlmacen.Click += new System.EventHandler(this.btnAlmacen_Click);
            // 
            // gridAlmacenes
            // 
            this.gridAlmacenes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridAlmacenes._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridAlmacenes._DescripcionOpcional = null;
            this.gridAlmacenes._EditMode = false;
            this.gridAlmacenes._EsOpcionalConfigUser = false;
            this.gridAlmacenes._PermitirConfigUser = false;
            this.gridAlmacenes._UsuarioPermiteConfigUser = false;
            this.gridAlmacenes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridAlmacenes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAlmacenes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SucursalCodigo,
            this.SucursalNombre});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridAlmacenes.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridAlmacenes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridAlmacenes.EnableHeadersVisualStyles = false;
            this.gridAlmacenes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridAlmacenes.Location = new System.Drawing.Point(384, 62);
            this.gridAlmacenes.Name = "gridAlmacenes";
            this.gridAlmacenes.RowHeadersVisible = false;
            this.gridAlmacenes.Size = new System.Drawing.Size(350, 127);
            this.gridAlmacenes.TabIndex = 27;
            // 
            // SucursalCodigo
            // 
            this.SucursalCodigo.DataPropertyName = "ALMACEN";
            this.SucursalCodigo.HeaderText = "Código";
            this.SucursalCodigo.Name = "SucursalCodigo";
            this.SucursalCodigo.Width = 80;
            // 
            // SucursalNombre
            // 
            this.SucursalNombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SucursalNombre.DataPropertyName = "_NOMBRE";
            this.SucursalNombre.HeaderText = "Nombre";
            this.SucursalNombre.Name = "SucursalNombre";
            // 
            // lblAlmacenes
            // 
            this.lblAlmacenes._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblAlmacenes.AutoSize = true;
            this.lblAlmacenes.Enabled = false;
            this.lblAlmacenes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAlmacenes.Location = new System.Drawing.Point(381, 37);
            this.lblAlmacenes.Name = "lblAlmacenes";
            this.lblAlmacenes.Size = new System.Drawing.Size(154, 17);
            this.lblAlmacenes.TabIndex = 26;
            this.lblAlmacenes.Text = "Almacenes de la sucursal";
            // 
            // btnSeries
            // 
            this.btnSeries._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btnSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnSeries._Tooltip = "";
            this.btnSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnSeries.Location = new System.Drawing.Point(22, 195);
            this.btnSeries.Name = "btnSeries";
            this.btnSeries.Size = new System.Drawing.Size(90, 28);
            this.btnSeries.TabIndex = 30;
            this.btnSeries.Text = "Ver serie";
            this.btnSeries.UseVisualStyleBackColor = true;
            this.btnSeries.Click += new System.EventHandler(this.btnSeries_Click);
            // 
            // gridSeriesDoc
            // 
            this.gridSeriesDoc._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSeriesDoc._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridSeriesDoc._DescripcionOpcional = null;
            this.gridSeriesDoc._EditMode = false;
            this.gridSeriesDoc._EsOpcionalConfigUser = false;
            this.gridSeriesDoc._PermitirConfigUser = false;
            this.gridSeriesDoc._UsuarioPermiteConfigUser = false;
            this.gridSeriesDoc.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSeriesDoc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSeriesDoc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Codigo,
            this.Nombre});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridSeriesDoc.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridSeriesDoc.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridSeriesDoc.EnableHeadersVisualStyles = false;
            this.gridSeriesDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridSeriesDoc.Location = new System.Drawing.Point(18, 62);
            this.gridSeriesDoc.Name = "gridSeriesDoc";
            this.gridSeriesDoc.RowHeadersVisible = false;
            this.gridSeriesDoc.Size = new System.Drawing.Size(350, 127);
            this.gridSeriesDoc.TabIndex = 29;
            // 
            // Codigo
            // 
            this.Codigo.DataPropertyName = "LETRA";
            this.Codigo.HeaderText = "Código";
            this.Codigo.Name = "Codigo";
            this.Codigo.Width = 80;
            // 
            // Nombre
            // 
            this.Nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nombre.DataPropertyName = "_NOMBRE";
            this.Nombre.HeaderText = "Nombre";
            this.Nombre.Name = "Nombre";
            // 
            // lblSerieDoc
            // 
            this.lblSerieDoc._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblSerieDoc.AutoSize = true;
            this.lblSerieDoc.Enabled = false;
            this.lblSerieDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSerieDoc.Location = new System.Drawing.Point(15, 37);
            this.lblSerieDoc.Name = "lblSerieDoc";
            this.lblSerieDoc.Size = new System.Drawing.Size(222, 17);
            this.lblSerieDoc.TabIndex = 28;
            this.lblSerieDoc.Text = "Series de documentos de la sucursal";
            // 
            // ewlblUltimoLog
            // 
            this.ewlblUltimoLog._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblUltimoLog.AutoSize = true;
            this.ewlblUltimoLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblUltimoLog.Location = new System.Drawing.Point(19, 251);
            this.ewlblUltimoLog.Name = "ewlblUltimoLog";
            this.ewlblUltimoLog.Size = new System.Drawing.Size(163, 17);
            this.ewlblUltimoLog.TabIndex = 32;
            this.ewlblUltimoLog.Text = "Conservar log de último/s:";
            // 
            // ewcmbUltimoLog
            // 
            this.ewcmbUltimoLog._DescripcionError = "";
            this.ewcmbUltimoLog._DescripcionOpcional = null;
            this.ewcmbUltimoLog._EditMode = false;
            this.ewcmbUltimoLog._ErrorValidation = false;
            this.ewcmbUltimoLog._EsOpcionalConfigUser = false;
            this.ewcmbUltimoLog._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewcmbUltimoLog._PermitirConfigUser = true;
            this.ewcmbUltimoLog._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbUltimoLog._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbUltimoLog._UsuarioPermiteConfigUser = false;
            this.ewcmbUltimoLog.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbUltimoLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbUltimoLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbUltimoLog.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbUltimoLog.FormattingEnabled = true;
            this.ewcmbUltimoLog.Location = new System.Drawing.Point(235, 248);
            this.ewcmbUltimoLog.Name = "ewcmbUltimoLog";
            this.ewcmbUltimoLog.Size = new System.Drawing.Size(109, 24);
            this.ewcmbUltimoLog.TabIndex = 33;
            // 
            // lblCajas
            // 
            this.lblCajas._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblCajas.AutoSize = true;
            this.lblCajas.Enabled = false;
            this.lblCajas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCajas.Location = new System.Drawing.Point(747, 37);
            this.lblCajas.Name = "lblCajas";
            this.lblCajas.Size = new System.Drawing.Size(123, 17);
            this.lblCajas.TabIndex = 34;
            this.lblCajas.Text = "Cajas de la sucursal";
            // 
            // btnCajas
            // 
            this.btnCajas._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btnCajas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnCajas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnCajas._Tooltip = "";
            this.btnCajas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnCajas.Location = new System.Drawing.Point(750, 195);
            this.btnCajas.Name = "btnCajas";
            this.btnCajas.Size = new System.Drawing.Size(90, 28);
            this.btnCajas.TabIndex = 36;
            this.btnCajas.Text = "Ver cajas";
            this.btnCajas.UseVisualStyleBackColor = true;
            this.btnCajas.Click += new System.EventHandler(this.btnCajas_Click);
            // 
            // gridCajas
            // 
            this.gridCajas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridCajas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridCajas._DescripcionOpcional = null;
            this.gridCajas._EditMode = false;
            this.gridCajas._EsOpcionalConfigUser = false;
            this.gridCajas._PermitirConfigUser = false;
            this.gridCajas._UsuarioPermiteConfigUser = false;
            this.gridCajas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridCajas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCajas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridCajas.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridCajas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridCajas.EnableHeadersVisualStyles = false;
            this.gridCajas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridCajas.Location = new System.Drawing.Point(750, 62);
            this.gridCajas.Name = "gridCajas";
            this.gridCajas.RowHeadersVisible = false;
            this.gridCajas.Size = new System.Drawing.Size(350, 127);
            this.gridCajas.TabIndex = 35;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "CAJA";
            this.dataGridViewTextBoxColumn1.HeaderText = "Código";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "_NOMBRE";
            this.dataGridViewTextBoxColumn2.HeaderText = "Nombre";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // ConfigOfflineGeneralSucursal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblCajas);
            this.Controls.Add(this.btnCajas);
            this.Controls.Add(this.gridCajas);
            this.Controls.Add(this.lblAlmacenes);
            this.Controls.Add(this.btnSeries);
            this.Controls.Add(this.ewcmbUltimoLog);
            this.Controls.Add(this.ewlblUltimoLog);
            this.Controls.Add(this.ewPanelTituloConfigCentral);
            this.Controls.Add(this.gridSeriesDoc);
            this.Controls.Add(this.btnAlmacen);
            this.Controls.Add(this.lblSerieDoc);
            this.Controls.Add(this.gridAlmacenes);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConfigOfflineGeneralSucursal";
            this.Size = new System.Drawing.Size(1127, 307);
            this.Load += new System.EventHandler(this.ConfigOfflineGeneralSucursal_Load);
            this.ewPanelTituloConfigCentral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAlmacenes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSeriesDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCajas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public brinoria.objetos.ewcheckbox ewcheckbox1;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfigCentral;
        private brinoria.objetos.ewbutton btnAlmacen;
        private brinoria.objetos.ewgrid gridAlmacenes;
        private System.Windows.Forms.DataGridViewTextBoxColumn SucursalCodigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn SucursalNombre;
        private brinoria.objetos.ewlabel lblAlmacenes;
        private brinoria.objetos.ewbutton btnSeries;
        private brinoria.objetos.ewgrid gridSeriesDoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nombre;
        private brinoria.objetos.ewlabel lblSerieDoc;
        private brinoria.objetos.ewlabel ewlblUltimoLog;
        private brinoria.objetos.ewcombobox ewcmbUltimoLog;
        private brinoria.objetos.ewlabel lblCajas;
        private brinoria.objetos.ewbutton btnCajas;
        private brinoria.objetos.ewgrid gridCajas;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
