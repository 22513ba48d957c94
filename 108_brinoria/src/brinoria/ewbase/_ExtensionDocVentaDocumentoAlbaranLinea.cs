/*
 * Declares a subclass of _ExtensionDocVentaDocumentoLinea with only an empty constructor.
 */
namespace brinoria.ewbase
{
    public class _ExtensionDocVentaDocumentoAlbaranLinea: _ExtensionDocVentaDocumentoLinea
    {
        public _ExtensionDocVentaDocumentoAlbaranLinea()
        {
        }
    }
}
