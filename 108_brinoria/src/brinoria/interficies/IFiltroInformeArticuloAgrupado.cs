/*
 * Filter with warehouse, item and an int ConStockStock0Todos selector.
 */
namespace brinoria.interficies
{
    public interface IFiltroInformeArticuloAgrupado
    {
        string Almacen { get; set; }
        string Articulo { get; set; }
        int ConStockStock0Todos { get; set; }
    }
}
