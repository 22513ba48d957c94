/*
 * Writes entries to the SN_SINCLOG table, one row per call, numbered per company. Each method
 * first reads the company's highest id and derives the next one. It then inserts a row whose id is
 * computed again by SQL as MAX(id)+1 under UPDLOCK, HOLDLOCK, so the stored id comes from the
 * insert itself. The variants differ in which columns they fill and, for the service variants,
 * which database they target. _CreateSincLogRecord also reads back the new row's guid_id and
 * returns it. In every method, if the first query fails, nothing is inserted.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;

namespace CallaBex.S50.SageNetwork.DataAccess
{
	public static class SageNetworkLogDA
	{
		/// <summary>
		/// Fills every column except service and sync info and returns nothing, so the caller
		/// cannot tell whether the insert succeeded.
		/// </summary>
		public static void _Log(string tcEmpresa, int tnTipoSinc, string tcSyncTaskId, string tcAttachmentId, int tnResultado, string tcDescripcion, string tcIdList)
		{
			int id;

			// Numbering is MAX(id)+1 per company; the insert recomputes it under lock in the same
			// statement, so two writers for the same company get distinct ids.
			List<DB.QueryParams> parametros = new List<DB.QueryParams>
			{
				new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar)
			};

			// Obtener el último Id del sincronizador para la empresa activa
			string sSql = $"SELECT MAX(id) AS id FROM {DB.SQLDatabase("GESTION", "SN_SINCLOG")} WHERE empresa = @empresa";

			DataTable oDT = new DataTable();

			// If this lookup fails, the method skips the insert and only disposes the table, so
			// the entry is dropped without notice.
			if (DB.SQLExecParams(sSql, ref oDT, parametros, 0, false))
			{
				if (oDT != null && oDT.Rows.Count > 0)
				{
					// MAX over no rows for the company yields NULL, so id becomes 0 and then 1.
					// With an existing maximum of 7, id becomes 8.
					if (oDT.Rows[0]["id"] != DBNull.Value)
					{
						id = Convert.ToInt32(oDT.Rows[0]["id"]);
					}
					else
					{
						id = 0;
					}

					id++;
				}
				else
				{
					// Reached only if the table is null or empty. A MAX query without GROUP BY
					// returns one row, so the NULL branch above is the usual first-entry path.
					id = 1;
				}

				// A new list replaces the one holding only @empresa. @id carries the value derived
				// above, while the INSERT text computes its own id.
				parametros = new List<DB.QueryParams>()
				{
					new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar),
					new DB.QueryParams("@id", Convert.ToString(id), SqlDbType.Int),
					new DB.QueryParams("@tiposinc", Convert.ToString(tnTipoSinc), SqlDbType.Int),
					new DB.QueryParams("@synctaskid", tcSyncTaskId, SqlDbType.NVarChar),
					new DB.QueryParams("@attachmentid", tcAttachmentId, SqlDbType.NVarChar),
					new DB.QueryParams("@resultado", Convert.ToString(tnResultado), SqlDbType.Int),
					new DB.QueryParams("@descripcion", tcDescripcion, SqlDbType.NVarChar),
					new DB.QueryParams("@idlist", tcIdList, SqlDbType.NVarChar)
				};

				// Selecting from the same table WITH (UPDLOCK, HOLDLOCK) keeps range locks on the
				// company's rows until the statement ends. A concurrent insert for the same
				// company therefore waits, then sees the new maximum.
				sSql = $"INSERT INTO {DB.SQLDatabase("GESTION", "SN_SINCLOG")} (empresa, id, tiposinc, resultado, descrip, idlist, synctaskid, attachmtid) SELECT @empresa, ISNULL(MAX(id), 0) + 1, @tiposinc, @resultado, @descripcion, @idlist, @synctaskid, @attachmentid FROM {DB.SQLDatabase("GESTION", "SN_SINCLOG")} WITH (UPDLOCK, HOLDLOCK) WHERE empresa = @empresa";

				DB.SQLExecParams(sSql, parametros);
			}

			// Runs whether or not the lookup succeeded.
			FUNCTIONS._DisposeDatatable(oDT);
		}

		/// <summary>
		/// Creates a row with only type, description and id list, and returns its guid_id trimmed.
		/// It returns an empty string when no row is found. guid_id is not in the insert column
		/// list, so its value is not set by this method.
		/// </summary>
		public static string _CreateSincLogRecord(string tcEmpresa, int tnTipoSinc, string tcDescripcion, string tcIdList)
		{
			int id;
			string guid_ref = string.Empty;

			List<DB.QueryParams> parametros = new List<DB.QueryParams>
			{
				new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar)
			};

			// Obtener el último Id del sincronizador para la empresa activa
			string sSql = $"SELECT MAX(id) AS id FROM {DB.SQLDatabase("GESTION", "SN_SINCLOG")} WHERE empresa = @empresa";

			DataTable oDT = new DataTable();

			if (DB.SQLExecParams(sSql, ref oDT, parametros, 0, false))
			{
				if (oDT != null && oDT.Rows.Count > 0)
				{
					if (oDT.Rows[0]["id"] != DBNull.Value)
					{
						id = Convert.ToInt32(oDT.Rows[0]["id"]);
					}
					else
					{
						id = 0;
					}

					id++;
				}
				else
				{
					id = 1;
				}

				parametros = new List<DB.QueryParams>()
				{
					new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar),
					new DB.QueryParams("@id", Convert.ToString(id), SqlDbType.Int),
					new DB.QueryParams("@tiposinc", Convert.ToString(tnTipoSinc), SqlDbType.Int),
					new DB.QueryParams("@descripcion", tcDescripcion, SqlDbType.NVarChar),
					new DB.QueryParams("@idlist", tcIdList, SqlDbType.NVarChar)
				};

				sSql = $"INSERT INTO {DB.SQLDatabase("GESTION", "SN_SINCLOG")} (empresa, id, tiposinc, descrip, idlist) OUTPUT inserted.id SELECT @empresa, ISNULL(MAX(id), 0) + 1, @tiposinc, @descripcion, @idlist FROM {DB.SQLDatabase("GESTION", "SN_SINCLOG")} WITH (UPDLOCK, HOLDLOCK) WHERE empresa = @empresa";

				// Reset clears both the rows and the columns left by the MAX query, so the OUTPUT
				// result is read into a fresh table with its own id column.
				oDT.Reset();
				if (DB.SQLExecParams(sSql, ref oDT, parametros, 0, false) && oDT.Rows.Count > 0)
				{
					// Index 1 is @id. Overwriting it with the id the insert actually wrote keeps
					// the guid lookup below on this row, even if another writer moved the maximum
					// between the two statements. If the insert returns no row, the precomputed id
					// stays.
					parametros[1] = new DB.QueryParams("@id", Convert.ToString(oDT.Rows[0]["id"]), SqlDbType.Int);
				}
			}

			// Obtenemos el GUID_ID resultante
			oDT.Reset();

			// Looks the row up by company and by whatever @id holds at this point.
			sSql = $"SELECT guid_id FROM {DB.SQLDatabase("GESTION", "SN_SINCLOG")} WHERE empresa=@empresa AND id=@id";

			DB.SQLExecParams(sSql, ref oDT, parametros, 0, false);

			// With no matching row, guid_ref keeps the empty string it was initialised to.
			if (oDT.Rows.Count > 0)
			{
				guid_ref = Convert.ToString(oDT.Rows[0]["guid_id"]).Trim();
			}

			FUNCTIONS._DisposeDatatable(oDT);

			return guid_ref;
		}

		/// <summary>
		/// Works like _Log and also stores a service number. tcBdGestion lets the caller target a
		/// named management database instead of the default one.
		/// </summary>
		public static void _LogWithServicio(string tcEmpresa, int tnTipoSinc, string tcSyncTaskId, string tcAttachmentId, int tnResultado, string tcDescripcion, string tcIdList, int tnServicio, string tcBdGestion = "")
		{
			int id;
			// A null or empty tcBdGestion selects the default GESTION table name. Otherwise the
			// table name is built from the given database.
			string tcBd = string.IsNullOrEmpty(tcBdGestion) ? DB.SQLDatabase("GESTION", "SN_SINCLOG") : DB.SQLDatabaseReal(tcBdGestion, "SN_SINCLOG");

			List<DB.QueryParams> parametros = new List<DB.QueryParams>
			{
				new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar)
			};

			// Obtener el último Id del sincronizador para la empresa activa
			string sSql = $@"SELECT MAX(id) AS id FROM {tcBd}
                            WHERE empresa = @empresa";

			DataTable oDT = new DataTable();

			if (DB.SQLExecParams(sSql, ref oDT, parametros, 0, false))
			{
				if (oDT != null && oDT.Rows.Count > 0)
				{
					if (oDT.Rows[0]["id"] != DBNull.Value)
					{
						id = Convert.ToInt32(oDT.Rows[0]["id"]);
					}
					else
					{
						id = 0;
					}

					id++;
				}
				else
				{
					id = 1;
				}

				parametros = new List<DB.QueryParams>()
				{
					new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar),
					new DB.QueryParams("@id", Convert.ToString(id), SqlDbType.Int),
					new DB.QueryParams("@tiposinc", Convert.ToString(tnTipoSinc), SqlDbType.Int),
					new DB.QueryParams("@synctaskid", tcSyncTaskId, SqlDbType.NVarChar),
					new DB.QueryParams("@attachmentid", tcAttachmentId, SqlDbType.NVarChar),
					new DB.QueryParams("@resultado", Convert.ToString(tnResultado), SqlDbType.Int),
					new DB.QueryParams("@descripcion", tcDescripcion, SqlDbType.NVarChar),
					new DB.QueryParams("@idlist", tcIdList, SqlDbType.NVarChar),
					new DB.QueryParams("@servicio", Convert.ToString(tnServicio), SqlDbType.Int)
				};

				// The same table name is interpolated twice, as the insert target and as the
				// locked source of MAX(id). Both must be the same table for the per-company
				// numbering to hold.
				sSql = $@"INSERT INTO {tcBd}
                       (empresa, id, tiposinc, resultado, descrip, idlist, synctaskid, attachmtid, servicio) 
                       SELECT @empresa, ISNULL(MAX(id), 0) + 1, @tiposinc, @resultado, @descripcion, @idlist, @synctaskid, @attachmentid, @servicio FROM {tcBd} WITH (UPDLOCK, HOLDLOCK) WHERE empresa = @empresa";

				DB.SQLExecParams(sSql, parametros);
			}

			FUNCTIONS._DisposeDatatable(oDT);
		}

		/// <summary>
		/// Works like _LogWithServicio and also stores tcSyncInfo in the syncinfo column. In the
		/// parameter list, tcSyncInfo comes before tnServicio.
		/// </summary>
		public static void _LogWithServicioAndSyncInfo(string tcEmpresa, int tnTipoSinc, string tcSyncTaskId, string tcAttachmentId, int tnResultado, string tcDescripcion, string tcIdList, string tcSyncInfo, int tnServicio, string tcBdGestion = "")
		{
			int id;
			string tcBd = string.IsNullOrEmpty(tcBdGestion) ? DB.SQLDatabase("GESTION", "SN_SINCLOG") : DB.SQLDatabaseReal(tcBdGestion, "SN_SINCLOG");

			List<DB.QueryParams> parametros = new List<DB.QueryParams>
			{
				new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar)
			};

			// Obtener el último Id del sincronizador para la empresa activa
			string sSql = $@"SELECT MAX(id) AS id FROM {tcBd}
                            WHERE empresa = @empresa";

			DataTable oDT = new DataTable();

			if (DB.SQLExecParams(sSql, ref oDT, parametros, 0, false))
			{
				if (oDT != null && oDT.Rows.Count > 0)
				{
					if (oDT.Rows[0]["id"] != DBNull.Value)
					{
						id = Convert.ToInt32(oDT.Rows[0]["id"]);
					}
					else
					{
						id = 0;
					}

					id++;
				}
				else
				{
					id = 1;
				}

				parametros = new List<DB.QueryParams>()
				{
					new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar),
					new DB.QueryParams("@id", Convert.ToString(id), SqlDbType.Int),
					new DB.QueryParams("@tiposinc", Convert.ToString(tnTipoSinc), SqlDbType.Int),
					new DB.QueryParams("@synctaskid", tcSyncTaskId, SqlDbType.NVarChar),
					new DB.QueryParams("@attachmentid", tcAttachmentId, SqlDbType.NVarChar),
					new DB.QueryParams("@resultado", Convert.ToString(tnResultado), SqlDbType.Int),
					new DB.QueryParams("@descripcion", tcDescripcion, SqlDbType.NVarChar),
					new DB.QueryParams("@idlist", tcIdList, SqlDbType.NVarChar),
					new DB.QueryParams("@syncinfo", tcSyncInfo, SqlDbType.NVarChar),
					new DB.QueryParams("@servicio", Convert.ToString(tnServicio), SqlDbType.Int)
				};

				// The SELECT list matches the column list by position across all ten columns.
				// Adding a column therefore needs an entry in both lists and a new parameter
				// above.
				sSql = $@"INSERT INTO {tcBd}
                      (empresa, id, tiposinc, resultado, descrip, idlist, synctaskid, attachmtid, syncinfo, servicio) 
                      SELECT @empresa, ISNULL(MAX(id), 0) + 1, @tiposinc, @resultado, @descripcion, @idlist, @synctaskid, @attachmentid, @syncinfo, @servicio FROM {tcBd} WITH (UPDLOCK, HOLDLOCK) WHERE empresa = @empresa";

				DB.SQLExecParams(sSql, parametros);
			}

			FUNCTIONS._DisposeDatatable(oDT);
		}
	}
}
