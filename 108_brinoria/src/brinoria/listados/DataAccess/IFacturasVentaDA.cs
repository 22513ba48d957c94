/*
 * Data-access contract with one query taking an invoice list, tcFiltroVendedor and tcEjercicio.
 */
namespace brinoria.listados.DataAccess
{
    public interface IFacturasVentaDA
    {
        System.Data.DataTable GetFacturasVendedor(System.Collections.Generic.List<string> tstInvoices, string tcFiltroVendedor, string tcEjercicio);
    }
}
