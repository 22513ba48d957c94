/*
 * Overrides the base lot's stock-control switch so that a lot configuration flag decides it.
 */
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockInventario : Lote, IStockExt, ILinVenDetOperable
    {
        public override bool _Desactivar_Control_Stock()
        {
            // A true value from _SinMov_Ltregul turns stock control off for this lot.
            return _oLotesConfig._SinMov_Ltregul;
        }
    }
}
