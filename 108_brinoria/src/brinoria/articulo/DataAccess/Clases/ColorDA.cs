/*
 * Checks whether a color code is used by any article in COMUNES.ART_COLO and passes the code as a
 * query parameter.
 */
using brinoria.ewbase.DataAccess;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.db;
using brinoria.global;
using System.Data;
using System.Collections.Generic;
using System;

namespace brinoria.articulo.DataAccess.Clases
{
    public class ColorDA : BaseDA, IColorDA
    {
        /// <summary>
        /// Verifica si un color está asignado a algún artículo en ART_COLO
        /// </summary>
        public bool EstaAsignadoAArticulos(string tcCodigo)
        {
            DataTable ldtsql = new DataTable();
            // When the global flag wl_colorgrupem is true, the count is limited to the current
            // group from wc_grupo; otherwise colors are counted across all groups.
            string GRUPO = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")) ? $" AND GRUPO={DB.SQLString(EW_GLOBAL._GetVariable("wc_grupo"))} " : "";
            string tcSQL = $"SELECT COUNT(*) FROM {DB.SQLDatabase("COMUNES", "ART_COLO")} WHERE COLOR = @codigo {GRUPO}";
            var parameters = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            DB.SQLExecParams(tcSQL, ref ldtsql, parameters);

            // Returns true only when the COUNT result is above zero; a null or empty result table
            // gives false.
            return ldtsql != null && ldtsql.Rows.Count > 0 && Convert.ToInt32(ldtsql.Rows[0][0]) > 0;
        }
    }
}
