// Written from its caller, btAsignarReferFra ("Asignar referencia"), which opens it with the sales
// or purchase invoice on screen (obveVanFRA or ewDocCompraFACTURA) once the invoice has a number,
// a customer or supplier and lines. The dialog shows the invoice reference (_Cabecera._Referencia,
// the REFERENCIA column that the invoice saves in c_factuven / c_factucom and hands to its entry
// generator) and on Aceptar assigns the text typed, 25 characters at most as in the reference box
// of frmAsientosFacturasGenerador.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.contabilidad.Form
{
    public class frmReferenciaFactura : FormDialog
    {
        private readonly dynamic _oDocumento;
        private ewlabel lblFactura;
        private ewlabel lblReferencia;
        private ewtextbox txtReferencia;

        public frmReferenciaFactura(dynamic toDocumento)
        {
            _oDocumento = toDocumento;
            InitializeComponent();
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;

            lblFactura.Text = "Factura: " + Convert.ToString(_oDocumento._Cabecera._Factura).Trim();
            txtReferencia.Text = Convert.ToString(_oDocumento._Cabecera._Referencia).TrimEnd();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _oDocumento._Cabecera._Referencia = txtReferencia.Text.TrimEnd();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblFactura = new ewlabel();
            this.lblReferencia = new ewlabel();
            this.txtReferencia = new ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(186, 100);
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(292, 100);
            // 
            // lblFactura
            // 
            this.lblFactura.AutoSize = true;
            this.lblFactura.Font = new Font("Segoe UI", 9.5F);
            this.lblFactura.Location = new Point(20, 20);
            this.lblFactura.Name = "lblFactura";
            this.lblFactura.TabIndex = 3;
            // 
            // lblReferencia
            // 
            this.lblReferencia.AutoSize = true;
            this.lblReferencia.Font = new Font("Segoe UI", 9.5F);
            this.lblReferencia.Location = new Point(20, 55);
            this.lblReferencia.Name = "lblReferencia";
            this.lblReferencia.TabIndex = 4;
            this.lblReferencia.Text = "Referencia:";
            // 
            // txtReferencia
            // 
            this.txtReferencia.Font = new Font("Segoe UI", 9.5F);
            this.txtReferencia.Location = new Point(110, 52);
            this.txtReferencia.MaxLength = 25;
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new Size(270, 25);
            this.txtReferencia.TabIndex = 1;
            // 
            // frmReferenciaFactura
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 156);
            this.Controls.Add(this.lblFactura);
            this.Controls.Add(this.lblReferencia);
            this.Controls.Add(this.txtReferencia);
            this.Name = "frmReferenciaFactura";
            this.Text = "Referencia de la factura";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
