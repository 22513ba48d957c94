/*
 * Pairs a sender object with a single flag; the constructor sets both, and public setters still
 * allow changes.
 */
namespace brinoria.cliente.Forms
{
    public class CambioEstadoBajaCliente
    {
        public object _Sender { get; set; }
        public bool _Baja { get; set; }
        public CambioEstadoBajaCliente(object sender, bool tlBaja)
        {
            _Sender = sender;
            _Baja = tlBaja;
        }
    }
}
