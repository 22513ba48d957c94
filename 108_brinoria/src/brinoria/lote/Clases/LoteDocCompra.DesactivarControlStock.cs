/*
 * Overrides the stock-control deactivation check for this lot type, answering from the lot
 * configuration's `_SinMov_Ltalbco` flag.
 */
namespace brinoria.lote.Clases
{
	using brinoria.interficies;


    public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
	{
        public override bool _Desactivar_Control_Stock()
        {
            return _oLotesConfig._SinMov_Ltalbco;  
        }
      
    }

}
