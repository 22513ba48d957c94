namespace brinoria.contabilidad.Form
{
    partial class frmConatadoresOrden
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
            this._oGridTiposIva = new brinoria.objetos.UserControls.Mantegrid();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Size = new System.Drawing.Size(637, 258);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this._oGridTiposIva);
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.tpGeneral.Size = new System.Drawing.Size(629, 229);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 430);
            this._oToolStripContainer.Size = new System.Drawing.Size(637, 430);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLineaDetalles._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLineaDetalles._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloLineaDetalles._Panel.Name = "_Panel";
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 21);
            this.ewPanelTituloLineaDetalles._Panel.TabIndex = 1;
            this.ewPanelTituloLineaDetalles._Panel.AllowDrop = true;
            this.ewPanelTituloLineaDetalles._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(623, 21);
            // 
            // _oGridTiposIva
            // 
            this._oGridTiposIva._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oGridTiposIva._Anadir_Text = "&Añadir";
            this._oGridTiposIva._Anadir_Visible = true;
            this._oGridTiposIva._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oGridTiposIva._Borrar_Text = "&Borrar";
            this._oGridTiposIva._Borrar_Visible = true;
            this._oGridTiposIva._CurrentCel = null;
            this._oGridTiposIva._ManteTRel = null;
            this._oGridTiposIva._MostrarBrowMante = false;
            this._oGridTiposIva._ReadOnly = false;
            this._oGridTiposIva._RecuadroVisible = true;
            this._oGridTiposIva._Tactil = false;
            this._oGridTiposIva.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oGridTiposIva.Location = new System.Drawing.Point(3, 10);
            this._oGridTiposIva.Name = "_oGridTiposIva";
            this._oGridTiposIva.Size = new System.Drawing.Size(623, 216);
            this._oGridTiposIva.TabIndex = 0;            
            // 
            // frmConatadoresOrden
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 463);
            this.Name = "frmConatadoresOrden";
            this.Text = "frmConatadoresSoportado";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.UserControls.Mantegrid _oGridTiposIva;
    }
}
