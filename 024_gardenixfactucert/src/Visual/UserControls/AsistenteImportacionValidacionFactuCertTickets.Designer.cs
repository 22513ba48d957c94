namespace gardenix.factucert.Visual.UserControls
{
    partial class AsistenteImportacionValidacionFactuCertTickets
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
            this.ewtlpIncidencias = new brinoria.objetos.ewtablelayoutpanel();
            this.panelTitulo = new brinoria.objetos.ewpanel();
            this.ewPanelTituloTickets = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.gridResultados = new brinoria.objetos.ewgrid();
            this.panelPie = new brinoria.objetos.ewpanel();
            this.imgError = new brinoria.objetos.ewImagen();
            this.lblIncidencia = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewComboMostrar = new brinoria.objetos.ewcombobox();
            this.ewtlpIncidencias.SuspendLayout();
            this.panelTitulo.SuspendLayout();
            this.ewPanelTituloTickets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResultados)).BeginInit();
            this.panelPie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgError)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtlpIncidencias
            // 
            this.ewtlpIncidencias.ColumnCount = 1;
            this.ewtlpIncidencias.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpIncidencias.Controls.Add(this.panelTitulo, 0, 0);
            this.ewtlpIncidencias.Controls.Add(this.gridResultados, 0, 3);
            this.ewtlpIncidencias.Controls.Add(this.panelPie, 0, 4);
            this.ewtlpIncidencias.Controls.Add(this.ewlabel1, 0, 1);
            this.ewtlpIncidencias.Controls.Add(this.ewpanel1, 0, 2);
            this.ewtlpIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtlpIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtlpIncidencias.Location = new System.Drawing.Point(0, 0);
            this.ewtlpIncidencias.Name = "ewtlpIncidencias";
            this.ewtlpIncidencias.RowCount = 5;
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.ewtlpIncidencias.Size = new System.Drawing.Size(607, 584);
            this.ewtlpIncidencias.TabIndex = 3;
            // 
            // panelTitulo
            // 
            this.panelTitulo.Controls.Add(this.ewPanelTituloTickets);
            this.panelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTitulo.Location = new System.Drawing.Point(3, 3);
            this.panelTitulo.Name = "panelTitulo";
            this.panelTitulo.Size = new System.Drawing.Size(601, 18);
            this.panelTitulo.TabIndex = 0;
            // 
            // ewPanelTituloTickets
            // 
            // 
            // ewPanelTituloTickets._Panel
            // 
            this.ewPanelTituloTickets._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTickets._Panel.Name = "_Panel";
            this.ewPanelTituloTickets._Panel.Size = new System.Drawing.Size(200, 113);
            this.ewPanelTituloTickets._Panel.TabIndex = 1;
            this.ewPanelTituloTickets._Titulo = "Lista de tickets certificados a importar";
            this.ewPanelTituloTickets.AllowDrop = true;
            this.ewPanelTituloTickets.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTickets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTickets.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTickets.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTickets.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTickets.Name = "ewPanelTituloTickets";
            this.ewPanelTituloTickets.Size = new System.Drawing.Size(601, 18);
            this.ewPanelTituloTickets.TabIndex = 0;
            // 
            // gridResultados
            // 
            ((brinoria.objetos.ewgridBase)this.gridResultados)._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridResultados._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridResultados._DescripcionOpcional = null;
            this.gridResultados._EditMode = false;
            this.gridResultados._EsOpcionalConfigUser = false;
            this.gridResultados._PermitirConfigUser = false;
            this.gridResultados._UsuarioPermiteConfigUser = false;
            this.gridResultados.AllowUserToAddRows = false;
            this.gridResultados.AllowUserToDeleteRows = false;
            this.gridResultados.AllowUserToResizeRows = false;
            this.gridResultados.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridResultados.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridResultados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResultados.EnableHeadersVisualStyles = false;
            this.gridResultados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridResultados.Location = new System.Drawing.Point(6, 82);
            this.gridResultados.Margin = new System.Windows.Forms.Padding(6, 0, 6, 3);
            this.gridResultados.Name = "gridResultados";
            this.gridResultados.ReadOnly = true;
            this.gridResultados.RowHeadersVisible = false;
            this.gridResultados.Size = new System.Drawing.Size(595, 467);
            this.gridResultados.TabIndex = 1;
            // 
            // panelPie
            // 
            this.panelPie.Controls.Add(this.imgError);
            this.panelPie.Controls.Add(this.lblIncidencia);
            this.panelPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPie.Location = new System.Drawing.Point(3, 552);
            this.panelPie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelPie.Name = "panelPie";
            this.panelPie.Size = new System.Drawing.Size(601, 29);
            this.panelPie.TabIndex = 2;
            // 
            // imgError
            // 
            this.imgError.Location = new System.Drawing.Point(5, 7);
            this.imgError.Name = "imgError";
            this.imgError.Size = new System.Drawing.Size(20, 17);
            this.imgError.TabIndex = 22;
            this.imgError.TabStop = false;
            // 
            // lblIncidencia
            // 
            this.lblIncidencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblIncidencia.AutoSize = true;
            this.lblIncidencia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidencia.Location = new System.Drawing.Point(24, 1);
            this.lblIncidencia.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblIncidencia.Name = "lblIncidencia";
            this.lblIncidencia.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblIncidencia.Size = new System.Drawing.Size(298, 21);
            this.lblIncidencia.TabIndex = 1;
            this.lblIncidencia.Text = "Los registros cuyo resultado sea Error no se importarán.";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(5, 24);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ewlabel1.Size = new System.Drawing.Size(472, 21);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Revise la lista de tickets certificados según ficheros XML encontrados en la ruta indicada.";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel3);
            this.ewpanel1.Controls.Add(this.ewComboMostrar);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 52);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(601, 27);
            this.ewpanel1.TabIndex = 4;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(3, 5);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(58, 17);
            this.ewlabel3.TabIndex = 7;
            this.ewlabel3.Text = "Mostrar:";
            // 
            // ewComboMostrar
            // 
            this.ewComboMostrar._DescripcionError = "";
            this.ewComboMostrar._DescripcionOpcional = null;
            this.ewComboMostrar._EditMode = false;
            this.ewComboMostrar._ErrorValidation = false;
            this.ewComboMostrar._EsOpcionalConfigUser = false;
            this.ewComboMostrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboMostrar._PermitirConfigUser = true;
            this.ewComboMostrar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboMostrar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboMostrar._UsuarioPermiteConfigUser = false;
            this.ewComboMostrar.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboMostrar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboMostrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboMostrar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboMostrar.FormattingEnabled = true;
            this.ewComboMostrar.Location = new System.Drawing.Point(63, 3);
            this.ewComboMostrar.Name = "ewComboMostrar";
            this.ewComboMostrar.Size = new System.Drawing.Size(167, 24);
            this.ewComboMostrar.TabIndex = 6;
            // 
            // AsistenteImportacionValidacionFactuCertTickets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtlpIncidencias);
            this.Name = "AsistenteImportacionValidacionFactuCertTickets";
            this.Size = new System.Drawing.Size(607, 584);
            this.ewtlpIncidencias.ResumeLayout(false);
            this.ewtlpIncidencias.PerformLayout();
            this.panelTitulo.ResumeLayout(false);
            this.ewPanelTituloTickets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResultados)).EndInit();
            this.panelPie.ResumeLayout(false);
            this.panelPie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgError)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewtablelayoutpanel ewtlpIncidencias;
        private brinoria.objetos.ewpanel panelTitulo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTickets;
        private brinoria.objetos.ewgrid gridResultados;
        private brinoria.objetos.ewpanel panelPie;
        private brinoria.objetos.ewImagen imgError;
        private brinoria.objetos.ewlabel lblIncidencia;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcombobox ewComboMostrar;
    }
}
