/*
 * Carries a sender, a change-type string and an untyped values object as one instance.
 */
namespace brinoria.tpv.Forms
{
    public class CambiosPgDisplays
    {
        public object _Sender { get; set; }
        public string _TipoCambio { get; set; }
        public object _Valores { get; set; }

        public CambiosPgDisplays(object sender, string tcTipoCambio, object toValores)
        {
            // Stores each argument as given, null included.
            _Sender = sender;
            _TipoCambio = tcTipoCambio;
            _Valores = toValores;
        }

    }
}
