/*
 * Extends IBaseDA with one query that derives a DataTable from a detail DataTable.
 */
using brinoria.interficies;
using System.Data;

namespace brinoria.listados.DataAccess
{
    public interface IFacturacionCuotasDA : IBaseDA
    {
        DataTable GetClientesConceptos(DataTable ldtDetalle);
    }
}
