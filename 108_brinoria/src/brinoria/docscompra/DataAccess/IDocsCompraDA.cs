/*
 * Purchase data-access contract with two calls, each keyed by empresa, factura and proveedor.
 */
using brinoria.interficies;

namespace brinoria.docscompra.DataAccess
{
    public interface IDocsCompraDA
    {
        bool DeleteAutofactura(string empresa, string factura, string proveedor);
        bool FacturaCompraCertificadaTieneAutoFacturaGenerada(string empresa, string factura, string proveedor);
    }
}
