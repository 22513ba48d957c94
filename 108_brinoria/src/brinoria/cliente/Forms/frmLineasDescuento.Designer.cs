namespace brinoria.cliente.Forms
{
    partial class frmLineasDescuento
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.mtgDescuentos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(918, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(910, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Size = new System.Drawing.Size(918, 359);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.mtgDescuentos);
            this.tpGeneral.Size = new System.Drawing.Size(910, 330);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(918, 531);
            this._oToolStripContainer.Size = new System.Drawing.Size(918, 556);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(904, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(904, 22);
            // 
            // mtgDescuentos
            // 
            this.mtgDescuentos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgDescuentos._Anadir_Text = "&Añadir";
            this.mtgDescuentos._Anadir_Visible = true;
            this.mtgDescuentos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDescuentos._Borrar_Text = "&Borrar";
            this.mtgDescuentos._Borrar_Visible = true;
            this.mtgDescuentos._CurrentCel = null;
            this.mtgDescuentos._ManteTRel = null;
            this.mtgDescuentos._MostrarBrowMante = false;
            this.mtgDescuentos._ReadOnly = false;
            this.mtgDescuentos._RecuadroVisible = false;
            this.mtgDescuentos._Tactil = false;
            this.mtgDescuentos._Texto_Borrar_Registro = "¿Seguro que desea borrar la línea seleccionada?";
            this.mtgDescuentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgDescuentos.Location = new System.Drawing.Point(3, 3);
            this.mtgDescuentos.Name = "mtgDescuentos";
            this.mtgDescuentos.Size = new System.Drawing.Size(904, 324);
            this.mtgDescuentos.TabIndex = 1;
            // 
            // frmLineasDescuento
            // 
            this._Pantalla = "LINEAS";
            this._TituloCabecera = "Lineas de descuento";
            this._TituloMenu = "Lineas de descuento";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 589);
            this.Name = "frmLineasDescuento";
            this.Text = " ";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.UserControls.Mantegrid mtgDescuentos;
    }
}
