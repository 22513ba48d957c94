// Written from its caller (Docsven.DelegadosYCamposCabecera.cs, obveVanCab): the exchange-rate type a new sales header
// starts with. It is Indeterminado until the currency and rate are set (Docsven.CabeceraCargaYGuardado.cs), as the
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
