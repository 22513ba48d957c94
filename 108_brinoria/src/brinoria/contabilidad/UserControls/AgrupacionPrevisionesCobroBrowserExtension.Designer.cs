namespace brinoria.contabilidad.UserControls
{
    partial class AgrupacionPrevisionesCobroBrowserExtension {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabelPrevision = new brinoria.objetos.ewlabel();
            this.ewgridPrevisionesCobro = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrevisionesCobro)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlabelPrevision
            // 
            this.ewlabelPrevision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPrevision.AutoSize = true;
            this.ewlabelPrevision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPrevision.Location = new System.Drawing.Point(0, 12);
            this.ewlabelPrevision.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelPrevision.Name = "ewlabelPrevision";
            this.ewlabelPrevision.Size = new System.Drawing.Size(237, 17);
            this.ewlabelPrevision.TabIndex = 6;
            this.ewlabelPrevision.Text = "Previsiones de cobro de la agrupación:";
            // 
            // ewgridPrevisionesCobro
            // 
            this.ewgridPrevisionesCobro._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrevisionesCobro._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridPrevisionesCobro._DescripcionOpcional = null;
            this.ewgridPrevisionesCobro._EditMode = false;
            this.ewgridPrevisionesCobro._EsOpcionalConfigUser = false;
            this.ewgridPrevisionesCobro._PermitirConfigUser = false;
            this.ewgridPrevisionesCobro._UsuarioPermiteConfigUser = false;
            this.ewgridPrevisionesCobro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridPrevisionesCobro.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrevisionesCobro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPrevisionesCobro.DefaultCellStyle = dataGridViewCellStyle13;
            this.ewgridPrevisionesCobro.EnableHeadersVisualStyles = false;
            this.ewgridPrevisionesCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPrevisionesCobro.Location = new System.Drawing.Point(240, 12);
            this.ewgridPrevisionesCobro.Name = "ewgridEmpresas";
            this.ewgridPrevisionesCobro.RowHeadersVisible = false;
            this.ewgridPrevisionesCobro.Size = new System.Drawing.Size(373, 124    );
            this.ewgridPrevisionesCobro.TabIndex = 7;
            // 
            // AgrupacionPrevisionesCobro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewgridPrevisionesCobro);
            this.Controls.Add(this.ewlabelPrevision);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "AgrupacionPrevisionesCobro";
            this.Size = new System.Drawing.Size(754, 148);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrevisionesCobro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private objetos.ewlabel ewlabelPrevision;
        private objetos.ewgrid ewgridPrevisionesCobro;
    }
}
