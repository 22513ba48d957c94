/*
 * Opens the payment-forecast dialog for invoices, prefilled from the document the button is
 * attached to, if any. On click, a sales document must first pass the independent-terminal check.
 * Subscribers to _Click_Before can then cancel by clearing the ref flag, and _Click_After is
 * raised once _ShowDialog returns. The supplier is taken only from purchase documents and the
 * invoice number only from purchase invoices. The currency comes from the document header or falls
 * back to the company's.
 */
namespace brinoria.botones
{

    public class btPagosFra : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private object _oDocumento;
        public string _Proveedor;
        public string _Divisa;

        public object _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        public btPagosFra() : base()
        {
            base.Text = "Pagos de facturas";
            base.Image = brinoria.images.Properties.Resources.pay_invoices;
            base.Click += new System.EventHandler(btPagosFra_Click);
            this._ControlTerminalSeguridad = true;
        }

        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event btPagosFra._Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler();
        public event btPagosFra._Click_After_Handler _Click_After;

        public void btPagosFra_Click(System.Object sender, System.EventArgs e)
        {
            bool tlOk = true;
            // Only sales documents are checked against the independent-terminal rule. A refusal
            // returns before _Click_Before is raised, so no handler runs.
            if ((dynamic)this._Documento != null)
                if (((dynamic)this._Documento)._TipoDocumentoGeneral == brinoria.global.eTipoDocumentoGeneral.Ventas)
                    if (!this._PermitirEnTerminalIndependiente((dynamic)this._Documento))
                        return;

            if (_Click_Before != null)
                _Click_Before(ref tlOk);
            if (tlOk)
            {
                string lcProveedor = "";
                string lcNumero = "";
                // The company currency is the default when there is no document or when its header
                // currency is null, empty or whitespace.
                string lcDivisa = ((dynamic)brinoria.global.EW_GLOBAL._Empresa)._Moneda;
                if ((dynamic)this._Documento != null)
                {
                    if (((dynamic)this._Documento)._TipoDocumentoGeneral == brinoria.global.eTipoDocumentoGeneral.Compras)
                    {
                        lcProveedor = ((dynamic)this._Documento)._Cabecera._Proveedor;
                    }
                    // Only purchase invoices supply a number, so other purchase documents pass
                    // their supplier with an empty number.
                    if (((dynamic)this._Documento)._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
                    {
                        lcNumero = ((dynamic)this._Documento)._Numero;
                    }
                    if (!string.IsNullOrWhiteSpace(((dynamic)this._Documento)._Cabecera._Divisa))
                    {
                        lcDivisa = ((dynamic)this._Documento)._Cabecera._Divisa;
                    }
                }

                brinoria.docscompra.frmPrevisionPago frmPrevisionPago = new brinoria.docscompra.frmPrevisionPago(lcProveedor, lcNumero, false, lcDivisa);
                frmPrevisionPago._EstableceDivisa(lcDivisa, false);
                frmPrevisionPago._ShowDialog();
                if (_Click_After != null)
                    _Click_After();

            }
        }
    }
}
