/*
 * Appends a numbered entry to the COMUNES EXPENSES table, with numbers counting separately for
 * each empresa and ejercicio pair. It reads the highest existing number for the pair, adds one,
 * and inserts the row with the server's current time.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CallaBex.Controls;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    public static class SageExpensesExpensesDA
    {

        #region Log
        public static void _Log(string tcEmpresa, string tcEjercicio, string tcData)
        {
            int numero;
            List<DB.QueryParams> laParams = new List<DB.QueryParams>() {
            new DB.QueryParams("@empresa".Trim(), tcEmpresa.Trim(),System.Data.SqlDbType.NVarChar),
            new DB.QueryParams("@ejercicio".Trim(), tcEjercicio.Trim(),System.Data.SqlDbType.NVarChar),
            };

            string lcSQL = @"SELECT MAX(numero) AS numero FROM " + DB.SQLDatabase("COMUNES", "EXPENSES") + " WHERE empresa = @empresa AND ejercicio = @ejercicio ";
            DataTable loDatos = new DataTable();
            // If this read fails, no row is inserted and the method returns without signalling it.
            if (DB.SQLExecParams(lcSQL, ref loDatos, laParams))
            {

                // Starting from zero means a pair with no rows (MAX returns NULL) gets number 1,
                // while an existing maximum of 7 gives 8.
                numero = 0;
                if (loDatos != null)
                {
                    if (loDatos.Rows.Count > 0 && loDatos.Rows[0]["numero"] != DBNull.Value) numero = Convert.ToInt32(loDatos.Rows[0]["numero"]);
                }
                numero = numero + 1;
                // The list is rebuilt because the insert also needs @numero and @data.
                laParams = new List<DB.QueryParams>() {
                new DB.QueryParams("@empresa".Trim(), tcEmpresa.Trim(),System.Data.SqlDbType.NVarChar),
                new DB.QueryParams("@ejercicio".Trim(), tcEjercicio.Trim(),System.Data.SqlDbType.NVarChar),
                new DB.QueryParams("@numero".Trim(), Convert.ToString(numero).Trim(),System.Data.SqlDbType.Int),
                new DB.QueryParams("@data".Trim(), tcData.Trim(),System.Data.SqlDbType.NVarChar),
                };

                string lcSQLInsert = @"INSERT INTO " + DB.SQLDatabase("COMUNES", "EXPENSES") + @" (empresa, ejercicio, numero, fecha, data) VALUES (@empresa, @ejercicio, @numero, GETDATE(), @data)";
                DB.SQLExecParams(lcSQLInsert, laParams);
            }

            // This runs whether or not the read succeeded.
            FUNCTIONS._DisposeDatatable(loDatos);

        }
        #endregion
    }
}
