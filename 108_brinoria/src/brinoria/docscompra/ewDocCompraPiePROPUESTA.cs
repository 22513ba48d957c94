/*
 * Proposal purchase-document footer adding only constructors; the one taking a parent stores it as
 * the owning document reference.
 */
using brinoria.clientes;
using brinoria.db;
using brinoria.ewbase;
using brinoria;
using static brinoria.docscompra.DocsCompra;

namespace brinoria.docscompra
{
    public class ewDocCompraPiePROPUESTA : ewDocCompraPie
    {
        public ewDocCompraPiePROPUESTA() : base()
        {
        }

        public ewDocCompraPiePROPUESTA(object toParent)
        {
            _oDocumentoRef = toParent;
        }
    }
}
