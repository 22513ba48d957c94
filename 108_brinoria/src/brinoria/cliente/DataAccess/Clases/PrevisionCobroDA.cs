/*
 * Reads PERIODOINI and PERIODOFIN from the COMUNES EJERCICI table for the year in ejercicio, which
 * is matched on the [ANY] column after quoting through DB.SQLString.
 */
using brinoria.cliente.DataAccess.Interfaz;
using System.Data;
using System.Collections;
using brinoria.db;
using CallaBex.S50.CloudId;

namespace brinoria.cliente.DataAccess.Clases
{
    public class PrevisionCobroDA : IPrevisionCobroDA
    {
        public ArrayList FechasEjercicio(string ejercicio)
        {
            ArrayList olRetorno = new ArrayList();
            DataTable jdFechas = new DataTable();
            DB.SQLExec("SELECT PERIODOINI, PERIODOFIN FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [ANY]" + "=" + DB.SQLString(ejercicio), ref jdFechas);
            // The list holds those two values in that order, taken from the first matching row, or
            // is empty when nothing matches.
            if (jdFechas != null && jdFechas.Rows.Count > 0)
            {
                olRetorno.Add(jdFechas.Rows[0]["PERIODOINI"]);
                olRetorno.Add(jdFechas.Rows[0]["PERIODOFIN"]);
            }
            return olRetorno;
        }

    }
}
