namespace brinoria.articulo.Forms
{
    partial class frmConvertirIPSI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConvertirIPSI));
            System.Windows.Forms.DataGridViewCellStyle estiloCeldas = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTituloIPSI = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblDescripcion = new brinoria.objetos.ewlabel();
            this.gridDatos = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelTituloIPSI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(648, 382);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(523, 382);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // panelTituloIPSI
            // 
            this.panelTituloIPSI._Panel.AllowDrop = true;
            this.panelTituloIPSI._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloIPSI._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloIPSI._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTituloIPSI._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelTituloIPSI._Panel.Name = "_Panel";
            this.panelTituloIPSI._Panel.Size = new System.Drawing.Size(782, 30);
            this.panelTituloIPSI._Panel.TabIndex = 1;
            this.panelTituloIPSI._Titulo = "Convertir tipos de IVA e IGIG en IPSI";
            this.panelTituloIPSI.AllowDrop = true;
            this.panelTituloIPSI.BackColor = System.Drawing.SystemColors.Control;
            this.panelTituloIPSI.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloIPSI.Location = new System.Drawing.Point(9, 9);
            this.panelTituloIPSI.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloIPSI.Name = "panelTituloIPSI";
            this.panelTituloIPSI.Size = new System.Drawing.Size(782, 30);
            this.panelTituloIPSI.TabIndex = 4;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcion.Location = new System.Drawing.Point(12, 53);
            this.lblDescripcion.MaximumSize = new System.Drawing.Size(750, 0);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(75, 17);
            this.lblDescripcion.TabIndex = 5;
            this.lblDescripcion.Text = "descripcion";
            // 
            // gridDatos
            // 
            this.gridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridDatos._DescripcionOpcional = null;
            this.gridDatos._EditMode = false;
            this.gridDatos._EsOpcionalConfigUser = false;
            this.gridDatos._PermitirConfigUser = false;
            this.gridDatos._UsuarioPermiteConfigUser = false;
            this.gridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCeldas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCeldas.BackColor = System.Drawing.SystemColors.Window;
            estiloCeldas.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            estiloCeldas.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCeldas.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCeldas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCeldas.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.DefaultCellStyle = estiloCeldas;
            this.gridDatos.EnableHeadersVisualStyles = false;
            this.gridDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridDatos.Location = new System.Drawing.Point(15, 120);
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.RowHeadersVisible = false;
            this.gridDatos.Size = new System.Drawing.Size(773, 244);
            this.gridDatos.TabIndex = 6;
            // 
            // frmConvertirIPSI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.gridDatos);
            this.Controls.Add(this.lblDescripcion);
            this.Controls.Add(this.panelTituloIPSI);
            this.Name = "frmConvertirIPSI";
            this.Text = "Convertir tipos de IVA e IGIG en IPSI";
            this.Load += new System.EventHandler(this.frmConvertirIPSI_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.panelTituloIPSI, 0);
            this.Controls.SetChildIndex(this.lblDescripcion, 0);
            this.Controls.SetChildIndex(this.gridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelTituloIPSI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.UserControls.ewPanelTitulo panelTituloIPSI;
        private brinoria.objetos.ewlabel lblDescripcion;
        private brinoria.objetos.ewgrid gridDatos;
    }
}
