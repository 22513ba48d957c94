namespace brinoria.articulo.Forms
{
    partial class frmTallas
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabelCliente = new brinoria.objetos.ewlabel();
            this.txtOrden = new brinoria.objetos.ewnumericupdown();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrden)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo.Leave += new System.EventHandler(this.ewtextboxCodigo_Leave);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(563, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(555, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Size = new System.Drawing.Size(563, 207);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtOrden);
            this.tpGeneral.Controls.Add(this.ewlabelCliente);
            this.tpGeneral.Size = new System.Drawing.Size(555, 178);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(563, 235);
            this._oToolStripContainer.Size = new System.Drawing.Size(563, 282);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(549, 22);
            this.ewPanelTituloLineaDetalles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(549, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(563, 1);
            // 
            // ewlabelCliente
            // 
            this.ewlabelCliente.AutoSize = true;
            this.ewlabelCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelCliente.Location = new System.Drawing.Point(42, 13);
            this.ewlabelCliente.Name = "ewlabelCliente";
            this.ewlabelCliente.Size = new System.Drawing.Size(47, 16);
            this.ewlabelCliente.TabIndex = 3;
            this.ewlabelCliente.Text = "Orden:";
            this.ewlabelCliente.Click += new System.EventHandler(this.ewlabelCliente_Click);
            // 
            // txtOrden
            // 
            this.txtOrden._ReadOnly = false;
            this.txtOrden._SelectOnEntry = false;
            this.txtOrden.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtOrden.Location = new System.Drawing.Point(99, 10);
            this.txtOrden.Name = "txtOrden";
            this.txtOrden.Size = new System.Drawing.Size(64, 22);
            this.txtOrden.TabIndex = 4;
            this.txtOrden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOrden.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // _TituloCabecera
            // 
            this._TituloCabecera = "Tallas";
            // 
            // _TituloMenu
            // 
            this._TituloMenu = "Talla";
            // 
            // frmTallas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 315);
            this.Name = "frmTallas";
            this.Text = "Tallas";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrden)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewnumericupdown txtOrden;
        private brinoria.objetos.ewlabel ewlabelCliente;
    }
}
