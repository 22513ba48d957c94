/*
 * Extends IBaseDA with one query returning period data as a DataTable.
 */
using brinoria.interficies;
using System.Data;

namespace brinoria.ewbase.DataAccess
{
    public interface IPeriodosDA : IBaseDA
    {
        DataTable ObtenerDatosDePeriodos();
    }
}
