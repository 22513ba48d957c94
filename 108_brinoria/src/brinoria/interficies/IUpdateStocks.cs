/*
 * Exposes the _OnUpdateStocks event, typed by velnetor.Update_Stocks.OnUpdateStocksHandler.
 */
namespace brinoria.interficies
{
    public interface IUpdateStocks
    {
        event velnetor.Update_Stocks.OnUpdateStocksHandler _OnUpdateStocks;
    }
}
