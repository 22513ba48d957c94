// Written from its callers (frmUltimasComprasProveedor, frmUltimasVentasCliente and the
// last-delivery-note forms do new Ejercici(year + "|" + group) and read _Campo("PERIODOINI") and
// _Campo("PERIODOFIN")): one
// row of the group's EJERCICI table (the COMU<group> database, as the other readers of that table
// name it; without a group, the session's COMUNES), keyed by "year|group".
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Ejercicio de un grupo de empresas (tabla EJERCICI).
    /// </summary>
    public class Ejercici
    {
        private readonly DataRow _drEjercicio;

        public Ejercici(string tcClave)
        {
            string[] laClave = (tcClave ?? "").Split('|');
            string lcAny = laClave[0].Trim();
            string lcGrupo = laClave.Length > 1 ? laClave[1].Trim() : "";

            // Without a group (the program leaves wc_grupo blank), the session's common database.
            string lcTabla = string.IsNullOrWhiteSpace(lcGrupo) ? DB.SQLDatabase("COMUNES", "EJERCICI") : DB.SQLDatabaseReal("COMU" + lcGrupo, "EJERCICI");
            DataTable ldtEjercicio = new DataTable();
            if (DB.SQLExecParams("SELECT * FROM " + lcTabla + " WHERE [ANY] = @any", ref ldtEjercicio,
                                 new List<DB.QueryParams> { new DB.QueryParams("@any", lcAny, SqlDbType.NVarChar) }) && ldtEjercicio.Rows.Count > 0)
            {
                _drEjercicio = ldtEjercicio.Rows[0];
            }
        }

        /// <summary>
        /// Valor de un campo del ejercicio; null when the year was not found or has no such field.
        /// </summary>
        public object _Campo(string tcNombreCampo)
        {
            if (_drEjercicio == null || !_drEjercicio.Table.Columns.Contains(tcNombreCampo)) return null;
            return _drEjercicio[tcNombreCampo];
        }
    }
}
