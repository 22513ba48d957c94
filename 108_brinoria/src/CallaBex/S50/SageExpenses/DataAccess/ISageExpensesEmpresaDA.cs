// Written from its callers: SageExpensesEmpresaBU reads the connected company through this
// interface (SageExpensesEmpresaDA by default, another implementation when one is passed in).
using System.Collections.Generic;
using brinoria.interficies;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    public interface ISageExpensesEmpresaDA : IBaseDA
    {
        IEnumerable<SageExpensesEmpresaDTO> Get(string codigoEmpresa);
    }
}
