// Written from its caller (Docsven.19.cs, obveVanCab): the exchange-rate type a new sales header
// starts with. It is Indeterminado until the currency and rate are set (Docsven.28.cs), as the
// purchase header starts.
using brinoria.ewbase;

namespace brinoria.docsven
{
    internal static class ewDefinicion
    {
        internal static eTipoCambio ObtenerTipoCambioFactura()
        {
            return eTipoCambio.Indeterminado;
        }
    }
}
