/*
 * Carries a supplier country change: the sender, the new country string and the supplier type,
 * stored as given without validation.
 */
namespace brinoria.docscompra.Forms
{
    public class CambioPaisProveedor
    {
        public object _Sender { get; set; }
        public string _Pais { get; set; }
        public Proveedor.TipoProveedor _TipoProveedor { get; set; }

        public CambioPaisProveedor(object sender, string tcPais, Proveedor.TipoProveedor teTipoProveedor)
        {
            _Sender = sender;
            _Pais = tcPais;
            _TipoProveedor = teTipoProveedor;
        }
    }
}
