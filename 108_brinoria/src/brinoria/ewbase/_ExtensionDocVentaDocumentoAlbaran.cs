/*
 * Declares a subclass of _ExtensionDocVentaDocumento with only an empty constructor.
 */
namespace brinoria.ewbase
{
    public class _ExtensionDocVentaDocumentoAlbaran: _ExtensionDocVentaDocumento
    {
        public _ExtensionDocVentaDocumentoAlbaran()
        {
        }
    }
}
