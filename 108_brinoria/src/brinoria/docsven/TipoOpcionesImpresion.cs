/*
 * Print option kinds, implicitly numbered from Factura 0 to FacturacionCuotas 3.
 */
namespace brinoria.docsven
{
    public enum TipoOpcionesImpresion
    {
        Factura,
        EntregaCliente,
        EntregaProveedor,
        FacturacionCuotas,
    }
}
