namespace brinoria.formul.Forms
{
    partial class frmSeleccionarDocumentosPorReferencia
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
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.AutoSize = true;
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(573, 349);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(668, 205);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.AutoSize = true;
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(449, 349);
            // 
            // frmSeleccionarDocumentosPorReferencia
            // 
            this.ClientSize = new System.Drawing.Size(699, 400);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSeleccionarDocumentosPorReferencia";
            this.Text = "";
            this._GridCellDobleClickEvent += new Seleccionar._GridCellDobleClick(this.frmSeleccionarDocumentosPorReferencia__GridCellDobleClickEvent);
            this.Load += new System.EventHandler(this.frmSeleccionarDocumentosPorReferencia_Load);
            this.Shown += new System.EventHandler(this.frmSeleccionarDocumentosPorReferencia_Shown);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
