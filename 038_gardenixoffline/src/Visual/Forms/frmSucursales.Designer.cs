namespace gardenix.offline.Visual.Forms
{
    partial class frmSucursales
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
            this.tpSeries = new System.Windows.Forms.TabPage();
            this.tpAlmacenes = new System.Windows.Forms.TabPage();
            this.tpCajas = new System.Windows.Forms.TabPage();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.No;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxNombre.MaxLength = 50;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxCodigo.MaxLength = 4;
            this.ewtextboxCodigo.Size = new System.Drawing.Size(57, 24);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(865, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(857, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Controls.Add(this.tpSeries);
            this.ewtcPaginas.Controls.Add(this.tpAlmacenes);
            this.ewtcPaginas.Controls.Add(this.tpCajas);
            this.ewtcPaginas.Size = new System.Drawing.Size(865, 442);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCajas, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpAlmacenes, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSeries, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Size = new System.Drawing.Size(857, 410);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(865, 614);
            this._oToolStripContainer.Size = new System.Drawing.Size(865, 614);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(11499, 26);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(11499, 26);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(11513, 1);
            // 
            // tpSeries
            // 
            this.tpSeries.BackColor = System.Drawing.SystemColors.Control;
            this.tpSeries.Location = new System.Drawing.Point(4, 28);
            this.tpSeries.Name = "tpSeries";
            this.tpSeries.Size = new System.Drawing.Size(629, 197);
            this.tpSeries.TabIndex = 1;
            this.tpSeries.Text = "Series";
            // 
            // tpAlmacenes
            // 
            this.tpAlmacenes.BackColor = System.Drawing.SystemColors.Control;
            this.tpAlmacenes.Location = new System.Drawing.Point(4, 28);
            this.tpAlmacenes.Name = "tpAlmacenes";
            this.tpAlmacenes.Size = new System.Drawing.Size(629, 197);
            this.tpAlmacenes.TabIndex = 2;
            this.tpAlmacenes.Text = "Almacenes";
            // 
            // tpCajas
            // 
            this.tpCajas.BackColor = System.Drawing.SystemColors.Control;
            this.tpCajas.Location = new System.Drawing.Point(4, 28);
            this.tpCajas.Name = "tpCajas";
            this.tpCajas.Size = new System.Drawing.Size(629, 197);
            this.tpCajas.TabIndex = 3;
            this.tpCajas.Text = "Cajas";
            // 
            // frmSucursales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(865, 647);
            this.Name = "frmSucursales";
            this.Text = "Mantenimiento de sucursales";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage tpSeries;
        private System.Windows.Forms.TabPage tpAlmacenes;
        private System.Windows.Forms.TabPage tpCajas;
    }
}
