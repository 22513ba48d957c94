/*
 * Pairs a sender object with one string, which the constructor stores as given, null or empty
 * included.
 */
namespace brinoria.cliente.Forms
{
    public class CambioDivisaCliente
    {
        public object _Sender { get; set; }
        public string _Divisa { get; set; }
        public CambioDivisaCliente(object sender, string tcDivisa)
        {
            _Sender = sender;
            _Divisa = tcDivisa;
        }
    }
}
