/*
 * Internal contract with one yes/no check keyed by empresa, ejercicio, factura and proveedor.
 */
namespace gardenix.factucert.DataAccess.Interfaz
{
    interface IExtensionFacturaCompraDA
    {
        bool FacturaCompraCertificadaTieneAutoFacturaGenerada(string empresa, string ejercicio, string factura, string proveedor);
    }
}
