/*
 * A menu button that opens the tax-check dialog for the current document, but only after a chain
 * of guards passes. Its caption, tooltip and refusal messages all use a tax label read from the
 * global "wc_iva" variable. On click, it stops when there is no document or the document is a
 * purchase invoice that produced a self-invoice. It also stops when the terminal check fails, the
 * document has no number, an invoiced document is collected, or the document is fully transferred.
 * Otherwise it opens frmComprobacionIva modally on the same document.
 */
using System;
using System.Windows.Forms;
using brinoria.docscompra;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul.Forms;

namespace brinoria.tpv
{
    public class btComprobacionIva : objetos.ewbutton, IBotonMenuDoc
    {
        private object _oDocumento;
        /// <summary>
        /// Typed dynamic, so members such as _Numero, _Cabecera and _MessageBox are resolved only
        /// at run time, when the button is clicked.
        /// </summary>
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
        public string _TituloMenu { get { return "Comprobación " + _lcIva; } }
        public string _TooltipMenu { get { return _TituloMenu; } }
        private string _lcIva = "IVA";

        public btComprobacionIva()
        {
            // Overwrites the "IVA" default before Text is set, so the caption and messages show
            // the configured label.
            _lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();

            Text = _TituloMenu;

            Click += btComprobacionIva_Click;
            _ControlTerminalSeguridad = true;
        }

        public void _Refresh()
        {
            // The label is only read in the constructor, so a refresh shows the same caption
            // again.
            Text = _TituloMenu;
        }

        public void btComprobacionIva_Click(object sender, EventArgs e)
        {

            if (_Documento == null) return;

            // Each guard returns early, and most of them show their own message first.
            if (!_ValidarAutoFactura()) return;

            if (!_PermitirEnTerminalIndependiente(_Documento)) return;

            if (string.IsNullOrWhiteSpace(_Documento._Numero)) {
                _Documento._MessageBox("Debe seleccionar un documento.",
                       MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // comprobar si el documento esta cobrado
            if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura) && _Documento._Documento_CobradoOPagado())
            {
                // The collection check runs only when the header carries an invoice number.
                _Documento._MessageBox(
                    "No es posible realizar la comprobación de " + _lcIva + ", el documento está cobrado.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // comprobar si el documento esta traspasado
            if (_Documento._Documento_Traspasado_Totalmente())
            {
                _Documento._MessageBox(
                    "No es posible realizar la comprobación de " + _lcIva + ", el documento está traspasado.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The dialog gets the same object held by the button.
            var _lForm = new frmComprobacionIva
            {
                _Documento = _oDocumento
            };
            _lForm._ShowDialog();
        }

        private bool _ValidarAutoFactura()
        {
            var autofacturaUtils = new DocsCompraUtils();
            if (autofacturaUtils.EsFacturaCompraAutoFactura(_Documento))
            {
                _Documento._MessageBox(
                "La factura de compra ha creado una autofactura. Imposible modificar datos de IVA.",
                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            return true;
        }
    }
}
