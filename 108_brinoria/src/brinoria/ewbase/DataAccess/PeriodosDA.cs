/*
 * Returns every row of the logical COMUNES database's EJERCICI table, with [any] aliased as ejer
 * plus periodoini, periodofin and anterior.
 */
using brinoria.db;
using brinoria.interficies;
using System.Data;

namespace brinoria.ewbase.DataAccess
{
    public class PeriodosDA : BaseDA, IPeriodosDA
    {
        public DataTable ObtenerDatosDePeriodos()
        {
            DataTable tcDatos = new DataTable();
            SQLExec("SELECT [any] AS ejer, periodoini, periodofin, anterior FROM " + SQLDatabase("COMUNES", "EJERCICI") + " ", ref tcDatos);

            return tcDatos;
        }
    }
}
