/*
 * Extended features as one flat list of 42 members; only the first value is set, so each later
 * member is one more than the one above it, from 0 to 41.
 */
namespace brinoria.enumerations
{
    /// <summary>
    /// Distintas funcionalidades extendidas de S50.
    /// </summary>
    public enum FuncionalidadExtendida
    {
        /// <summary>
        /// SERIES
        /// </summary>
        AlbaranCompraSeries = 0,
        DepositoCompraSeries,
        AlbaranVentaSeries,
        DepositoVentaSeries,
        ArticuloSeries,
        RegularizacionStockSeries,
        TraspasoStockSeries,
        InventarioStockSeries,
        StockInicialSeries,

        /// <summary>
        /// LOTES
        /// </summary>
        AlbaranCompraLotes,
        DepositoCompraLotes,
        AlbaranVentaLotes,
        DepositoVentaLotes,
        ArticuloLotes,
        RegularizacionStockLotes,
        TraspasoStockLotes,
        InventarioStockLotes,
        StockInicialLotes,

        /// <summary>
        /// MONTAJES
        /// </summary>
        AlbaranCompraMontajes,
        DepositoCompraMontajes,
        AlbaranVentaMontajes,
        DepositoVentaMontajes,
        /// <summary>
        /// PresupuestoVentaMontajes makes the montajes block ten long, one more than the series and
        /// lotes blocks, which have nine members each.
        /// </summary>
        PresupuestoVentaMontajes,
        ArticuloMontajes,
        RegularizacionStockMontajes,
        TraspasoStockMontajes,
        InventarioStockMontajes,
        StockInicialMontajes,

        /// <summary>
        /// LOTES
        /// </summary>
        TraspasoPresupuestoVentaLotes,
        TraspasoPedidoVentaLotes,
        TraspasoDepositoVentaLotes,

        /// <summary>
        /// SERIES
        /// </summary>
        TraspasoDepositoVentaSeries,

        /// <summary>
        /// MONTAJES
        /// </summary>
        TraspasoDepositoVentaMontajes,

        /// <summary>
        /// From here members carry no group heading and mix montajes, lotes and series, so a
        /// member's kind cannot be inferred from its position.
        /// </summary>
        TraspasoVentaMontajes,
        TraspasoVentaSeriesParaNoSeriados,
        TraspasoPresupuestoCompraLotes,
        TraspasoPedidoCompraLotes,
        TraspasoDepositoCompraLotes,
        TraspasoAlbaranCompraLotes,
        TraspasoCompraSeriesParaNoSeriados,
        TraspasoDepositoCompraSeries,
        /// <summary>
        /// TraspasoAlbaranCompraSeries is 41; inserting any member above it shifts every later
        /// value, which changes the meaning of any number already stored.
        /// </summary>
        TraspasoAlbaranCompraSeries,
    }
}
