/*
 * Pairs a sender object with a Cliente.DatosBancarios value; the constructor stores both exactly
 * as passed, null included.
 */
namespace brinoria.cliente.Forms
{
    public class CambioDatosBancosCliente
    {
        public object _Sender { get; set; }
        public Cliente.DatosBancarios _Bancos { get; set; }
        public CambioDatosBancosCliente(object sender, Cliente.DatosBancarios tcBancos)
        {
            _Sender = sender;
            _Bancos = tcBancos;
        }
    }
}
