/*
 * Pairs a sender object with one Cliente.DatosBancarios.DatoBancario value, both assigned by the
 * constructor exactly as passed, with no checks.
 */
namespace brinoria.cliente.Forms
{
    public class CambioDatosBancoPredetCliente
    {
        public object _Sender { get; set; }
        public Cliente.DatosBancarios.DatoBancario _BancodPredet { get; set; }
        public CambioDatosBancoPredetCliente(object sender, Cliente.DatosBancarios.DatoBancario tcBancoPredet)
        {
            _Sender = sender;
            _BancodPredet = tcBancoPredet;
        }
    }
}
