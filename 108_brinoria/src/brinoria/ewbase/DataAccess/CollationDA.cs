/*
 * Finds char columns registered in "config" tables whose length or collation differs from the
 * principal definition of the same key, and can fix collations. ObtenerConexionAddons and
 * ObtenerConexionEjercicios list the databases that exist on the server and flag those with a
 * config table. GetQueryCamposAmpliablesPorTipo builds one UNION ALL query over those config
 * tables and the INFORMATION_SCHEMA char columns. GetQueryCamposAmpliablesIncorrectos pairs
 * non-principal rows with principal rows by CLAVE. ContieneCamposAmpliablesIncorrectos runs that
 * query and splits the mismatches into two lists, and ModificarCollation consumes the collation
 * list.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.ewbase.DataAccess
{
	public class CollationDA : BaseDA, ICollationDA
	{
		public IEnumerable<DatabaseDTO> ObtenerConexionAddons()
		{
			// The join with sys.databases keeps only modules whose named database exists on the
			// server. Both sides are forced to Modern_Spanish_CI_AI so the comparison ignores case
			// and accents and avoids a collation conflict between databases.
			string query = "SELECT NOMBRE, NOM_CONEX AS CONEXION, CAST(0 AS BIT) AS CONFIG FROM "
				+ SQLDatabase("COMUNES", "MODULOS")
				+ " INNER JOIN SYS.databases ON NOM_CONEX COLLATE Modern_Spanish_CI_AI = name COLLATE Modern_Spanish_CI_AI WHERE NOMBRE!='' AND NOM_CONEX!=''";

			var dt = new DataTable();
			var list = new List<DatabaseDTO>();
			if (SQLExec(query, ref dt) && dt.Rows.Count > 0)
			{
				foreach (DataRow row in dt.Rows)
				{
					// CONFIG was selected as a constant 0 bit only to create the column. Here it
					// is overwritten per row with whether that database has a "config" table, and
					// later only flagged databases contribute config rows.
					row["CONFIG"] = SQLExisteTabla("config", row["CONEXION"].ToString());
					list.Add(new DatabaseDTO(row));
				}
			}

			return list;
		}

		public IEnumerable<DatabaseDTO> ObtenerConexionEjercicios()
		{
			// Every exercise database gets the literal name GESTION. When the principal query is
			// built, one of them is chosen among these same-named entries.
			string query = "SELECT 'GESTION' AS NOMBRE, CONEXION, CAST(0 AS BIT) AS CONFIG FROM "
				+ SQLDatabase("COMUNES", "EJERCICI")
				+ " INNER JOIN SYS.databases ON CONEXION COLLATE Modern_Spanish_CI_AI = name COLLATE Modern_Spanish_CI_AI WHERE CONEXION!=''";

			var dt = new DataTable();
			var list = new List<DatabaseDTO>();
			if (SQLExec(query, ref dt) && dt.Rows.Count > 0)
			{
				foreach (DataRow row in dt.Rows)
				{
					row["CONFIG"] = SQLExisteTabla("config", row["CONEXION"].ToString());
					list.Add(new DatabaseDTO(row));
				}
			}

			return list;
		}

		public string GetQueryCamposAmpliablesIncorrectos(IEnumerable<DatabaseDTO> conexiones)
		{
			// Builds the non-principal rows as CAMPOS and the principal rows as MAESTROS, joins
			// them on CLAVE, and keeps rows whose length or collation differs. The PPAL* aliases
			// are the columns ConfigFieldDTO reads as the expected values.
			return ""
				+ "SELECT CAMPOS.*,MAESTROS.CLAVE AS PPALCLAVE, MAESTROS.DB AS PPALDB, MAESTROS.FICHERO AS PPALTABLA, MAESTROS.NOMBRE AS PPALCAMPO, MAESTROS.LONGITUD AS PPALLONG, MAESTROS.COLLATION AS PPALCOLLATION "
				+ Environment.NewLine
				+ "FROM (" + Environment.NewLine + GetQueryCamposAmpliablesPorTipo(conexiones, false)
				+ Environment.NewLine + ") AS CAMPOS "
				+ Environment.NewLine
				+ "LEFT JOIN (" + Environment.NewLine + GetQueryCamposAmpliablesPorTipo(conexiones, true) + Environment.NewLine + ") AS  MAESTROS "
				+ "ON CAMPOS.CLAVE = MAESTROS.CLAVE  "
				+ Environment.NewLine
				+ "WHERE CAMPOS.LONGITUD != MAESTROS.LONGITUD OR CAMPOS.COLLATION != MAESTROS.COLLATION "
				+ Environment.NewLine;
		}

		public string GetQueryCamposAmpliablesPorTipo(IEnumerable<DatabaseDTO> conexiones, bool principal)
		{
			var listaConfigConexiones = conexiones.Where(x => x.Config).ToList();
			string queryConfigDeConexiones = "";
			string unionAll = "";
			queryConfigDeConexiones += "SELECT CONFIGURACIONES.*, INFO.CONEXION, INFO.LONGITUD, INFO.COLLATION FROM (" + Environment.NewLine;
			foreach (DatabaseDTO conexion in listaConfigConexiones)
			{
				var configMaxLongQuery = "MINLONG, MAXLONG, DEFECTO, IZQDER ";
				// Config tables without a maxlong column get constant placeholders, so every UNION
				// ALL branch returns the same column list.
				if (!DB.SQLExisteCampo(conexion.Nombre, "config", "maxlong"))
				{
					configMaxLongQuery = "0 AS MINLONG, 0 AS MAXLONG, ''  AS DEFECTO, 1 AS IZQDER";
				}
				queryConfigDeConexiones += unionAll + "SELECT CLAVE, DB, PRINCIPAL, FICHERO, NOMBRE, " + configMaxLongQuery + " FROM "
					+ SQLDatabase(conexion.Nombre, "CONFIG") + " " + Environment.NewLine;
				unionAll = " UNION ALL " + Environment.NewLine;
			}
			queryConfigDeConexiones += ") AS CONFIGURACIONES " + Environment.NewLine;
			unionAll = "";
			queryConfigDeConexiones += "INNER JOIN (" + Environment.NewLine;
			var conexionesParaEsquemas = new List<DatabaseDTO>(conexiones);
			// For the principal query, GESTION entries are sorted descending by Conexion and only
			// the first is kept for schema lookups. With Conexion values E1 and E2, E2 stays and
			// E1 is removed. Removal matches by reference, which works because
			// conexionesParaEsquemas holds the same instances.
			if (principal)
			{
				var gestiones = conexiones.Where(x => x.Nombre == "GESTION").OrderByDescending(c => c.Conexion).ToList();
				DatabaseDTO gestionPrincipal = gestiones.FirstOrDefault();
				gestiones.Remove(gestionPrincipal);
				gestiones.ForEach(g => conexionesParaEsquemas.Remove(g));
			}

            foreach (DatabaseDTO conexion in conexionesParaEsquemas)
            {
                queryConfigDeConexiones += unionAll + "SELECT '" + conexion.Nombre
                    + "' AS DB, '" + conexion.Conexion
                    + "' AS CONEXION, TABLE_NAME as TABLA, COLUMN_NAME AS CAMPO, CHARACTER_MAXIMUM_LENGTH as LONGITUD, COLLATION_NAME as COLLATION FROM ["
                    + conexion.Conexion + "].INFORMATION_SCHEMA.COLUMNS WHERE DATA_TYPE = 'char' " + Environment.NewLine;
                unionAll = " UNION ALL " + Environment.NewLine;
            }
            // Table and column names are matched case- and accent-insensitively, while DB must
            // match exactly.
            queryConfigDeConexiones += ") AS INFO on info.TABLA = CONFIGURACIONES.FICHERO  COLLATE Modern_Spanish_CI_AI " +
                                       " and info.CAMPO = CONFIGURACIONES.NOMBRE COLLATE Modern_Spanish_CI_AI" +
                                       " AND INFO.DB = CONFIGURACIONES.DB " + Environment.NewLine;
			// Keeps only rows with the requested PRINCIPAL flag. It drops a DB named VISTAS, DBs
			// ending in "_V" and tables starting with "V_".
			queryConfigDeConexiones += "WHERE PRINCIPAL = " + (principal ? "1" : "0")
				+ " AND UPPER(CONFIGURACIONES.DB)!= 'VISTAS' and right(ltrim(rtrim(CONFIGURACIONES.DB)),2) != '_V' and left(ltrim(rtrim(FICHERO)), 2) != 'V_' " + Environment.NewLine;
            return queryConfigDeConexiones;
        }

	    /// <summary>
	    /// For each addon config, clears PRINCIPAL on every key that is already principal in the
	    /// common config, so that only the common config marks that key principal. Does nothing
	    /// when there are no addons or the common connection is null.
	    /// </summary>
	    public void CorregirCamposPrincipalesInconsistentes(DatabaseDTO conexionComunes, IEnumerable<DatabaseDTO> conexionesAddons)
	    {
			if (conexionesAddons.Any() && conexionComunes != null)
			{
				foreach (var conexion in conexionesAddons)
				{
					string upd = "UPDATE "+ SQLDatabase(conexion.Nombre, "CONFIG") + " SET PRINCIPAL = 0 WHERE PRINCIPAL = 1 AND CLAVE IN (SELECT CLAVE FROM "+ SQLDatabase(conexionComunes.Nombre, "CONFIG") + " WHERE PRINCIPAL = 1)"; 
					SQLExec(upd);
				}
			}
		}

		/// <summary>
		/// Both out lists start empty, so callers never receive null. Returns true only when the
		/// query succeeds and returns rows. One field can appear in both lists if its length and
		/// collation both differ.
		/// </summary>
		public bool ContieneCamposAmpliablesIncorrectos(IEnumerable<DatabaseDTO> listaConexiones, out IEnumerable<ConfigFieldDTO> erroneosPorCollation, out IEnumerable<ConfigFieldDTO> erroneosPorLongitud)
		{
			erroneosPorCollation = new List<ConfigFieldDTO>();
            erroneosPorLongitud = new List<ConfigFieldDTO>();
			var dt = new DataTable();
			string query = GetQueryCamposAmpliablesIncorrectos(listaConexiones);
			if (SQLExec(query, ref dt) && dt.Rows.Count > 0)
			{
				var camposConErrores = new List<ConfigFieldDTO>();
				dt.AsEnumerable().Cast<DataRow>().ToList().ForEach(row => camposConErrores.Add(new ConfigFieldDTO(row)));
                erroneosPorLongitud = camposConErrores.Where(x => x.Longitud != x.LongitudEsperada).ToList();
                erroneosPorCollation = camposConErrores.Where(x => x.Collation != x.CollationEsperado).ToList();
				return true;
			}

			return false;
		}

        /// <summary>
        /// Each column is redefined as char with its current Longitud and the expected collation,
        /// so only the collation changes. For example, Longitud 10 with expected
        /// Modern_Spanish_CI_AI gives "ALTER COLUMN NOMBRE char(10) COLLATE Modern_Spanish_CI_AI".
        /// </summary>
        public void ModificarCollation(IEnumerable<ConfigFieldDTO> erroneosPorCollation)
        {
            if (erroneosPorCollation != null && erroneosPorCollation.Any())
            {
                foreach (ConfigFieldDTO row in erroneosPorCollation) { 
                    string query = "ALTER TABLE " + SQLDatabaseReal(row.Conexion, row.Fichero) + " "
                        + string.Format("ALTER COLUMN {0} char({1}) COLLATE {2} ", row.Nombre, row.Longitud, row.CollationEsperado);
                    SQLExec(query);
                }
            }
        }

        public Boolean ContieneDatos(ConfigFieldDTO campo)
        {
			// Starts as true, so a failed query or an empty result reports that data is present.
			bool contieneDatos = true;

			// COALESCE turns NULL into '', so only non-empty values are counted. Because SQL
			// Server ignores trailing spaces when comparing strings, values made only of blanks
			// also count as empty.
			string query = "SELECT COUNT("+ campo.Nombre + ") AS CONTA FROM " + SQLDatabaseReal(campo.Conexion, campo.Fichero) + " WHERE COALESCE(" + campo.Nombre + ",'') != '' ";

			DataTable dt = new DataTable();

			if (SQLExec(query, ref dt) && dt.Rows.Count > 0)
			{
				if (Convert.ToInt32(dt.Rows[0]["CONTA"]) > 0)
				{
					contieneDatos = true;
				}
				else
				{
					contieneDatos = false;
				}
			}

			return contieneDatos;
		}

	}
}
