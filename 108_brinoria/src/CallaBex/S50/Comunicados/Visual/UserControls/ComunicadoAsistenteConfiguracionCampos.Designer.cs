namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class ComunicadoAsistenteConfiguracionCampos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComunicadoAsistenteConfiguracionCampos));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewGridColumns = new brinoria.objetos.ewgrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridColumns)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(617, 351);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 26);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(617, 55);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 4);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(600, 51);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = resources.GetString("ewlabel1.Text");
            this.ewlabel1.UseMnemonic = false;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewGridColumns);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 81);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel2.Size = new System.Drawing.Size(617, 270);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewGridColumns
            // 
            this.ewGridColumns._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridColumns._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridColumns._DescripcionOpcional = null;
            this.ewGridColumns._EditMode = false;
            this.ewGridColumns._EsOpcionalConfigUser = false;
            this.ewGridColumns._PermitirConfigUser = false;
            this.ewGridColumns._UsuarioPermiteConfigUser = false;
            this.ewGridColumns.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridColumns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridColumns.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridColumns.EnableHeadersVisualStyles = false;
            this.ewGridColumns.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridColumns.Location = new System.Drawing.Point(10, 10);
            this.ewGridColumns.Margin = new System.Windows.Forms.Padding(0);
            this.ewGridColumns.Name = "ewGridColumns";
            this.ewGridColumns.RowHeadersVisible = false;
            this.ewGridColumns.Size = new System.Drawing.Size(597, 250);
            this.ewGridColumns.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(617, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Selección de las columnas del listado";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(617, 26);
            this.ewPanelTitulo1.TabIndex = 2;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(617, 351);
            this.ewpanel3.TabIndex = 1;
            // 
            // ComunicadoAsistenteConfiguracionCampos
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewpanel3);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "ComunicadoAsistenteConfiguracionCampos";
            this.Size = new System.Drawing.Size(617, 351);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridColumns)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewgrid ewGridColumns;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpanel ewpanel3;
    }
}
