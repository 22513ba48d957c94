#pragma warning disable 1591
namespace brinoria.docscompra {

using brinoria.interficies;

    public partial class DocsCompra
    {
        
        public partial class ewDocCompraPie : IDocCompraPie
        {
        }

    }

}
#pragma warning restore 1591
