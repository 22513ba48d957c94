/*
 * Reads PREVI_CL rows from COMUNES whose empresa and refundir match the given row's empresa and
 * facagru values, returning factura renamed as facagru.
 */
using brinoria.db;
using System.Data;

namespace brinoria.listados.DataAccess
{
    public class ComisionesVendedorCobrosDA : IComisionesVendedorCobrosDA
    {
        public DataTable ConsultarFacturasAgrupacion(DataRow ldr)
        {
            DataTable ldt = new DataTable();
            DB.SQLExec("SELECT periodo, empresa, refundir, factura AS facagru FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                        " WHERE empresa = " + DB.SQLString(ldr["empresa"]) + " AND refundir = " + DB.SQLString(ldr["facagru"]), ref ldt);
            return ldt;
        }
    }
}
