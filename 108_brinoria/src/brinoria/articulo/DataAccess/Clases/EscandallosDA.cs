/*
 * Reads bill-of-materials data from GESTION.ESCANDAL: the components of one article with their
 * names, and the total number of component rows.
 */
using brinoria.ewbase.DataAccess;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.db;
using System.Data;
using System.Collections.Generic;
using brinoria.global;
using System;

namespace brinoria.articulo.DataAccess.Clases
{
    public class EscandallosDA : BaseDA, IEscandallosDA
    {
        /// <summary>
        /// The INNER JOIN drops components whose code has no row in ARTICULO, so only named
        /// components are returned.
        /// </summary>
        public DataTable LoadEscandal(string tcCodigoArticulo)
        {
            DataTable ldt = new DataTable();

            string tcSQL = "SELECT e.articulo, e.componente " +
                                   "as codigo, ac.nombre as nombre_componente" +
                                   " FROM " + DB.SQLDatabase("GESTION", "escandal") +
                                   " AS e INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") +
                                   " ac ON e.componente = ac.codigo " +
                                   " WHERE e.articulo = @articulo";

            var parameters = new List<DB.QueryParams>
    {
        new DB.QueryParams("@articulo", tcCodigoArticulo, SqlDbType.VarChar)
    };

            // Ejecutar la query con los parámetros
            DB.SQLExecParams(tcSQL, ref ldt, parameters);

            // Verificación de resultados
            if (ldt != null && ldt.Rows.Count > 0)
            {
                return ldt;
            }

            // With no rows, a new table without columns is returned instead of the queried one, so
            // callers should check Rows.Count before reading columns.
            return new DataTable();
        }

        public int GetTotalEscandallosCount()
        {
            DataTable ldtEscandalCount = new DataTable();
            // Counts every ESCANDAL row across all articles. The value is read by position, so the
            // alias "articulo" does not matter.
            DB.SQLExec("SELECT COUNT(*) AS articulo FROM " + DB.SQLDatabase("GESTION", "ESCANDAL"), ref ldtEscandalCount);
            if (ldtEscandalCount != null && ldtEscandalCount.Rows.Count > 0)
            {
                return Convert.ToInt32(ldtEscandalCount.Rows[0][0]);
            }
            // Returned when the count query gives no row.
            return 0;
        }
    }
}
