// Written from its callers (Preufast, which compares the result of EW_PRECIOS._PrecioVenta with
// it): the result the price engine returns once it has filled the price table. The engine
// (PreciosZallavia) answers 2 then, and 1 or 0 when the item or the customer stops it; the other
// listings (CondicionesPrecios) compare with 2 as well.
namespace brinoria.listados.Listados
{
    public enum TarifasCalculo
    {
        PreciosOk = 2
    }
}
