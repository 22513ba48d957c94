using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.regex;
using brinoria.util;
using brinoria.lang;
using brinoria.excepcio;
    
namespace brinoria.lote.Clases
{
  public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
  {
  }
}
