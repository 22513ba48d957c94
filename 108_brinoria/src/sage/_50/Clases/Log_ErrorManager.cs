/*
 * Reads and deletes the log entries that belong to the current application. Each method switches
 * the database connection to the "zallavia" alias and then restores the alias that was active
 * before.
 */
using brinoria.db;
using System;
using System.Data;

namespace sage._50.Clases
{
    public class Log_ErrorManager
    {
        /// <summary>
        /// Temporarily switches to the "zallavia" connection to read this application's log, newest
        /// first, with separate date and time columns, then restores the previous alias.
        /// </summary>
        public DataTable _GetLogError()
        {
            DataTable lcTabla = new DataTable();
            string lcAliasActual = DB.CurrentAlias;

            DB.SQLChangeConnection("zallavia", false);
            int lnApp = Convert.ToInt32(DB.SQLValor("ewaplica", "upper(comunes)", DB.DbComunes.Trim().ToUpper(), "codigo", "ZALLAVIASYS"));
            DB.SQLExec("Select *, CONVERT(date,tempshora) as fecha, CAST( CONVERT(time,tempshora) as char(15)) as hora From " + DB.SQLDatabase("zallaviasys", "log_error") + " Where aplica = " + DB.SQLString(lnApp, 0) + " Order by tempshora desc", ref lcTabla);
            DB.SQLChangeConnection(lcAliasActual);

            return lcTabla;
        }

        public bool _DeleteLog_Error()
        {
            string lcAliasActual = DB.CurrentAlias;
            DB.SQLChangeConnection("zallavia", false);
            // Finds the application code by matching the upper-cased common database name in
            // ewaplica; the rows to delete are filtered by that code.
            int lnApp = Convert.ToInt32(DB.SQLValor("ewaplica", "upper(comunes)", DB.DbComunes.Trim().ToUpper(), "codigo", "ZALLAVIASYS"));
            // Returns SQLExec's result, and the previous alias is restored before returning.
            bool lbRes = DB.SQLExec("Delete From " + DB.SQLDatabase("zallaviasys", "log_error") + " Where aplica = " + DB.SQLString(lnApp, 0));
            DB.SQLChangeConnection(lcAliasActual);
            return lbRes;

        }
    }


}
