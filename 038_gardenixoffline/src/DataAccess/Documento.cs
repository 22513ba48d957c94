/*
 * Lists the document kinds passed to the IExtensionDocLineaDA lot and series queries. Values are
 * numbered from 0 in declaration order, so AlbaranTransformacion, declared last, is 15.
 */
namespace gardenix.offline.DataAccess
{
    public enum Documento
    {
        AlbaranCompra,
        AlbaranProduccion,
        AlbaranRegularizacion,
        AlbaranTraspaso,
        AlbaranVenta,
        DepositoCompra,
        DepositoVenta,
        FacturaCompra,
        FacturaVenta,
        PedidoCompra,
        PedidoVenta,
        PresupuestoVenta,
        SolicitudMaterial,
        StockInicial,
        StockInventario,
        AlbaranTransformacion
    }
}
