/*
 * Overrides the stock-control switch so this lot type reads it from its lot configuration.
 */
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocProduccion : Lote, IFabricacionExtendidas
    {
        public override bool _Desactivar_Control_Stock()
        {
            // Result comes straight from the configuration's _SinMov_Ltdprod flag, with no other
            // check.
            return _oLotesConfig._SinMov_Ltdprod;
        }
    }
}
