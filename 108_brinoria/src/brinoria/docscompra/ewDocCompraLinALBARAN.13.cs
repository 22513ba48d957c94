using DocsCompra;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN : ewDocCompraLin, IDocCompraLin, IDocumentLinea
    {
    }
}
