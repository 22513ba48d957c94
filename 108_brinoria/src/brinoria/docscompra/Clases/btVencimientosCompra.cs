/*
 * Handles a toolbar button that shows the payment due dates of a purchase document. The button
 * works on whatever document is assigned through _Documento, so that must be set before it is
 * clicked. On click it stops if the document is empty or if the pending-accounting check returns
 * true. Otherwise it copies the invoice number, supplier, currency and issue date into a
 * PrevisionPago and hands that to the document to display.
 */
namespace brinoria.docscompra.Clases {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.functions;
    using brinoria.images.Properties;
    using brinoria.interficies;
    using brinoria.objetos;

    public class btVencimientosCompra : ewbutton, IObjetoDocumento {
        /// <summary>
        /// Typed dynamic, so every member used on it is resolved at run time, and a missing member
        /// only fails when the button is clicked.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento {
            get {
                return this._oDocumento;
            }
            set {
                this._oDocumento = value;
            }
        }

        public btVencimientosCompra() {
            this.Click += new EventHandler(this.btVencimientosCompra_Click);
            this.Text = "Giros";
            this.Image = Resources.Giros2_32x32;
            this.ImageAlign = ContentAlignment.TopCenter;
            this.TextAlign = ContentAlignment.BottomCenter;
        }

        private void btVencimientosCompra_Click(object sender, EventArgs e) {
            // An empty document gets a message and nothing else happens.
            if (this._Documento._Documento_Vacio()) {
                FUNCTIONS._MessageBox(
                    "El documento está vacío." + Environment.NewLine + "No se puede contabilizar este documento.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true,
                    ""
                );
                return;
            }

            // A true result ends the click without building any forecast.
            if (this._oDocumento._DocumentoPendienteContabilizar()) {
                return;
            }

            PrevisionPago pago = new PrevisionPago();
            // These casts on dynamic values throw at run time if the value cannot convert; the
            // issue date may be null because it is cast to DateTime?.
            pago._Factura       = (string)this._oDocumento._Numero;
            pago._Proveedor     = (string)this._oDocumento._Cabecera._Proveedor;
            pago._Divisa        = (string)this._oDocumento._Cabecera._Divisa;
            pago._Fecha_Emision = (DateTime?)this._oDocumento._Cabecera._FechaFac;
            // The document is passed both as the target of the call and as an argument.
            this._oDocumento._Show_Vencimientos(pago, this._oDocumento);
        }
    }
}
