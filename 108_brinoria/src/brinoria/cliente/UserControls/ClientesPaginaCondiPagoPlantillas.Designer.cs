namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaCondiPagoPlantillas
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

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle estiloDetalle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloPlantillas = new System.Windows.Forms.DataGridViewCellStyle();
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelArticulosConceptos = new brinoria.objetos.ewpanel();
            this.ewgridPlantillasDetalle = new brinoria.objetos.ewgrid();
            this.TituloArticulosConceptos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oPanelPlantillas = new brinoria.objetos.ewpanel();
            this.btVerPlantilla = new brinoria.objetos.ewbutton();
            this.ewgridPlantillas = new brinoria.objetos.ewgrid();
            this.TituloPlantillas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oTablePpal.SuspendLayout();
            this._oPanelArticulosConceptos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPlantillasDetalle)).BeginInit();
            this.TituloArticulosConceptos.SuspendLayout();
            this._oPanelPlantillas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPlantillas)).BeginInit();
            this.TituloPlantillas.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oTablePpal
            // 
            this._oTablePpal.AutoSize = true;
            this._oTablePpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._oPanelArticulosConceptos, 0, 2);
            this._oTablePpal.Controls.Add(this._oPanelPlantillas, 0, 1);
            this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(0, 0);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 3;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.Size = new System.Drawing.Size(895, 439);
            this._oTablePpal.TabIndex = 4;
            // 
            // _oPanelArticulosConceptos
            // 
            this._oPanelArticulosConceptos.AutoSize = true;
            this._oPanelArticulosConceptos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelArticulosConceptos.Controls.Add(this.ewgridPlantillasDetalle);
            this._oPanelArticulosConceptos.Controls.Add(this.TituloArticulosConceptos);
            this._oPanelArticulosConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelArticulosConceptos.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oPanelArticulosConceptos.Location = new System.Drawing.Point(3, 224);
            this._oPanelArticulosConceptos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelArticulosConceptos.Name = "_oPanelArticulosConceptos";
            this._oPanelArticulosConceptos.Size = new System.Drawing.Size(889, 211);
            this._oPanelArticulosConceptos.TabIndex = 2;
            // 
            // ewgridPlantillasDetalle
            // 
            this.ewgridPlantillasDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPlantillasDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridPlantillasDetalle._DescripcionOpcional = null;
            this.ewgridPlantillasDetalle._EditMode = false;
            this.ewgridPlantillasDetalle._EsOpcionalConfigUser = false;
            this.ewgridPlantillasDetalle._PermitirConfigUser = false;
            this.ewgridPlantillasDetalle._UsuarioPermiteConfigUser = false;
            this.ewgridPlantillasDetalle.AllowUserToAddRows = false;
            this.ewgridPlantillasDetalle.AllowUserToDeleteRows = false;
            this.ewgridPlantillasDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridPlantillasDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPlantillasDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloDetalle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloDetalle.BackColor = System.Drawing.SystemColors.Window;
            estiloDetalle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            estiloDetalle.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloDetalle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloDetalle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloDetalle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPlantillasDetalle.DefaultCellStyle = estiloDetalle;
            this.ewgridPlantillasDetalle.EnableHeadersVisualStyles = false;
            this.ewgridPlantillasDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPlantillasDetalle.Location = new System.Drawing.Point(0, 26);
            this.ewgridPlantillasDetalle.Name = "ewgridPlantillasDetalle";
            this.ewgridPlantillasDetalle.RowHeadersVisible = false;
            this.ewgridPlantillasDetalle.Size = new System.Drawing.Size(889, 182);
            this.ewgridPlantillasDetalle.TabIndex = 4;
            // 
            // TituloArticulosConceptos
            // 
            // 
            // TituloArticulosConceptos._Panel
            // 
            this.TituloArticulosConceptos._Panel.AllowDrop = true;
            this.TituloArticulosConceptos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloArticulosConceptos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TituloArticulosConceptos._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloArticulosConceptos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloArticulosConceptos._Panel.Name = "_Panel";
            this.TituloArticulosConceptos._Panel.Size = new System.Drawing.Size(889, 25);
            this.TituloArticulosConceptos._Panel.TabIndex = 1;
            this.TituloArticulosConceptos._Titulo = "Detalles artículos";
            this.TituloArticulosConceptos.AllowDrop = true;
            this.TituloArticulosConceptos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloArticulosConceptos.BackColor = System.Drawing.SystemColors.Control;
            this.TituloArticulosConceptos.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloArticulosConceptos.Location = new System.Drawing.Point(0, 0);
            this.TituloArticulosConceptos.Margin = new System.Windows.Forms.Padding(0);
            this.TituloArticulosConceptos.MaximumSize = new System.Drawing.Size(0, 25);
            this.TituloArticulosConceptos.MinimumSize = new System.Drawing.Size(784, 25);
            this.TituloArticulosConceptos.Name = "TituloArticulosConceptos";
            this.TituloArticulosConceptos.Size = new System.Drawing.Size(889, 25);
            this.TituloArticulosConceptos.TabIndex = 0;
            // 
            // _oPanelPlantillas
            // 
            this._oPanelPlantillas.AutoSize = true;
            this._oPanelPlantillas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelPlantillas.Controls.Add(this.btVerPlantilla);
            this._oPanelPlantillas.Controls.Add(this.ewgridPlantillas);
            this._oPanelPlantillas.Controls.Add(this.TituloPlantillas);
            this._oPanelPlantillas.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelPlantillas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelPlantillas.Location = new System.Drawing.Point(3, 4);
            this._oPanelPlantillas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelPlantillas.Name = "_oPanelPlantillas";
            this._oPanelPlantillas.Size = new System.Drawing.Size(889, 212);
            this._oPanelPlantillas.TabIndex = 1;
            // 
            // btVerPlantilla
            // 
            this.btVerPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerPlantilla._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPlantilla._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPlantilla._Tooltip = "";
            this.btVerPlantilla.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btVerPlantilla.Location = new System.Drawing.Point(0, 25);
            this.btVerPlantilla.Name = "btVerPlantilla";
            this.btVerPlantilla.Size = new System.Drawing.Size(156, 28);
            this.btVerPlantilla.TabIndex = 4;
            this.btVerPlantilla.Text = "Ver plantilla";
            this.btVerPlantilla.UseVisualStyleBackColor = true;
            this.btVerPlantilla.Click += new System.EventHandler(this.BtVerPlantilla_Click);
            // 
            // ewgridPlantillas
            // 
            this.ewgridPlantillas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPlantillas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridPlantillas._DescripcionOpcional = null;
            this.ewgridPlantillas._EditMode = false;
            this.ewgridPlantillas._EsOpcionalConfigUser = false;
            this.ewgridPlantillas._PermitirConfigUser = false;
            this.ewgridPlantillas._UsuarioPermiteConfigUser = false;
            this.ewgridPlantillas.AllowUserToAddRows = false;
            this.ewgridPlantillas.AllowUserToDeleteRows = false;
            this.ewgridPlantillas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridPlantillas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPlantillas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloPlantillas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloPlantillas.BackColor = System.Drawing.SystemColors.Window;
            estiloPlantillas.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            estiloPlantillas.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloPlantillas.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloPlantillas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloPlantillas.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPlantillas.DefaultCellStyle = estiloPlantillas;
            this.ewgridPlantillas.EnableHeadersVisualStyles = false;
            this.ewgridPlantillas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPlantillas.Location = new System.Drawing.Point(0, 53);
            this.ewgridPlantillas.Name = "ewgridPlantillas";
            this.ewgridPlantillas.RowHeadersVisible = false;
            this.ewgridPlantillas.Size = new System.Drawing.Size(889, 156);
            this.ewgridPlantillas.TabIndex = 3;
            // 
            // TituloPlantillas
            // 
            // 
            // TituloPlantillas._Panel
            // 
            this.TituloPlantillas._Panel.AllowDrop = true;
            this.TituloPlantillas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloPlantillas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TituloPlantillas._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloPlantillas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloPlantillas._Panel.Name = "_Panel";
            this.TituloPlantillas._Panel.Size = new System.Drawing.Size(889, 25);
            this.TituloPlantillas._Panel.TabIndex = 1;
            this.TituloPlantillas._Titulo = "Plantillas";
            this.TituloPlantillas.AllowDrop = true;
            this.TituloPlantillas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloPlantillas.BackColor = System.Drawing.SystemColors.Control;
            this.TituloPlantillas.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloPlantillas.Location = new System.Drawing.Point(0, 0);
            this.TituloPlantillas.Margin = new System.Windows.Forms.Padding(0);
            this.TituloPlantillas.MinimumSize = new System.Drawing.Size(784, 25);
            this.TituloPlantillas.Name = "TituloPlantillas";
            this.TituloPlantillas.Size = new System.Drawing.Size(889, 25);
            this.TituloPlantillas.TabIndex = 2;
            // 
            // ClientesPaginaCondiPagoPlantillas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._oTablePpal);
            this.Name = "ClientesPaginaCondiPagoPlantillas";
            this.Size = new System.Drawing.Size(895, 439);
            this._oTablePpal.ResumeLayout(false);
            this._oTablePpal.PerformLayout();
            this._oPanelArticulosConceptos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPlantillasDetalle)).EndInit();
            this.TituloArticulosConceptos.ResumeLayout(false);
            this._oPanelPlantillas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPlantillas)).EndInit();
            this.TituloPlantillas.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
        private brinoria.objetos.ewpanel _oPanelPlantillas;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloPlantillas;
        private brinoria.objetos.ewpanel _oPanelArticulosConceptos;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloArticulosConceptos;
        private brinoria.objetos.ewgrid ewgridPlantillas;
        private brinoria.objetos.ewgrid ewgridPlantillasDetalle;
        private brinoria.objetos.ewbutton btVerPlantilla;
    }
}
