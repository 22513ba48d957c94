/*
 * Command that tells whether a listing screen allows a scheduled task to be created, by reading
 * the tarea flag of the screen's LISTADOS row in the module. The screen name is trimmed and
 * upper-cased before it is matched against pantalla. The first module whose query returns a row
 * sets salir, so Exit reports true, and Return gives the flag.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.db;

namespace CallaBex.S50.Addons
{
    class PermitirCrearTareaProgramadaCommand : Command
    {
        /// <summary>
        /// Defaults to false and is set only when a matching row is found.
        /// </summary>
        private bool lRet;
        private bool salir = false;
        public PermitirCrearTareaProgramadaCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "PermitirCrearTareaProgramada";
        }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            string connection = modulo._NombreConexion;
            string tProgram = modulo._Nombre;
            string tcListado = parameters[0].ToString();
            DataTable ldtListados = parameters[1] as DataTable;

            if (DB._SQLExisteTablaBBDD(connection, "LISTADOS"))
            {

                // The query uses tProgram, the module's name, as the database alias, while the
                // table check uses the connection name.
                string sql = "SELECT * \r\n" +
                            "                                FROM " + DB.SQLDatabase(tProgram, "listados") + " \r\n" +
                            "                                WHERE pantalla = " + DB.SQLString(tcListado.Trim().ToUpper()) + "";

                if (DB.SQLExec(sql, ref ldtListados) && ldtListados != null && ldtListados.Rows.Count > 0)
                {
                    // When the tarea column is absent the answer is false. A DBNull value in that
                    // column also gives false.
                    lRet = ldtListados.Columns.Contains("tarea") && ldtListados.Rows[0]["tarea"] != DBNull.Value ? Convert.ToBoolean(ldtListados.Rows[0]["tarea"]) : false;
                    // salir is set even when tarea is false, so a row that is found ends with Exit
                    // true whatever the answer is.
                    salir = true;
                }
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(string), typeof(DataTable) });
        }

        protected override bool Exit()
        {
            return salir;
        }

        protected override object Return(params object[] parameters)
        {
            return lRet;
        }
    }
}
