/*
 * Overrides the base lot's stock-control switch so that it returns a flag from the lot
 * configuration.
 */
using brinoria.interficies;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockTraspaso : Lote, IStockExt, ILinVenDetOperable
    {        

        public override bool _Desactivar_Control_Stock()
        {
            // The flag is read from the configuration on each call and is not cached here.
            return _oLotesConfig._SinMov_Ltalbtr;
        }
    }
}
