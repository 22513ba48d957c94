using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVenta : Lote, IVentasExtendidas, ILinVenDetOperable, IAddons
    {
    }
}
