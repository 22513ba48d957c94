/*
 * Answers whether any row of the COMUNES TALLGRUP table has a given value in its GRUPO column,
 * using a single parameterised COUNT query.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using System.Collections.Generic;

namespace brinoria.articulo.DataAccess.Clases
{
    public class GrupoTallaDA : BaseDA, IGrupoTallaDA
    {
        public bool TieneTallasAsignadas(string tcCodigo)
        {
            DataTable loDataTable = new DataTable();
            string lsSQL = string.Format("SELECT COUNT(*) FROM {0} WHERE GRUPO = @codigo", DB.SQLDatabase("COMUNES", "TALLGRUP"));

            // The code is bound as a VarChar parameter rather than spliced into the SQL text.
            var loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lsSQL, ref loDataTable, loParams);

            // A null or row-less table yields false instead of throwing; a count of 3 gives true,
            // a count of 0 gives false.
            return loDataTable != null && loDataTable.Rows.Count > 0 && Convert.ToInt32(loDataTable.Rows[0][0]) > 0;
        }
    }
}
