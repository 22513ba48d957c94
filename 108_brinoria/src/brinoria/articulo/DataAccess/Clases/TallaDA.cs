/*
 * Checks whether a value appears in the TALLA column of two COMUNES tables, ART_TALL and TALLGRUP,
 * each through its own parameterised COUNT query. The two methods share no state and can be called
 * in any order.
 */
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;

namespace brinoria.articulo.DataAccess.Clases
{
    public class TallaDA : BaseDA, ITallaDA
    {
        public bool EstaAsignadaAArticulos(string tcCodigo)
        {
            DataTable loDataTable = new DataTable();
            // COUNT always returns one row when the query succeeds, so the result is read from row
            // 0, column 0.
            string lsSQL = string.Format("SELECT COUNT(*) FROM {0} WHERE TALLA = @codigo", DB.SQLDatabase("COMUNES", "ART_TALL"));

            var loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lsSQL, ref loDataTable, loParams);

            // A null or empty table counts as not assigned; for example, a count of 2 returns
            // true.
            return loDataTable != null && loDataTable.Rows.Count > 0 && Convert.ToInt32(loDataTable.Rows[0][0]) > 0;
        }

        public bool EstaAsignadaAGruposTallas(string tcCodigo)
        {
            DataTable loDataTable = new DataTable();
            // Same check as above, but against the table that links sizes to groups.
            string lsSQL = string.Format("SELECT COUNT(*) FROM {0} WHERE TALLA = @codigo", DB.SQLDatabase("COMUNES", "TALLGRUP"));

            var loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lsSQL, ref loDataTable, loParams);

            // A null or row-less result yields false rather than an exception.
            return loDataTable != null && loDataTable.Rows.Count > 0 && Convert.ToInt32(loDataTable.Rows[0][0]) > 0;
        }
    }
}
