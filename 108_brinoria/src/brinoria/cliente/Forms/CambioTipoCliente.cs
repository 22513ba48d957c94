/*
 * Pairs a sender object with a Cliente.TipoCliente value; the constructor assigns both, and public
 * setters leave them changeable.
 */
namespace brinoria.cliente.Forms
{
    public class CambioTipoCliente
    {
        public object _Sender { get; set; }
        public Cliente.TipoCliente _TipoCliente { get; set; }
        public CambioTipoCliente(object sender, Cliente.TipoCliente teTipoCliente)
        {
            _Sender = sender;
            _TipoCliente = teTipoCliente;
        }
    }
}
