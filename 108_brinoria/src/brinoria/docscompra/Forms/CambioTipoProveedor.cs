/*
 * Carries a supplier type change: the sender and the new type, copied by the constructor into
 * settable properties.
 */
namespace brinoria.docscompra.Forms
{
    public class CambioTipoProveedor
    {
        public object _Sender { get; set; }
        public Proveedor.TipoProveedor _TipoProveedor { get; set; }

        public CambioTipoProveedor(object sender, Proveedor.TipoProveedor teTipoProveedor)
        {
            _Sender = sender;
            _TipoProveedor = teTipoProveedor;
        }
    }
}
