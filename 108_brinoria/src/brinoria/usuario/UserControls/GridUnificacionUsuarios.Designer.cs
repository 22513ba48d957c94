namespace brinoria.usuario.UserControls
{
    partial class GridUnificacionUsuarios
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
            this.ewgrid = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgrid
            // 
            this.ewgrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgrid._DescripcionOpcional = null;
            this.ewgrid._EditMode = false;
            this.ewgrid._EsOpcionalConfigUser = false;
            this.ewgrid._PermitirConfigUser = true;
            this.ewgrid._UsuarioPermiteConfigUser = false;
            this.ewgrid.AllowUserToAddRows = false;
            this.ewgrid.AllowUserToDeleteRows = false;
            this.ewgrid.AllowUserToResizeColumns = false;
            this.ewgrid.AllowUserToResizeRows = false;
            this.ewgrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgrid.EnableHeadersVisualStyles = false;
            this.ewgrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid.Location = new System.Drawing.Point(0, 0);
            this.ewgrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ewgrid.Name = "ewgrid";
            this.ewgrid.RowHeadersVisible = false;
            this.ewgrid.Size = new System.Drawing.Size(663, 248);
            this.ewgrid.TabIndex = 2;
            // 
            // GridUnificacionUsuarios
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewgrid);
            this.Name = "GridUnificacionUsuarios";
            this.Size = new System.Drawing.Size(663, 248);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewgrid ewgrid;
    }
}
