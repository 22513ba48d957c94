/*
 * Reads and writes rows of ZALLAVIASYS CTRLGRUPOS, whose COMUNES column holds COMU plus a group
 * code. Delete, Existe and Get build that name from the code and match it through a parameter, and
 * each rejects a blank code before any query. NextId computes the next ID, and NuevoRegistro
 * inserts a row with its values written as SQL literals.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.ewbase.DataAccess
{
    /// <summary>
    /// Access to the group control records in ZALLAVIASYS, keyed by the common database name "COMU"
    /// plus the group code.
    /// </summary>
    public class CtrlgruposDA : BaseDA, ICtrlgruposDA
    {
        /// <summary>
        /// COALESCE turns the null MAX of an empty table into 1; otherwise the result is MAX + 1,
        /// e.g. 41 gives 42. A failed query also returns 1, and two calls made before an insert
        /// return the same number.
        /// </summary>
        public int NextId()
        {
            DataTable tdtDatos = new DataTable();

            if (SQLExec("SELECT CAST(COALESCE(MAX(ID) + 1,1) as INT) as NEWID FROM " + SQLDatabaseReal("ZALLAVIASYS", "CTRLGRUPOS") + " ", ref tdtDatos))
            {
                return Convert.ToInt32(tdtDatos.Rows[0]["NEWID"]);
            }

            return 1;
        }

        public void Delete(string codigoGrupo)
        {
            // A blank or null code returns at once, so no row named just COMU is ever deleted.
            if (String.IsNullOrWhiteSpace(codigoGrupo))
            {
                return;
            }

            List<IQueryParams> parameters = new List<IQueryParams>()
            {
                new QueryParams("@comunes", "COMU" + codigoGrupo, SqlDbType.NVarChar),
            };

            SQLExecParams("delete from " + SQLDatabaseReal("zallaviasys", "ctrlgrupos") + " where comunes=@comunes", parameters);
        }

        public bool Existe(string codigoGrupo)
        {
            if (String.IsNullOrWhiteSpace(codigoGrupo))
            {
                return false;
            }

            DataTable tdtCampos = new DataTable();

            List<IQueryParams> parameters = new List<IQueryParams>()
            {
                new QueryParams("@comunes", "COMU" + codigoGrupo, SqlDbType.NVarChar),
            };

            // The && skips reading Rows[0] when the query fails; on success COUNT(*) always yields
            // exactly one row.
            return SQLExecParams("SELECT COUNT(*) as CONTA FROM " + SQLDatabaseReal("zallaviasys", "ctrlgrupos") + " where comunes=@comunes", ref tdtCampos, parameters) && Convert.ToInt32(tdtCampos.Rows[0]["CONTA"]) > 0;
        }

        public DataTable Get(string codigoGrupo)
        {
            // Returns null for a blank code but a table, possibly with no rows, otherwise, so
            // callers must handle both.
            if (String.IsNullOrWhiteSpace(codigoGrupo))
            {
                return null;
            }

            DataTable tdtCampos = new DataTable();

            List<IQueryParams> parameters = new List<IQueryParams>()
            {
                new QueryParams("@comunes", "COMU" + codigoGrupo, SqlDbType.NVarChar),
            };

            SQLExecParams("SELECT * FROM " + SQLDatabaseReal("zallaviasys", "ctrlgrupos") + " where comunes=@comunes", ref tdtCampos, parameters);

            return tdtCampos;
        }

        public void NuevoRegistro(string id, string tipo, string nombreBdComunes, string detalle, string validCheck, string created)
        {
            // Every value, id included, passes through SQLString and is spliced into the INSERT in
            // the order of the column list; SQLExec's result is not returned to the caller.
            string llComandoSQL = " INSERT INTO " + SQLDatabaseReal("ZALLAVIASYS", "CTRLGRUPOS") + " (ID, TIPO, COMUNES, DETALLE, VALIDCHECK, CREATED) " +
                 " VALUES (" + SQLString(id) + "," +
                 SQLString(tipo) + "," +
                 SQLString(nombreBdComunes) + "," +
                 SQLString(detalle) + "," +
                 SQLString(validCheck) + "," +
                 SQLString(created) + ")";

            SQLExec(llComandoSQL);
        }
    }
}
