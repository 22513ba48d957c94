namespace gardenix.idatos.Visual.UserControls
{
    partial class MapeoGuia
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtabcontrolConfig = new brinoria.objetos.ewtabcontrol();
            this.tabPageImportar = new System.Windows.Forms.TabPage();
            this.ewPanelColumnasImportar = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelGridColumnas = new brinoria.objetos.ewpanel();
            this.ewbtnGenerar = new brinoria.objetos.ewbutton();
            this.ewbtnValidar = new brinoria.objetos.ewbutton();
            this.mtgColumnas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewgridMuestra = new brinoria.objetos.ewgrid();
            this.ewPanelVisualizacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tabPageAutomaticos = new System.Windows.Forms.TabPage();
            this.inforadiAyuda = new inforadiAyuda();
            this.ewPanelInfAdi = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridAutomaticos = new brinoria.objetos.ewgrid();
            this.ewPanelAutomatico = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtabcontrolConfig.SuspendLayout();
            this.tabPageImportar.SuspendLayout();
            this.ewPanelColumnasImportar.SuspendLayout();
            this.ewPanelGridColumnas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridMuestra)).BeginInit();
            this.ewPanelVisualizacion.SuspendLayout();
            this.tabPageAutomaticos.SuspendLayout();
            this.ewPanelInfAdi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAutomaticos)).BeginInit();
            this.ewPanelAutomatico.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtabcontrolConfig
            // 
            this.ewtabcontrolConfig._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolConfig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrolConfig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrolConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrolConfig.Controls.Add(this.tabPageImportar);
            this.ewtabcontrolConfig.Controls.Add(this.tabPageAutomaticos);
            this.ewtabcontrolConfig.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrolConfig.Location = new System.Drawing.Point(-2, -2);
            this.ewtabcontrolConfig.Name = "ewtabcontrolConfig";
            this.ewtabcontrolConfig.SelectedIndex = 0;
            this.ewtabcontrolConfig.Size = new System.Drawing.Size(1001, 526);
            this.ewtabcontrolConfig.TabIndex = 1;
            // 
            // tabPageImportar
            // 
            this.tabPageImportar.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageImportar.Controls.Add(this.ewPanelColumnasImportar);
            this.tabPageImportar.Controls.Add(this.ewPanelGridColumnas);
            this.tabPageImportar.Controls.Add(this.ewgridMuestra);
            this.tabPageImportar.Controls.Add(this.ewPanelVisualizacion);
            this.tabPageImportar.Location = new System.Drawing.Point(4, 25);
            this.tabPageImportar.Name = "tabPageImportar";
            this.tabPageImportar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImportar.Size = new System.Drawing.Size(993, 497);
            this.tabPageImportar.TabIndex = 0;
            this.tabPageImportar.Text = "Columnas a importar";
            // 
            // ewPanelColumnasImportar._Panel
            // 
            this.ewPanelColumnasImportar._Panel.Location = new System.Drawing.Point(2, 0);
            this.ewPanelColumnasImportar._Panel.Name = "_Panel";
            this.ewPanelColumnasImportar._Panel.Padding = new System.Windows.Forms.Padding(0, 15585, 0, 0);
            this.ewPanelColumnasImportar._Panel.Size = new System.Drawing.Size(781, 626);
            this.ewPanelColumnasImportar._Panel.TabIndex = 1;
            // 
            // ewPanelColumnasImportar
            // 
            this.ewPanelColumnasImportar._Titulo = "Columnas a importar";
            this.ewPanelColumnasImportar.AllowDrop = true;
            this.ewPanelColumnasImportar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelColumnasImportar.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelColumnasImportar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelColumnasImportar.Location = new System.Drawing.Point(0, 0);
            this.ewPanelColumnasImportar.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelColumnasImportar.Name = "ewPanelColumnasImportar";
            this.ewPanelColumnasImportar.Size = new System.Drawing.Size(993, 25);
            this.ewPanelColumnasImportar.TabIndex = 5;
            this.ewPanelColumnasImportar.TabStop = false;
            // 
            // ewPanelGridColumnas
            // 
            this.ewPanelGridColumnas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGridColumnas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelGridColumnas.Controls.Add(this.ewbtnGenerar);
            this.ewPanelGridColumnas.Controls.Add(this.ewbtnValidar);
            this.ewPanelGridColumnas.Controls.Add(this.mtgColumnas);
            this.ewPanelGridColumnas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGridColumnas.Location = new System.Drawing.Point(3, 3);
            this.ewPanelGridColumnas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGridColumnas.Name = "ewPanelGridColumnas";
            this.ewPanelGridColumnas.Padding = new System.Windows.Forms.Padding(3);
            this.ewPanelGridColumnas.Size = new System.Drawing.Size(990, 337);
            this.ewPanelGridColumnas.TabIndex = 47;
            // 
            // ewbtnGenerar
            // 
            this.ewbtnGenerar._Localizacion = brinoria.interficies.LocalizacionOpcion.Sistema;
            this.ewbtnGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtnGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtnGenerar._Tooltip = "Ver fichero de datos";
            this.ewbtnGenerar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtnGenerar.AutoSize = true;
            this.ewbtnGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnGenerar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtnGenerar.Location = new System.Drawing.Point(8, 305);
            this.ewbtnGenerar.Name = "ewbtnGenerar";
            this.ewbtnGenerar.Size = new System.Drawing.Size(176, 27);
            this.ewbtnGenerar.TabIndex = 48;
            this.ewbtnGenerar.Text = "Generar fichero vacío";
            this.ewbtnGenerar.UseVisualStyleBackColor = true;
            // 
            // ewbtnValidar
            // 
            this.ewbtnValidar._Localizacion = brinoria.interficies.LocalizacionOpcion.Sistema;
            this.ewbtnValidar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtnValidar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtnValidar._Tooltip = "Ver fichero de datos";
            this.ewbtnValidar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtnValidar.AutoSize = true;
            this.ewbtnValidar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnValidar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtnValidar.Location = new System.Drawing.Point(190, 305);
            this.ewbtnValidar.Name = "ewbtnValidar";
            this.ewbtnValidar.Size = new System.Drawing.Size(176, 27);
            this.ewbtnValidar.TabIndex = 47;
            this.ewbtnValidar.Text = "Validar fichero muestra";
            this.ewbtnValidar.UseVisualStyleBackColor = true;
            // 
            // mtgColumnas
            // 
            this.mtgColumnas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgColumnas._Anadir_Text = "Añadir";
            this.mtgColumnas._Anadir_Tooltip = "";
            this.mtgColumnas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgColumnas._Borrar_Text = "Borrar";
            this.mtgColumnas._Borrar_Tooltip = "";
            this.mtgColumnas._CurrentCel = null;
            this.mtgColumnas._Insertar_Text = "Insertar";
            this.mtgColumnas._Insertar_Tooltip = "";
            this.mtgColumnas._Insertar_Visible = true;
            this.mtgColumnas._InsertarConIntro = true;
            this.mtgColumnas._ManteTRel = null;
            this.mtgColumnas._MostrarBrowMante = false;
            this.mtgColumnas._PrintTitle = null;
            this.mtgColumnas._ReadOnly = false;
            this.mtgColumnas._RecuadroVisible = true;
            this.mtgColumnas._Tactil = false;
            this.mtgColumnas._Texto_Borrar_Registro = "";
            this.mtgColumnas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgColumnas.Location = new System.Drawing.Point(4, 25);
            this.mtgColumnas.Name = "mtgColumnas";
            this.mtgColumnas.Size = new System.Drawing.Size(980, 278);
            this.mtgColumnas.TabIndex = 22;
            // 
            // ewgridMuestra
            // 
            this.ewgridMuestra._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridMuestra._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridMuestra._DescripcionOpcional = null;
            this.ewgridMuestra._EditMode = false;
            this.ewgridMuestra._EsOpcionalConfigUser = false;
            this.ewgridMuestra._PermitirConfigUser = false;
            this.ewgridMuestra._UsuarioPermiteConfigUser = false;
            this.ewgridMuestra.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridMuestra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridMuestra.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridMuestra.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewgridMuestra.EnableHeadersVisualStyles = false;
            this.ewgridMuestra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridMuestra.Location = new System.Drawing.Point(3, 369);
            this.ewgridMuestra.Name = "ewgridMuestra";
            this.ewgridMuestra.RowHeadersVisible = false;
            this.ewgridMuestra.Size = new System.Drawing.Size(987, 125);
            this.ewgridMuestra.TabIndex = 49;
            // 
            // ewPanelVisualizacion._Panel
            // 
            this.ewPanelVisualizacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelVisualizacion._Panel.Name = "_Panel";
            this.ewPanelVisualizacion._Panel.Size = new System.Drawing.Size(981, 712);
            this.ewPanelVisualizacion._Panel.TabIndex = 1;
            // 
            // ewPanelVisualizacion
            // 
            this.ewPanelVisualizacion._Titulo = "Visualización del fichero muestra";
            this.ewPanelVisualizacion.AllowDrop = true;
            this.ewPanelVisualizacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelVisualizacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelVisualizacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelVisualizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelVisualizacion.Location = new System.Drawing.Point(0, 341);
            this.ewPanelVisualizacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelVisualizacion.Name = "ewPanelVisualizacion";
            this.ewPanelVisualizacion.Size = new System.Drawing.Size(993, 25);
            this.ewPanelVisualizacion.TabIndex = 21;
            this.ewPanelVisualizacion.TabStop = false;
            // 
            // tabPageAutomaticos
            // 
            this.tabPageAutomaticos.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAutomaticos.Controls.Add(this.inforadiAyuda);
            this.tabPageAutomaticos.Controls.Add(this.ewPanelInfAdi);
            this.tabPageAutomaticos.Controls.Add(this.ewgridAutomaticos);
            this.tabPageAutomaticos.Controls.Add(this.ewPanelAutomatico);
            this.tabPageAutomaticos.Location = new System.Drawing.Point(4, 25);
            this.tabPageAutomaticos.Name = "tabPageAutomaticos";
            this.tabPageAutomaticos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAutomaticos.Size = new System.Drawing.Size(993, 497);
            this.tabPageAutomaticos.TabIndex = 1;
            this.tabPageAutomaticos.Text = "Datos Automáticos";
            // 
            // inforadiAyuda
            // 
            this.inforadiAyuda._CodigoGuia = "";
            this.inforadiAyuda._Columna = "";
            this.inforadiAyuda._Idcampo = 0;
            this.inforadiAyuda._Valores = "";
            this.inforadiAyuda._Visible = false;
            this.inforadiAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inforadiAyuda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiAyuda.Location = new System.Drawing.Point(13, 324);
            this.inforadiAyuda.Name = "inforadiAyuda";
            this.inforadiAyuda.Size = new System.Drawing.Size(972, 131);
            this.inforadiAyuda.TabIndex = 49;
            // 
            // ewPanelInfAdi._Panel
            // 
            this.ewPanelInfAdi._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelInfAdi._Panel.Name = "_Panel";
            this.ewPanelInfAdi._Panel.Size = new System.Drawing.Size(200, 751);
            this.ewPanelInfAdi._Panel.TabIndex = 1;
            // 
            // ewPanelInfAdi
            // 
            this.ewPanelInfAdi._Titulo = "Información adicional";
            this.ewPanelInfAdi.AllowDrop = true;
            this.ewPanelInfAdi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelInfAdi.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelInfAdi.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelInfAdi.Location = new System.Drawing.Point(7, 297);
            this.ewPanelInfAdi.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelInfAdi.Name = "ewPanelInfAdi";
            this.ewPanelInfAdi.Size = new System.Drawing.Size(978, 24);
            this.ewPanelInfAdi.TabIndex = 48;
            this.ewPanelInfAdi.TabStop = false;
            // 
            // ewgridAutomaticos
            // 
            this.ewgridAutomaticos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridAutomaticos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridAutomaticos._DescripcionOpcional = null;
            this.ewgridAutomaticos._EditMode = false;
            this.ewgridAutomaticos._EsOpcionalConfigUser = false;
            this.ewgridAutomaticos._PermitirConfigUser = false;
            this.ewgridAutomaticos._UsuarioPermiteConfigUser = false;
            this.ewgridAutomaticos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridAutomaticos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridAutomaticos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridAutomaticos.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridAutomaticos.EnableHeadersVisualStyles = false;
            this.ewgridAutomaticos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridAutomaticos.Location = new System.Drawing.Point(13, 36);
            this.ewgridAutomaticos.Name = "ewgridAutomaticos";
            this.ewgridAutomaticos.RowHeadersVisible = false;
            this.ewgridAutomaticos.Size = new System.Drawing.Size(974, 253);
            this.ewgridAutomaticos.TabIndex = 47;
            // 
            // ewPanelAutomatico._Panel
            // 
            this.ewPanelAutomatico._Panel.Location = new System.Drawing.Point(0, 3);
            this.ewPanelAutomatico._Panel.Name = "_Panel";
            this.ewPanelAutomatico._Panel.Size = new System.Drawing.Size(780, 589);
            this.ewPanelAutomatico._Panel.TabIndex = 1;
            // 
            // ewPanelAutomatico
            // 
            this.ewPanelAutomatico._Titulo = "Valores por defecto para el alta de datos";
            this.ewPanelAutomatico.AllowDrop = true;
            this.ewPanelAutomatico.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelAutomatico.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAutomatico.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAutomatico.Location = new System.Drawing.Point(9, 6);
            this.ewPanelAutomatico.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAutomatico.Name = "ewPanelAutomatico";
            this.ewPanelAutomatico.Size = new System.Drawing.Size(978, 24);
            this.ewPanelAutomatico.TabIndex = 21;
            this.ewPanelAutomatico.TabStop = false;
            // 
            // MapeoGuia
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtabcontrolConfig);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MapeoGuia";
            this.Size = new System.Drawing.Size(1002, 527);
            this.Resize += new System.EventHandler(this.MapeoGuia_Resize);
            this.ewtabcontrolConfig.ResumeLayout(false);
            this.tabPageImportar.ResumeLayout(false);
            this.ewPanelColumnasImportar.ResumeLayout(false);
            this.ewPanelGridColumnas.ResumeLayout(false);
            this.ewPanelGridColumnas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridMuestra)).EndInit();
            this.ewPanelVisualizacion.ResumeLayout(false);
            this.tabPageAutomaticos.ResumeLayout(false);
            this.ewPanelInfAdi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAutomaticos)).EndInit();
            this.ewPanelAutomatico.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtabcontrol ewtabcontrolConfig;
        private System.Windows.Forms.TabPage tabPageImportar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelColumnasImportar;
        private brinoria.objetos.ewpanel ewPanelGridColumnas;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelVisualizacion;
        private System.Windows.Forms.TabPage tabPageAutomaticos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAutomatico;
        private brinoria.objetos.ewgrid ewgridMuestra;
        private brinoria.objetos.ewbutton ewbtnGenerar;
        private brinoria.objetos.ewbutton ewbtnValidar;
        private brinoria.objetos.UserControls.Mantegrid mtgColumnas;
        private brinoria.objetos.ewgrid ewgridAutomaticos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelInfAdi;
        private inforadiAyuda inforadiAyuda;
    }
}
