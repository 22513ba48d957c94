/*
 * Overrides _Show to open the purchase duplication form modally, passing it the button's current
 * document.
 */
using brinoria.botones;
using brinoria.docscompra.Forms;

namespace brinoria.docscompra.UserControls
{
    public class btDuplicarCompras : btDuplicarBase
    {
        protected override void _Show()
        {
            var frm = new frmDuplicarDocumentoCompra();
            frm._Documento = base._Documento;
            frm._ShowDialog();
        }
    }
}
