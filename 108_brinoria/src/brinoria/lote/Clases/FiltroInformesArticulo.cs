// Written from its callers (Lote._Obtener_Stocks_Detallados in Lote.StocksLote.cs and
// gardenix.trazabilidad frmLotesArticulo._Refrescar_Stocks/_Refrescar_Detalle fill these and pass
// them to IModuloTrazabilidad.LanzarInformeLotesArticuloDetalle/Agrupado). Both callers name the
// namespace of their sibling FiltroInformes (sage/_50/Core/brinoria/lote/Clases), which only they use.
using System;
using brinoria.interficies;

namespace sage._50.Core.brinoria.lote.Clases
{
    /// <summary>
    /// Filter of the lot detail report of an item.
    /// </summary>
    public class FiltroInformesArticuloDetalles : IFiltroInformeArticuloDetalle
    {
        public string Almacen { get; set; }
        public string Articulo { get; set; }
        public DateTime FechaDesde { get; set; }
        public DateTime FechaHasta { get; set; }
        public string Lote { get; set; }
        public string Talla { get; set; }
        public string Color { get; set; }
    }

    /// <summary>
    /// Filter of the lot summary report of an item; ConStockStock0Todos is 0 with stock, 1 stock
    /// at zero, 2 all.
    /// </summary>
    public class FiltroInformesArticuloAgrupado : IFiltroInformeArticuloAgrupado
    {
        public string Almacen { get; set; }
        public string Articulo { get; set; }
        public int ConStockStock0Todos { get; set; }
    }
}
