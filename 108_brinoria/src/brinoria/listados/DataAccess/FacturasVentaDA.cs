/*
 * Returns which of the given empresa+factura keys appear in one fiscal year's c_albven headers,
 * filtered further by a seller condition the caller supplies.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;

namespace brinoria.listados.DataAccess
{
    public class FacturasVentaDA : IFacturasVentaDA
    {
        #region Métodos públicos

        public DataTable GetFacturasVendedor(List<string> tstInvoices, string tcFiltroVendedor, string tcEjercicio)
        {
            DataTable ldtRetorno = new DataTable();

            // tcFiltroVendedor is appended as raw SQL after the IN list, so it must be empty or
            // begin with AND. tstInvoices needs at least one key, otherwise the IN list is empty.
            DB.SQLExecEjer("SELECT DISTINCT c.empresa+c.factura AS emp_factura " +
                           "  FROM " + DB.SQLDatabase("", "c_albven") + " AS c " +
                           " WHERE " + EW_GLOBAL._Consolida("c.empresa") + " AND c.empresa+c.factura" +
                               " IN (" + string.Join(",", tstInvoices.Select(x => DB.SQLString(x))) + ") " +
                                 tcFiltroVendedor, ref ldtRetorno, tcEjercicio);
            return ldtRetorno;
        }
        #endregion
    }
}
