/*
 * Checks whether any company group's COMU database already has an EJERCICI row whose conexion
 * column equals a given target database name. _GetGruposEmp reads the group codes from the
 * gruposemp table, and _GetExistRecord turns each code into a database name and runs one
 * parameterized query per group until a row turns up. The target name itself comes from the loaded
 * configuration through _GetDestinoDatabase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using System.Data;

namespace CallaBex.S50.NuevoEjercicio.DataAccess
{
    public class EjercicioDA : Interficies.IEjercicioDA
    {
        /// <summary>
        /// Reads the destination name from Config._oDatos, so that configuration must already be
        /// loaded, and trims it before returning.
        /// </summary>
        public string _GetDestinoDatabase()
        {
            return Config._oDatos._BdDestino.Trim();
        }
        /// <summary>
        /// Returns false when there are no groups or no group has a match, and true as soon as the
        /// first group matches, skipping the rest.
        /// </summary>
        public bool _GetExistRecord(string cBdDestino)
        {
            bool _exists = false;
            List<string> _lstGruposEmp = _GetGruposEmp();
            if (_lstGruposEmp != null && _lstGruposEmp.Count > 0)
            {
                foreach (string gpEmp in _lstGruposEmp)
                {
                    // TrimEnd drops trailing padding from the code, so a code "01  " queries
                    // database "COMU01".
                    string cBdOrigen = "COMU" + gpEmp.TrimEnd();
                    List<DB.QueryParams> lstParametrosQuery = new List<DB.QueryParams>();
                    lstParametrosQuery.Add(new brinoria.db.DB.QueryParams("@conexion", Convert.ToString(cBdDestino.Trim()), SqlDbType.Char));
                    string where = "conexion = @conexion";
                    string consulta = "SELECT * FROM " +
                                                DB.SQLDatabase(cBdOrigen, "EJERCICI") + @" 
                                               WHERE " + where;
                    DataTable dt = new DataTable();
                    // The call's return value is not checked; a null or empty table just counts as
                    // no match.
                    DB.SQLExecParams(consulta, out dt, lstParametrosQuery, timeout: 0);
                    _exists = dt != null && dt.Rows.Count > 0;
                    if (_exists)
                        break;
                }                
            }
            return _exists;
        }

        /// <summary>
        /// Returns an empty list, never null, when the query yields no rows.
        /// </summary>
        public List<string> _GetGruposEmp()
        {
            List<string> _lstGruposEmp = new List<string>();
            string consulta = "SELECT codigo FROM [ZALLAVIASYS].[dbo].[gruposemp]";
            DataTable _dtGruposEmp = new DataTable();
            DB.SQLExec(consulta, out _dtGruposEmp, timeout: 0);
            if (_dtGruposEmp != null && _dtGruposEmp.Rows.Count > 0)
            {
                _lstGruposEmp = _dtGruposEmp.AsEnumerable().Select(dr => dr["codigo"].ToString()).ToList();                
            }
            return _lstGruposEmp;
        }
    }
}
