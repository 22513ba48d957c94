// Written from its callers: Sociedad.MostrarSolapa takes one of these (as int) and answers whether
// the breakdown page it names has any amount; frmSociedad hides the pages that have none.
namespace gardenix.sociedad
{
    /// <summary>
    /// Pages of the breakdown: the balance sheet, profit and loss (I), and the pages of the
    /// financial result (EpcnA: the last profit and loss page; EpcnB: the Normal filing's (I) bis page).
    /// </summary>
    public enum Solapas
    {
        Nitga,
        Pyg,
        EpcnA,
        EpcnB
    }
}
