namespace gardenix.imexasi.Visual.UserControls
{
    partial class AsistenteImportacionValidacionCuentas
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTitulo = new brinoria.objetos.ewpanel();
            this.ewPanelTituloIncidencias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtlpIncidencias = new brinoria.objetos.ewtablelayoutpanel();
            this.gridIncidencias = new brinoria.objetos.ewgrid();
            this.panelPie = new brinoria.objetos.ewpanel();
            this.lblRegistros = new brinoria.objetos.ewlabel();
            this.lblIncidencia = new brinoria.objetos.ewlabel();
            this.txtPie = new brinoria.objetos.ewtextbox();
            this.panelTitulo.SuspendLayout();
            this.ewPanelTituloIncidencias.SuspendLayout();
            this.ewtlpIncidencias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridIncidencias)).BeginInit();
            this.panelPie.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitulo
            // 
            this.panelTitulo.Controls.Add(this.ewPanelTituloIncidencias);
            this.panelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTitulo.Location = new System.Drawing.Point(3, 3);
            this.panelTitulo.Name = "panelTitulo";
            this.panelTitulo.Size = new System.Drawing.Size(439, 24);
            this.panelTitulo.TabIndex = 0;
            // 
            // ewPanelTituloIncidencias
            // 
            // 
            // ewPanelTituloIncidencias._Panel
            // 
            this.ewPanelTituloIncidencias._Panel.AllowDrop = true;
            this.ewPanelTituloIncidencias._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIncidencias._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIncidencias._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncidencias._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloIncidencias._Panel.Name = "_Panel";
            this.ewPanelTituloIncidencias._Panel.Size = new System.Drawing.Size(439, 24);
            this.ewPanelTituloIncidencias._Panel.TabIndex = 1;
            this.ewPanelTituloIncidencias._Titulo = "Incidencias o errores detectados ";
            this.ewPanelTituloIncidencias.AllowDrop = true;
            this.ewPanelTituloIncidencias.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIncidencias.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncidencias.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIncidencias.Name = "ewPanelTituloIncidencias";
            this.ewPanelTituloIncidencias.Size = new System.Drawing.Size(439, 24);
            this.ewPanelTituloIncidencias.TabIndex = 0;
            // 
            // ewtlpIncidencias
            // 
            this.ewtlpIncidencias.ColumnCount = 1;
            this.ewtlpIncidencias.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpIncidencias.Controls.Add(this.panelTitulo, 0, 0);
            this.ewtlpIncidencias.Controls.Add(this.gridIncidencias, 0, 1);
            this.ewtlpIncidencias.Controls.Add(this.panelPie, 0, 2);
            this.ewtlpIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtlpIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtlpIncidencias.Location = new System.Drawing.Point(0, 0);
            this.ewtlpIncidencias.Name = "ewtlpIncidencias";
            this.ewtlpIncidencias.RowCount = 3;
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtlpIncidencias.Size = new System.Drawing.Size(445, 360);
            this.ewtlpIncidencias.TabIndex = 1;
            // 
            // gridIncidencias
            // 
            this.gridIncidencias._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridIncidencias._FiltrarPorColumna = false;
            this.gridIncidencias.AllowUserToAddRows = false;
            this.gridIncidencias.AllowUserToDeleteRows = false;
            this.gridIncidencias.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridIncidencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridIncidencias.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridIncidencias.EnableHeadersVisualStyles = false;
            this.gridIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridIncidencias.Location = new System.Drawing.Point(6, 30);
            this.gridIncidencias.Margin = new System.Windows.Forms.Padding(6, 0, 6, 3);
            this.gridIncidencias.Name = "gridIncidencias";
            this.gridIncidencias.ReadOnly = true;
            this.gridIncidencias.RowHeadersVisible = false;
            this.gridIncidencias.Size = new System.Drawing.Size(433, 227);
            this.gridIncidencias.TabIndex = 1;
            // 
            // panelPie
            // 
            this.panelPie.Controls.Add(this.lblRegistros);
            this.panelPie.Controls.Add(this.lblIncidencia);
            this.panelPie.Controls.Add(this.txtPie);
            this.panelPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPie.Location = new System.Drawing.Point(3, 260);
            this.panelPie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelPie.Name = "panelPie";
            this.panelPie.Size = new System.Drawing.Size(439, 97);
            this.panelPie.TabIndex = 2;
            // 
            // lblRegistros
            // 
            this.lblRegistros.AutoSize = true;
            this.lblRegistros.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblRegistros.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegistros.Location = new System.Drawing.Point(384, 0);
            this.lblRegistros.Name = "lblRegistros";
            this.lblRegistros.Size = new System.Drawing.Size(55, 15);
            this.lblRegistros.TabIndex = 2;
            this.lblRegistros.Text = "Registros";
            // 
            // lblIncidencia
            // 
            this.lblIncidencia.AutoSize = true;
            this.lblIncidencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblIncidencia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidencia.Location = new System.Drawing.Point(0, 0);
            this.lblIncidencia.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblIncidencia.Name = "lblIncidencia";
            this.lblIncidencia.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblIncidencia.Size = new System.Drawing.Size(61, 21);
            this.lblIncidencia.TabIndex = 1;
            this.lblIncidencia.Text = "Incidencia";
            // 
            // txtPie
            // 
            this.txtPie._CanChangeStyle = false;
            this.txtPie._ErrorValidation = false;
            this.txtPie._NoMostrarTecladoTactil = false;
            this.txtPie._PasswordChar = '\0';
            this.txtPie._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPie._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPie._SoloNumeros = false;
            this.txtPie._Tactil_Teclat_Numeric = false;
            this.txtPie._Tooltip = "";
            this.txtPie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPie.BackColor = System.Drawing.Color.White;
            this.txtPie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPie.Location = new System.Drawing.Point(3, 22);
            this.txtPie.Margin = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.txtPie.Multiline = true;
            this.txtPie.Name = "txtPie";
            this.txtPie.ReadOnly = true;
            this.txtPie.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPie.Size = new System.Drawing.Size(433, 72);
            this.txtPie.TabIndex = 0;
            // 
            // AsistenteImportacionValidacionCuentas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtlpIncidencias);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AsistenteImportacionValidacionCuentas";
            this.Size = new System.Drawing.Size(445, 360);
            this.panelTitulo.ResumeLayout(false);
            this.ewPanelTituloIncidencias.ResumeLayout(false);
            this.ewtlpIncidencias.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridIncidencias)).EndInit();
            this.panelPie.ResumeLayout(false);
            this.panelPie.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel panelTitulo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIncidencias;
        private brinoria.objetos.ewtablelayoutpanel ewtlpIncidencias;
        private brinoria.objetos.ewgrid gridIncidencias;
        private brinoria.objetos.ewpanel panelPie;
        private brinoria.objetos.ewtextbox txtPie;
        private brinoria.objetos.ewlabel lblRegistros;
        private brinoria.objetos.ewlabel lblIncidencia;
    }
}
