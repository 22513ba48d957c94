/*
 * Declares a subclass of _ExtensionDocVentaDocumento that adds no members of its own.
 */
namespace brinoria.ewbase
{
    public class _ExtensionDocVentaDocumentoDeposito : _ExtensionDocVentaDocumento
    {
    }
}
