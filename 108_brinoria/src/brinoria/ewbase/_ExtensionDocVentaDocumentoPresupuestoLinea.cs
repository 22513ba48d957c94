/*
 * Declares a subclass of _ExtensionDocVentaDocumentoLinea with only an empty constructor.
 */
namespace brinoria.ewbase
{
    public class _ExtensionDocVentaDocumentoPresupuestoLinea: _ExtensionDocVentaDocumentoLinea
    {
        public _ExtensionDocVentaDocumentoPresupuestoLinea()
        {
        }
    }
}
