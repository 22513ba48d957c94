namespace gardenix.factucert.Visual.UserControls
{
    partial class GridRegistrosVeriFactu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            ( (System.ComponentModel.ISupportInitialize)( this.ewgridDatos ) ).BeginInit();
            this.SuspendLayout();
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = true;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;
            this.ewgridDatos.AllowUserToResizeColumns = false;
            this.ewgridDatos.AllowUserToResizeRows = false;
            this.ewgridDatos.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(0, 0);
            this.ewgridDatos.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.Size = new System.Drawing.Size(663, 248);
            this.ewgridDatos.TabIndex = 2;
            // 
            // GridRegistrosVeriFactu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewgridDatos);
            this.Name = "GridRegistrosVeriFactu";
            this.Size = new System.Drawing.Size(663, 248);
            ( (System.ComponentModel.ISupportInitialize)( this.ewgridDatos ) ).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewgrid ewgridDatos;
    }
}
