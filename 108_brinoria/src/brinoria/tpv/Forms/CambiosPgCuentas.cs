/*
 * Holds a sender, a change-type string and an untyped values object together as one instance, all
 * settable after construction.
 */
namespace brinoria.tpv.Forms
{
    public class CambiosPgCuentas
    {
        public object _Sender { get; set; }
        public string _TipoCambio { get; set; }
        public object _Valores { get; set; }

        public CambiosPgCuentas(object sender, string tcTipoCambio, object toValores)
        {
            _Sender = sender;
            _TipoCambio = tcTipoCambio;
            _Valores = toValores;
        }
    }
}
