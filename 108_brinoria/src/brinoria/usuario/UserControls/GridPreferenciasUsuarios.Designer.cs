namespace brinoria.usuario.UserControls
{
    partial class GridPreferenciasUsuarios
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridPreferencias = new brinoria.objetos.ewgrid();
            this.ewPanelGridPreferencias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreferencias)).BeginInit();
            this.ewPanelGridPreferencias.SuspendLayout();
            this.SuspendLayout();

            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Controls.Add(this.gridPreferencias);
            this.pnlGrid.Location = new System.Drawing.Point(0, 30);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(5);
            this.pnlGrid.Size = new System.Drawing.Size(800, 423);
            this.pnlGrid.TabIndex = 0;
            
            // 
            // gridPreferencias
            // 
            this.gridPreferencias._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPreferencias._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridPreferencias._DescripcionOpcional = null;
            this.gridPreferencias._EditMode = false;
            this.gridPreferencias._EsOpcionalConfigUser = false;
            this.gridPreferencias._PermitirConfigUser = false;
            this.gridPreferencias._UsuarioPermiteConfigUser = false;
            this.gridPreferencias.AllowUserToAddRows = false;
            this.gridPreferencias.AllowUserToDeleteRows = false;
            this.gridPreferencias.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPreferencias.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPreferencias.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPreferencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPreferencias.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridPreferencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPreferencias.EnableHeadersVisualStyles = false;
            this.gridPreferencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridPreferencias.Location = new System.Drawing.Point(5, 5);
            this.gridPreferencias.Name = "gridPreferencias";
            this.gridPreferencias.RowHeadersVisible = false;
            this.gridPreferencias.RowHeadersWidth = 25;
            this.gridPreferencias.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPreferencias.Size = new System.Drawing.Size(790, 413);
            this.gridPreferencias.TabIndex = 0;
            
            // 
            // ewPanelGridPreferencias
            // 
            this.ewPanelGridPreferencias._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGridPreferencias._Panel.Name = "_Panel";
            this.ewPanelGridPreferencias._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelGridPreferencias._Panel.TabIndex = 1;
            this.ewPanelGridPreferencias._Titulo = "Preferencias de usuario";
            this.ewPanelGridPreferencias.AllowDrop = true;
            this.ewPanelGridPreferencias.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGridPreferencias.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGridPreferencias.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGridPreferencias.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGridPreferencias.Name = "ewPanelGridPreferencias";
            this.ewPanelGridPreferencias.Size = new System.Drawing.Size(800, 27);
            this.ewPanelGridPreferencias.TabIndex = 6;
            
            // 
            // GridPreferenciasUsuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelGridPreferencias);
            this.Controls.Add(this.pnlGrid);
            this.Name = "GridPreferenciasUsuarios";
            this.Size = new System.Drawing.Size(800, 450);
            this.Load += new System.EventHandler(this.GridPreferencias_Load);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPreferencias)).EndInit();
            this.ewPanelGridPreferencias.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlGrid;
        private brinoria.objetos.ewgrid gridPreferencias;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGridPreferencias;
    }
}
