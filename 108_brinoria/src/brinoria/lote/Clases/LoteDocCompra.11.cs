using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.lote.Clases;
    
namespace brinoria.lote.Clases
{
  public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
  {
  }
}
