// Written from its callers: the contract SageExpensesMenusDA implements; no caller reaches it
// through the interface beyond the data access every DA shares.
using brinoria.interficies;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    public interface ISageExpensesMenusDA : IBaseDA
    {
    }
}
