/*
 * Declares a subclass of _ExtensionDocVentaDocumentoLinea with only an empty constructor.
 */
namespace brinoria.ewbase
{
    public class _ExtensionDocVentaDocumentoPedidoLinea: _ExtensionDocVentaDocumentoLinea
    {
        public _ExtensionDocVentaDocumentoPedidoLinea()
        {
        }
    }
}
