// Written from its callers (ControlUsers, through IControlUsersDA): the open sessions of the
// program, the CONNECT table of the main common database (one row a session, with the columns
// Usuario.Save writes: NOMBRE, TERMINAL, LINEA, CLINAME, HORA, VERSION, PROGRAMA, RAZON...).
using System.Collections.Generic;
using System.Data;
using brinoria.db;

namespace brinoria.usuario.DataAccess
{
    public class ControlUsersDA : IControlUsersDA
    {
        /// <summary>Every session of the common database tcComunes.</summary>
        public bool _CargarRegistrosTabla(string tcComunes, ref DataTable ldtRegistros)
        {
            return DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(tcComunes, "CONNECT") + " ORDER BY linea", ref ldtRegistros);
        }

        /// <summary>Closes the session of the row (its line, user and terminal); tnFilas, the rows removed.</summary>
        public bool _Delete(string tcComunes, ControlUserList toControl, ref int tnFilas)
        {
            int lnFilas;
            bool llOk = DB.SQLExecParams("DELETE FROM " + DB.SQLDatabaseReal(tcComunes, "CONNECT") + " WHERE linea = @linea AND nombre = @nombre AND terminal = @terminal",
                out lnFilas, new List<DB.QueryParams>
                {
                    new DB.QueryParams("@linea", toControl.Linea.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@nombre", toControl.Usuario, SqlDbType.VarChar),
                    new DB.QueryParams("@terminal", toControl.Terminal, SqlDbType.VarChar)
                });
            tnFilas = lnFilas;
            return llOk;
        }
    }
}
