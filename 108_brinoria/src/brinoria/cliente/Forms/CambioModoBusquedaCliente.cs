/*
 * Wraps only a sender object, with no other data.
 */
namespace brinoria.cliente.Forms
{
    public class CambioModoBusquedaCliente
    {
        public object _Sender { get; set; }
        public CambioModoBusquedaCliente(object sender)
        {
            _Sender = sender;
        }
    }
}
