/*
 * Data-access contract with one query that turns a single DataRow into a DataTable.
 */
namespace brinoria.listados.DataAccess
{
    public interface IComisionesVendedorCobrosDA
    {
        System.Data.DataTable ConsultarFacturasAgrupacion(System.Data.DataRow ldr);
    }
}
