using brinoria.db;
using brinoria.interficies;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, IVentasExtendidas, ILinVenDetOperable
    {
    }
}
