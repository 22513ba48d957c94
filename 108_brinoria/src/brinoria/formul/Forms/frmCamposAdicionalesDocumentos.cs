// Written from its caller btCamposAdicionales (new frmCamposAdicionalesDocumentos(_Documento)
// ._ShowDialog()): no file of the first commit held this form. It shows the document's additional
// fields in the ctCamposAdicionales control, which binds them to the document; cancelling puts
// back the fixed sales fields as they were on entry.
using System;
using System.ComponentModel;
using brinoria.formul.UserControls;

namespace brinoria.formul.Forms
{
    public class frmCamposAdicionalesDocumentos : FormDialog
    {
        private IContainer components = null;
        private ctCamposAdicionales ctCamposAdicionales1;

        public frmCamposAdicionalesDocumentos()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
        }

        public frmCamposAdicionalesDocumentos(object toDocumento)
            : this()
        {
            ctCamposAdicionales1._Documento = toDocumento;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (ctCamposAdicionales1._Documento != null)
                ctCamposAdicionales1._CargarValoresInicialesCamposVentas();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ctCamposAdicionales1 = new brinoria.formul.UserControls.ctCamposAdicionales();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(512, 660);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(387, 660);
            // 
            // ctCamposAdicionales1
            // 
            this.ctCamposAdicionales1.Location = new System.Drawing.Point(6, 6);
            this.ctCamposAdicionales1.Name = "ctCamposAdicionales1";
            this.ctCamposAdicionales1.Size = new System.Drawing.Size(618, 645);
            this.ctCamposAdicionales1.TabIndex = 0;
            // 
            // frmCamposAdicionalesDocumentos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 716);
            this.Controls.Add(this.ctCamposAdicionales1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCamposAdicionalesDocumentos";
            this.Text = "Campos adicionales";
            this.Controls.SetChildIndex(this.ctCamposAdicionales1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
