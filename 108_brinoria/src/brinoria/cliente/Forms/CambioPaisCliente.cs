/*
 * Pairs a sender object with a string and a Cliente.TipoCliente value. The constructor assigns all
 * three independently, so their order does not matter.
 */
namespace brinoria.cliente.Forms
{
    public class CambioPaisCliente
    {
        public object _Sender { get; set; }
        public string _Pais { get; set; }
        public Cliente.TipoCliente _TipoCliente { get; set; }
        public CambioPaisCliente(object sender, string tcPais, Cliente.TipoCliente teTipoCliente)
        {
            _Sender = sender;
            _TipoCliente = teTipoCliente;
            _Pais = tcPais;
        }
    }
}
