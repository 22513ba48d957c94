using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using brinoria;
using brinoria.tools;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    partial class frmSIIRectificaciones
    {
        private System.ComponentModel.IContainer components;

        private UserControls.DatosFacturaRectificativa datosFacturaRectificativaFrm;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSIIRectificaciones));
            datosFacturaRectificativaFrm = new brinoria.contabilidad.UserControls.DatosFacturaRectificativa();
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).BeginInit();
            this.SuspendLayout();
            // 
            // btBorrar
            // 
            btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btBorrar.Location = new System.Drawing.Point(12, 534);
            btBorrar.TabIndex = 3;
            // 
            // btDocCancelar1
            // 
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            btDocCancelar1.Location = new System.Drawing.Point(397, 534);
            // 
            // btSalir1
            // 
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            btSalir1.Location = new System.Drawing.Point(427, 495);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            btDocAceptar1.Location = new System.Drawing.Point(272, 534);
            btDocAceptar1.TabIndex = 2;
            // 
            // datosFacturaRectificativaFrm
            // 
            datosFacturaRectificativaFrm._DatosRectificativa = null;
            datosFacturaRectificativaFrm._Documento = null;
            datosFacturaRectificativaFrm._ReadOnly = false;
            datosFacturaRectificativaFrm._TituloPagina = "";
            datosFacturaRectificativaFrm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            datosFacturaRectificativaFrm.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            datosFacturaRectificativaFrm.Location = new System.Drawing.Point(12, 12);
            datosFacturaRectificativaFrm.MinimumSize = new System.Drawing.Size(370, 485);
            datosFacturaRectificativaFrm.Name = "datosFacturaRectificativaFrm";
            datosFacturaRectificativaFrm.Size = new System.Drawing.Size(520, 512);
            datosFacturaRectificativaFrm.TabIndex = 0;
            // 
            // frmSIIRectificaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 589);
            this.Controls.Add(datosFacturaRectificativaFrm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSIIRectificaciones";
            this.Text = "Datos factura rectificativa";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btBorrar, 0);
            this.Controls.SetChildIndex(datosFacturaRectificativaFrm, 0);
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).EndInit();
            this.ResumeLayout(false);

        }
    }
}
