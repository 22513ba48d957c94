namespace brinoria.objetos.UserControls
{
    partial class ImpresionEtiquetas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpresionEtiquetas));
            this.ewtablelayoutpanelEtiquetas = new ewtablelayoutpanel();
            this.ewpanelTituloFormato = new ewpanel();
            this.ewPanelFormatos = new ewPanelTitulo();
            this.ewpanelTituloTarifa = new ewpanel();
            this.ewPanelTarifa = new ewPanelTitulo();
            this.ewpanelGrid = new ewpanel();
            this.ewgridFormatos = new ewgrid();
            this.ewpanelTarifas = new ewpanel();
            this.ewpanelEtiquetasOpciones = new ewpanel();
            this.useretiquetasOpciones = new brinoria.articulo.UserControls.EtiquetasOpciones();
            this.ewPanelOpciones = new ewPanelTitulo();
            this.ewpanelAsignarEtiquetas = new ewpanel();
            this.ewcmdAsignar = new ewbutton();
            this.txtTarifa = new brinoria.txtbox.UserControls.txtTarifaComboCodigoNombre();
            this.ewtablelayoutpanelEtiquetas.SuspendLayout();
            this.ewpanelTituloFormato.SuspendLayout();
            this.ewPanelFormatos.SuspendLayout();
            this.ewpanelTituloTarifa.SuspendLayout();
            this.ewPanelTarifa.SuspendLayout();
            this.ewpanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridFormatos)).BeginInit();
            this.ewpanelTarifas.SuspendLayout();
            this.ewpanelEtiquetasOpciones.SuspendLayout();
            this.ewPanelOpciones.SuspendLayout();
            this.ewpanelAsignarEtiquetas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelEtiquetas
            // 
            this.ewtablelayoutpanelEtiquetas.ColumnCount = 1;
            this.ewtablelayoutpanelEtiquetas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelEtiquetas.Controls.Add(this.ewpanelTituloFormato, 0, 2);
            this.ewtablelayoutpanelEtiquetas.Controls.Add(this.ewpanelTituloTarifa, 0, 0);
            this.ewtablelayoutpanelEtiquetas.Controls.Add(this.ewpanelGrid, 0, 3);
            this.ewtablelayoutpanelEtiquetas.Controls.Add(this.ewpanelTarifas, 0, 1);
            this.ewtablelayoutpanelEtiquetas.Controls.Add(this.ewpanelEtiquetasOpciones, 0, 6);
            this.ewtablelayoutpanelEtiquetas.Controls.Add(this.ewPanelOpciones, 0, 5);
            this.ewtablelayoutpanelEtiquetas.Controls.Add(this.ewpanelAsignarEtiquetas, 0, 4);
            this.ewtablelayoutpanelEtiquetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelEtiquetas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelEtiquetas.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelEtiquetas.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelEtiquetas.Name = "ewtablelayoutpanelEtiquetas";
            this.ewtablelayoutpanelEtiquetas.RowCount = 7;
            this.ewtablelayoutpanelEtiquetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewtablelayoutpanelEtiquetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.ewtablelayoutpanelEtiquetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewtablelayoutpanelEtiquetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelEtiquetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanelEtiquetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewtablelayoutpanelEtiquetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.ewtablelayoutpanelEtiquetas.Size = new System.Drawing.Size(467, 427);
            this.ewtablelayoutpanelEtiquetas.TabIndex = 8;
            // 
            // ewpanelTituloFormato
            // 
            this.ewpanelTituloFormato.Controls.Add(this.ewPanelFormatos);
            this.ewpanelTituloFormato.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloFormato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTituloFormato.Location = new System.Drawing.Point(0, 70);
            this.ewpanelTituloFormato.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTituloFormato.Name = "ewpanelTituloFormato";
            this.ewpanelTituloFormato.Size = new System.Drawing.Size(467, 25);
            this.ewpanelTituloFormato.TabIndex = 0;
            // 
            // ewPanelFormatos
            // 
            this.ewPanelFormatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFormatos._Panel.Name = "_Panel";
            this.ewPanelFormatos._Panel.Size = new System.Drawing.Size(459, 50);
            this.ewPanelFormatos._Panel.TabIndex = 1;
            this.ewPanelFormatos._Titulo = "Formato de etiquetas";
            this.ewPanelFormatos.AllowDrop = true;
            this.ewPanelFormatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelFormatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelFormatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelFormatos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFormatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFormatos.Name = "ewPanelFormatos";
            this.ewPanelFormatos.Size = new System.Drawing.Size(467, 25);
            this.ewPanelFormatos.TabIndex = 11;
            this.ewPanelFormatos.TabStop = false;
            // 
            // ewpanelTituloTarifa
            // 
            this.ewpanelTituloTarifa.Controls.Add(this.ewPanelTarifa);
            this.ewpanelTituloTarifa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTituloTarifa.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloTarifa.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTituloTarifa.Name = "ewpanelTituloTarifa";
            this.ewpanelTituloTarifa.Size = new System.Drawing.Size(467, 25);
            this.ewpanelTituloTarifa.TabIndex = 9;
            // 
            // ewPanelTarifa
            // 
            this.ewPanelTarifa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTarifa._Panel.Name = "_Panel";
            this.ewPanelTarifa._Panel.Size = new System.Drawing.Size(459, 47);
            this.ewPanelTarifa._Panel.TabIndex = 1;
            this.ewPanelTarifa._Titulo = "Tarifa";
            this.ewPanelTarifa.AllowDrop = true;
            this.ewPanelTarifa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTarifa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTarifa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTarifa.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTarifa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTarifa.Name = "ewPanelTarifa";
            this.ewPanelTarifa.Size = new System.Drawing.Size(467, 25);
            this.ewPanelTarifa.TabIndex = 11;
            this.ewPanelTarifa.TabStop = false;
            // 
            // ewpanelGrid
            // 
            this.ewpanelGrid.Controls.Add(this.ewgridFormatos);
            this.ewpanelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGrid.Location = new System.Drawing.Point(0, 95);
            this.ewpanelGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelGrid.Name = "ewpanelGrid";
            this.ewpanelGrid.Size = new System.Drawing.Size(467, 152);
            this.ewpanelGrid.TabIndex = 5;
            // 
            // ewgridFormatos
            // 
            this.ewgridFormatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridFormatos.AllowUserToAddRows = false;
            this.ewgridFormatos.AllowUserToDeleteRows = false;
            this.ewgridFormatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridFormatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridFormatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridFormatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridFormatos.EnableHeadersVisualStyles = false;
            this.ewgridFormatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridFormatos.Location = new System.Drawing.Point(14, 9);
            this.ewgridFormatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridFormatos.Name = "ewgridFormatos";
            this.ewgridFormatos.RowHeadersVisible = false;
            this.ewgridFormatos.Size = new System.Drawing.Size(439, 138);
            this.ewgridFormatos.TabIndex = 0;
            // 
            // ewpanelTarifas
            // 
            this.ewpanelTarifas.Controls.Add(this.txtTarifa);
            this.ewpanelTarifas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTarifas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTarifas.Location = new System.Drawing.Point(0, 25);
            this.ewpanelTarifas.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTarifas.Name = "ewpanelTarifas";
            this.ewpanelTarifas.Size = new System.Drawing.Size(467, 45);
            this.ewpanelTarifas.TabIndex = 10;
            // 
            // ewpanelEtiquetasOpciones
            // 
            this.ewpanelEtiquetasOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelEtiquetasOpciones.Controls.Add(this.useretiquetasOpciones);
            this.ewpanelEtiquetasOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEtiquetasOpciones.Location = new System.Drawing.Point(3, 310);
            this.ewpanelEtiquetasOpciones.Name = "ewpanelEtiquetasOpciones";
            this.ewpanelEtiquetasOpciones.Size = new System.Drawing.Size(461, 114);
            this.ewpanelEtiquetasOpciones.TabIndex = 7;
            // 
            // useretiquetasOpciones
            // 
            this.useretiquetasOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.useretiquetasOpciones.ImprimirBarras = false;
            this.useretiquetasOpciones.ImprimirImportes = false;
            this.useretiquetasOpciones.ImprimirIVAIncluido = false;
            this.useretiquetasOpciones.ImprimirStock = false;
            this.useretiquetasOpciones.Location = new System.Drawing.Point(0, 0);
            this.useretiquetasOpciones.MostrarImprimirBarras = true;
            this.useretiquetasOpciones.MostrarImprimirImportes = true;
            this.useretiquetasOpciones.MostrarImprimirIVAIncluido = true;
            this.useretiquetasOpciones.MostrarImprimirStock = true;
            this.useretiquetasOpciones.Name = "useretiquetasOpciones";
            this.useretiquetasOpciones.Size = new System.Drawing.Size(461, 114);
            this.useretiquetasOpciones.TabIndex = 0;
            // 
            // ewPanelOpciones
            // 
            this.ewPanelOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOpciones._Panel.Name = "_Panel";
            this.ewPanelOpciones._Panel.Size = new System.Drawing.Size(200, 196);
            this.ewPanelOpciones._Panel.TabIndex = 1;
            this.ewPanelOpciones._Titulo = "Opciones de impresión";
            this.ewPanelOpciones.AllowDrop = true;
            this.ewPanelOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelOpciones.Location = new System.Drawing.Point(0, 282);
            this.ewPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOpciones.Name = "ewPanelOpciones";
            this.ewPanelOpciones.Size = new System.Drawing.Size(467, 25);
            this.ewPanelOpciones.TabIndex = 6;
            this.ewPanelOpciones.TabStop = false;
            // 
            // ewpanelAsignarEtiquetas
            // 
            this.ewpanelAsignarEtiquetas.Controls.Add(this.ewcmdAsignar);
            this.ewpanelAsignarEtiquetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelAsignarEtiquetas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAsignarEtiquetas.Location = new System.Drawing.Point(0, 247);
            this.ewpanelAsignarEtiquetas.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAsignarEtiquetas.Name = "ewpanelAsignarEtiquetas";
            this.ewpanelAsignarEtiquetas.Size = new System.Drawing.Size(467, 35);
            this.ewpanelAsignarEtiquetas.TabIndex = 11;
            // 
            // ewcmdAsignar
            // 
            this.ewcmdAsignar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcmdAsignar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcmdAsignar._Tooltip = "";
            this.ewcmdAsignar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcmdAsignar.AutoSize = true;
            this.ewcmdAsignar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmdAsignar.Location = new System.Drawing.Point(334, 0);
            this.ewcmdAsignar.Margin = new System.Windows.Forms.Padding(0);
            this.ewcmdAsignar.Name = "ewcmdAsignar";
            this.ewcmdAsignar.Size = new System.Drawing.Size(119, 31);
            this.ewcmdAsignar.TabIndex = 1;
            this.ewcmdAsignar.Text = "A&signar etiquetas";
            this.ewcmdAsignar.UseVisualStyleBackColor = true;
            // 
            // txtTarifa
            // 
            this.txtTarifa._Alto_Despleg_Combo = 106;
            this.txtTarifa._Ancho_Despleg_Combo = 409;
            this.txtTarifa._AnchoCombo = 0;
            this.txtTarifa._Autoload_Mante_FirstValue = false;
            this.txtTarifa._CaracterAncho = ' ';
            this.txtTarifa._Clave = "codigo";
            this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa._ListaTodosCodigos")));
            this.txtTarifa._Mostrar_Mante = false;
            this.txtTarifa._Mostrar_Mensaje = true;
            this.txtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa.Location = new System.Drawing.Point(15, 11);
            this.txtTarifa.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(436, 25);
            this.txtTarifa.TabIndex = 0;
            // 
            // ImpresionEtiquetas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelEtiquetas);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ImpresionEtiquetas";
            this.Size = new System.Drawing.Size(467, 427);
            this.ewtablelayoutpanelEtiquetas.ResumeLayout(false);
            this.ewpanelTituloFormato.ResumeLayout(false);
            this.ewPanelFormatos.ResumeLayout(false);
            this.ewpanelTituloTarifa.ResumeLayout(false);
            this.ewPanelTarifa.ResumeLayout(false);
            this.ewpanelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridFormatos)).EndInit();
            this.ewpanelTarifas.ResumeLayout(false);
            this.ewpanelEtiquetasOpciones.ResumeLayout(false);
            this.ewPanelOpciones.ResumeLayout(false);
            this.ewpanelAsignarEtiquetas.ResumeLayout(false);
            this.ewpanelAsignarEtiquetas.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewpanel ewpanelGrid;
        private ewgrid ewgridFormatos;
        private ewbutton ewcmdAsignar;
        private ewPanelTitulo ewPanelOpciones;
        private ewpanel ewpanelEtiquetasOpciones;
        private brinoria.articulo.UserControls.EtiquetasOpciones useretiquetasOpciones;
        private ewtablelayoutpanel ewtablelayoutpanelEtiquetas;
        private ewpanel ewpanelTituloFormato;
        private ewpanel ewpanelTituloTarifa;
        private ewPanelTitulo ewPanelTarifa;
        private ewPanelTitulo ewPanelFormatos;
        private ewpanel ewpanelTarifas;
        private brinoria.txtbox.UserControls.txtTarifaComboCodigoNombre txtTarifa;
        private ewpanel ewpanelAsignarEtiquetas;
    }
}
