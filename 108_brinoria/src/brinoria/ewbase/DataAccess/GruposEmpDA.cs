/*
 * Reads and maintains company groups stored in ZALLAVIASYS's gruposemp, together with the exercise
 * tables in each group's common database. The listing methods are iterators, so their query runs
 * again each time the result is enumerated. When the query fails or returns no rows, they yield a
 * single null item instead of nothing. Updates that take caller values pass them as parameters
 * through SQLExecParams.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.ewbase.DataAccess
{
	public class GruposEmpDA : BaseDA, IGruposEmpDA
    {
		public void SaveBackupConfigGrupo(string grupo, string backupConfig)
		{
			List<IQueryParams> queryParams = new List<IQueryParams>();

			queryParams.Add(new QueryParams("@backupconfig", backupConfig, SqlDbType.NVarChar));
			queryParams.Add(new QueryParams("@grupo", grupo, SqlDbType.NVarChar));

			SQLExecParams("UPDATE " + SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " SET bck_cfg = @backupconfig WHERE CODIGO = @grupo", queryParams);
		}

		public IEnumerable<DatosGruposempDTO> ObtenerDatosDeGruposemp()
        {
            // Each group's common database name is built as 'COMU' plus CODIGO. EXISTE is 1 only
            // when a database with that name appears in sys.databases, compared under the same
            // collation on both sides.
            string query = "SELECT CODIGO, NOMBRE, 'COMU'+CODIGO AS COMUNES, CODPRIPAL, CAST((CASE LEN(COALESCE(db.name,'')) WHEN 0 THEN 0 ELSE 1 END) as bit) as EXISTE " + Environment.NewLine
            + "FROM  ZALLAVIASYS..gruposemp ge " + Environment.NewLine
            + "LEFT JOIN [master].sys.databases db on db.name COLLATE Modern_Spanish_CI_AS = 'COMU'+CODIGO COLLATE Modern_Spanish_CI_AS ";
            DataTable dt = new DataTable();



            if (SQLExec(query, ref dt) && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    DatosGruposempDTO dto = new DatosGruposempDTO()
                    {
                        Codigo = Convert.ToString(dr["CODIGO"]).TrimEnd(),
                        Nombre = Convert.ToString(dr["NOMBRE"]).TrimEnd(),
                        Comunes = Convert.ToString(dr["COMUNES"]).TrimEnd(),
                        CodigoPrincipal = Convert.ToString(dr["CODPRIPAL"]).TrimEnd(),
                        Existe = Convert.ToBoolean(dr["EXISTE"])
                    };
                    yield return dto;
                }
            }
            else
            {
                yield return null;
            }
        }

        /// <summary>
        /// Returns the groups sharing the current group's CodigoPrincipal, including the current
        /// group itself. For groups A and B with principal P and C with principal Q, grupoActual A
        /// gives A and B. The underlying query runs twice here, once for each enumeration.
        /// </summary>
        public IEnumerable<DatosGruposempDTO> ObtenerDatosDeGruposemp(string grupoActual)
        {
            var grupos = ObtenerDatosDeGruposemp();
            var grupoPrincipal = grupos.FirstOrDefault(x => x.Codigo == grupoActual);
            string codigoPrincipal = grupoPrincipal.CodigoPrincipal;
            return grupos.Where(x => x.CodigoPrincipal == codigoPrincipal).ToList();
        }

        /// <summary>
        /// Only groups whose common database exists add a branch. Each branch tags its rows with
        /// the common database name, so callers can tell which group an exercise belongs to.
        /// </summary>
        public IEnumerable<DatosEjerciciosDTO> ObtenerDatosEjercicios(IEnumerable<DatosGruposempDTO> grupos)
        {
            DataTable dt = new DataTable();

            string query = "";
            string unionAll = "";
            foreach (DatosGruposempDTO grupo in grupos)
            {
                if (!grupo.Existe.Equals(false))
                {
                    query += unionAll;
                    query += "SELECT '" + grupo.Comunes + "' as COMUNES, [ANY] AS EJERCICIO, PREDET AS PREDETERMINADO FROM " + SQLDatabaseReal(grupo.Comunes, "EJERCICI") + " ";
                    unionAll = " UNION ALL " + Environment.NewLine;
                }
            }

            if (SQLExec(query, ref dt) && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    DatosEjerciciosDTO dto = new DatosEjerciciosDTO
                    {
                        Comunes = Convert.ToString(dr["COMUNES"]).TrimEnd(),
                        Ejercicio = Convert.ToString(dr["EJERCICIO"]).TrimEnd(),
                        Predeterminado = Convert.ToBoolean(dr["PREDETERMINADO"])
                    };
                    yield return dto;
                }

            }
            else
            {
                yield return null;
            }
        }

        /// <summary>
        /// Clears PREDET on every exercise, then sets it on the matching one. This order leaves at
        /// most one default. If no row matches, no exercise stays default.
        /// </summary>
        public void PredeterminarEjercicio(DatosEjerciciosDTO ejercicio)
        {
            if (ejercicio == null)
            {
                return;
            }

            List<IQueryParams> queryParams = new List<IQueryParams>();
            queryParams.Add(new QueryParams("@ejercicio", ejercicio.Ejercicio ?? string.Empty, SqlDbType.NVarChar));

            SQLExec("UPDATE " + SQLDatabaseReal(ejercicio.Comunes, "EJERCICI") + " SET PREDET= 0 ");
            SQLExecParams("UPDATE " + SQLDatabaseReal(ejercicio.Comunes, "EJERCICI") + " SET PREDET= 1 WHERE [ANY] = @ejercicio", queryParams);
        }

        /// <summary>
        /// A blank code returns without deleting anything.
        /// </summary>
        public void Delete(string codigoGrupo)
        {
            if (string.IsNullOrWhiteSpace(codigoGrupo))
            {
                return;
            }

            List<IQueryParams> queryParams = new List<IQueryParams>();
            queryParams.Add(new QueryParams("@grupo", codigoGrupo, SqlDbType.NVarChar));

            SQLExecParams("DELETE FROM " + SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " WHERE CODIGO= @grupo", queryParams);
        }

        
        /// <summary>
        /// Returns the valor rows of the GRUPO_DEMO variable from the given database's VARIABLE
        /// table. The table is empty when the variable is absent or the query fails.
        /// </summary>
        public DataTable GrupoDemo(string tcCodigoGrupo)
        {
            DataTable dt = new DataTable();

            string query = "SELECT valor FROM " + SQLDatabaseReal(tcCodigoGrupo, "VARIABLE") + " WHERE variable = 'GRUPO_DEMO'";

            SQLExec(query, ref dt);

            return dt;

        }
    }


    /// <summary>
    /// Comunes is the derived common database name. Existe tells whether that database is present
    /// on the server.
    /// </summary>
    public class DatosGruposempDTO
    {
        public string Codigo { get;set;}
        public string Nombre { get; set; }
        public string Comunes { get; set; }
        public string CodigoPrincipal { get; set; }
        public bool Existe { get; set; }
    }

    /// <summary>
    /// Identifies one exercise by its common database and the ANY value, with its default flag.
    /// </summary>
    public class DatosEjerciciosDTO
    {
        public string Comunes { get; set; }
        public string Ejercicio { get;set; }
        public bool Predeterminado { get; set; }

    }
}
