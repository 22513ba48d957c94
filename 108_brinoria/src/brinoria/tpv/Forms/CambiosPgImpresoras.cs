/*
 * Groups a sender, a change-type string and a values object into one instance, with members
 * matching CambiosPgCuentas and CambiosPgDisplays.
 */
namespace brinoria.tpv.Forms
{
    public class CambiosPgImpresoras
    {
        public object _Sender { get; set; }
        public string _TipoCambio { get; set; }
        public object _Valores { get; set; }

        public CambiosPgImpresoras(object sender, string tcTipoCambio, object toValores)
        {
            _Sender = sender;
            _TipoCambio = tcTipoCambio;
            _Valores = toValores;
        }
    }
}
