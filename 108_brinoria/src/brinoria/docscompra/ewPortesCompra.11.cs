using brinoria.interficies;

namespace brinoria.docscompra
{
  public partial class ewPortesCompra: IPortes
   {
    }
}
