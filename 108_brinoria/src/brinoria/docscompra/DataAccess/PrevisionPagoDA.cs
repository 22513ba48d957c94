/*
 * Looks up the PERIODOINI and PERIODOFIN values of the EJERCICI row in COMUNES whose [ANY] column
 * equals the given value.
 */
using System.Collections;
using System.Data;
using brinoria.db;

namespace brinoria.docscompra.DataAccess
{
    public class PrevisionPagoDA : IPrevisionPagoDA
    {
        public ArrayList FechasEjercicio(string ejercicio)
        {
            ArrayList tablaResultado = new ArrayList();
            DataTable rst = new DataTable();
            string strSql = "SELECT PERIODOINI, PERIODOFIN FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [ANY]=" + DB.SQLString(ejercicio);
            DB.SQLExec(strSql, ref rst, 0);
            // The result holds the start and then the end value from the first matching row. It
            // stays empty when nothing matches, so check Count before indexing.
            if (rst != null && rst.Rows.Count > 0)
            {
                tablaResultado.Add(rst.Rows[0]["PERIODOINI"]);
                tablaResultado.Add(rst.Rows[0]["PERIODOFIN"]);
            }
            return tablaResultado;
        }
    }
}
