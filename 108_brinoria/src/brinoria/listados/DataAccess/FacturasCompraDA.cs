/*
 * Reads Codigo and IVA_CEE from the GESTION TIPO_IVA table, keeping only rows whose IVA_CEE is not
 * an empty string.
 */
using System.Data;
using brinoria.db;

namespace brinoria.listados.DataAccess
{
    public class FacturasCompraDA : IFacturasCompraDA
    {
        public DataTable GetIvasComunitarios()
        {
            DataTable ldtRetorno = new DataTable();
            string lcSql = "SELECT Codigo,IVA_CEE" +
                                 "  FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") +
                                 " WHERE IVA_CEE != '' ";
            DB.SQLExec(lcSql, ref ldtRetorno);
            return ldtRetorno;
        }
    }
}
