/*
 * Holds a sender object and a Cliente.ContacTelefs value, assigned by the constructor without
 * validation and still writable through public setters.
 */
namespace brinoria.cliente.Forms
{
    public class CambioDatosContactosCliente
    {
        public object _Sender { get; set; }
        public Cliente.ContacTelefs _ContacTelefs { get; set; }
        public CambioDatosContactosCliente(object sender, Cliente.ContacTelefs toContacTelefs)
        {
            _Sender = sender;
            _ContacTelefs = toContacTelefs;
        }
    }
}
