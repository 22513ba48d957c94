namespace brinoria.contabilidad.UserControls
{
    partial class AgrupacionPrevisionesPagoBrowserExtension {
   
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabelPrevision = new brinoria.objetos.ewlabel();
            this.ewgridPrevisionesPago = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrevisionesPago)).BeginInit();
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
            this.ewlabelPrevision.Text = "Previsiones de pago de la agrupación:";
            // 
            // ewgridPrevisionesPago
            // 
            this.ewgridPrevisionesPago._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrevisionesPago._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridPrevisionesPago._DescripcionOpcional = null;
            this.ewgridPrevisionesPago._EditMode = false;
            this.ewgridPrevisionesPago._EsOpcionalConfigUser = false;
            this.ewgridPrevisionesPago._PermitirConfigUser = false;
            this.ewgridPrevisionesPago._UsuarioPermiteConfigUser = false;
            this.ewgridPrevisionesPago.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridPrevisionesPago.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrevisionesPago.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPrevisionesPago.DefaultCellStyle = dataGridViewCellStyle14;
            this.ewgridPrevisionesPago.EnableHeadersVisualStyles = false;
            this.ewgridPrevisionesPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPrevisionesPago.Location = new System.Drawing.Point(240, 12);
            this.ewgridPrevisionesPago.Name = "ewgridEmpresas";
            this.ewgridPrevisionesPago.RowHeadersVisible = false;
            this.ewgridPrevisionesPago.Size = new System.Drawing.Size(373, 124);
            this.ewgridPrevisionesPago.TabIndex = 7;
            // 
            // AgrupacionPrevisionesPago
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewgridPrevisionesPago);
            this.Controls.Add(this.ewlabelPrevision);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "AgrupacionPrevisionesPago";
            this.Size = new System.Drawing.Size(754, 148);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrevisionesPago)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private objetos.ewlabel ewlabelPrevision;
        private objetos.ewgrid ewgridPrevisionesPago;
    }
}
