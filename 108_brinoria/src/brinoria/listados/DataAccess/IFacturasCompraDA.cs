/*
 * Data-access contract with one parameterless query that returns a DataTable.
 */
using System.Data;

namespace brinoria.listados.DataAccess
{
    public interface IFacturasCompraDA
    {
        DataTable GetIvasComunitarios();
    }
}
