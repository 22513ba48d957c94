/*
 * Reads and writes per-user service settings for a multi-group installation: rows in SN_USERCFG,
 * the SXPADMIN and SXPUSERID columns of USUARIOS, special-permission rows in OPCESPUS, company
 * rows in SN_EMPRESA and one sync variable, spread over the COMUNES, GESTION and ZALLAVIASYS
 * databases and one "COMU"-prefixed common database per group. Methods that span groups get the
 * group codes from GrupoempTools or from the caller. They then check that each group's database
 * exists, and some follow that database's default exercise to reach the group's management
 * database. Most methods catch exceptions, pass them to Registrar_Error and return false, null,
 * zero or an empty result. The loop methods keep a single success flag that any failing group
 * turns false while the loop goes on. The class keeps no fields of its own; the only calls between
 * its methods are EmpresaConectada to GuidEmpresa, and EsAdministradorSXP and
 * ObtenerEmailAdministradorSXP to ObtenerUsuarioPropietarioDatosEmpresa.
 */
#region Using Directives

using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.usuario.interficies;
using CallaBex.S50.TalteTix.Negocio;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Runtime;
using System.Data.SqlClient;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

#endregion

namespace CallaBex.S50.TalteTix.DataAccess
{
	/// <summary>
	/// Every database call goes through helpers inherited from BaseDA (SQLExec, SQLExecParams,
	/// SQLDatabase, SQLDatabaseReal, SQLExisteBBDD, SQLExisteTablaBBDD, SQLTrue, SQLFalse,
	/// Registrar_Error); the class declares no fields, so nothing it holds is carried from one call
	/// to the next.
	/// </summary>
	internal class SXPUsuarioDA : BaseDA, ISXPUsuarioDA
	{
		/// <summary>
		/// Builds a (group, company code) table of every company registered under service 2 in each
		/// group's management database. A group adds rows only when its COMU database exists, its
		/// ejercici table has a predet row, that row's conexion is non-blank and the database it
		/// names holds sn_empresa. A group that misses any of these steps is skipped without
		/// notice. Nothing is caught here, so an exception from a helper reaches the caller.
		/// </summary>
		public DataTable BuscarEmpresasConectadasSXP()
		{
			// The schema is set before any query, so a call that finds nothing still returns the
			// grupo_empresa and empresa columns to callers that bind to them.
			DataTable tablaResultado = new DataTable();
			tablaResultado.Columns.Add("grupo_empresa", typeof(string));
			tablaResultado.Columns.Add("empresa", typeof(string));

			string numeroGrupos = string.Empty;
			string prefijoNombreGrupos = string.Empty;
			System.Collections.Generic.List<string> listaGrupos = new System.Collections.Generic.List<string>();

			// Only the out list of group codes is used; the count and prefix outputs are
			// discarded. A null or empty list returns the empty table at once.
			GrupoempTools._Obtener_Numero_Grupos(out numeroGrupos, out prefijoNombreGrupos, out listaGrupos);

			if(listaGrupos == null || listaGrupos.Count == 0)
			{
				return tablaResultado;
			}

			foreach(string grupoEmpresa in listaGrupos)
			{
				// The group's common database name is "COMU" plus the group code with trailing
				// spaces removed, e.g. group "003  " gives "COMU003".
				string bdComunesGrupo = "COMU" + grupoEmpresa.TrimEnd();
				if(!SQLExisteBBDD(bdComunesGrupo))
				{
					continue;
				}

				// Obtener conexion del ejercicio predeterminado
				DataTable tablaEjercicio = new DataTable();
				// Only the first row returned is read, so if several exercises are flagged predet,
				// the first one the server returns decides which management database is used.
				string sqlEjercicio = "SELECT conexion FROM " + SQLDatabaseReal(bdComunesGrupo, "ejercici") +
					" WHERE predet = " + SQLTrue();
				// SQLExec without parameters fits here because the only variable part of the query
				// is the SQLTrue() literal.
				if(!SQLExec(sqlEjercicio, ref tablaEjercicio, 0, false) || tablaEjercicio.Rows.Count == 0)
				{
					continue;
				}

				// conexion names the group's management database; it is used both for the
				// sn_empresa existence check and to qualify the SN_EMPRESA name in the next query.
				string conexionGestion = Convert.ToString(tablaEjercicio.Rows[0]["conexion"]).Trim();
				if(string.IsNullOrEmpty(conexionGestion))
				{
					continue;
				}

				// Verificar que existe la tabla SN_EMPRESA y buscar empresas
				if(!SQLExisteTablaBBDD(conexionGestion, "sn_empresa"))
				{
					continue;
				}

				DataTable tablaEmpresas = new DataTable();
				List<IQueryParams> parametros = new List<IQueryParams>();
				// The service is fixed at 2 here instead of coming from an argument.
				parametros.Add(new QueryParams("@servicio", "2", SqlDbType.Int));
				string sqlEmpresas = "SELECT codigo FROM " + SQLDatabaseReal(conexionGestion, "sn_empresa") +
					" WHERE servicio = @servicio";

				if(SQLExecParams(sqlEmpresas, ref tablaEmpresas, parametros, 0, false) && tablaEmpresas.Rows.Count > 0)
				{
					foreach(DataRow dr in tablaEmpresas.Rows)
					{
						DataRow nuevaFila = tablaResultado.NewRow();
						// The group code is stored trimmed, the same form used to build the COMU
						// name, so the value can be passed back into the per-group methods of this
						// class.
						nuevaFila["grupo_empresa"] = grupoEmpresa.TrimEnd();
						nuevaFila["empresa"] = dr["codigo"];
						tablaResultado.Rows.Add(nuevaFila);
					}
				}
			}

			return tablaResultado;
		}

		/// <summary>
		/// Makes codigoNuevo the flagged SXPADMIN user in each listed group's USUARIOS table. A
		/// blank code or an empty list returns false, and groups whose COMU database is missing are
		/// skipped without changing the result. A failed statement or an exception in one group
		/// turns the result false, but the loop still goes on to the remaining groups.
		/// </summary>
		public bool CambiarAdministradorSXP(string codigoNuevo, System.Collections.Generic.List<string> gruposEmpresas)
		{
			if(string.IsNullOrWhiteSpace(codigoNuevo))
			{
				return false;
			}

			if(gruposEmpresas == null || gruposEmpresas.Count == 0)
			{
				return false;
			}

			bool operacionExitosa = true;

			foreach(string grupoEmpresa in gruposEmpresas)
			{
				string bdComunesGrupo = "COMU" + grupoEmpresa.TrimEnd();

				if(!SQLExisteBBDD(bdComunesGrupo))
				{
					continue;
				}

				try
				{
					// Quitar administrador SXP del usuario anterior
					List<IQueryParams> parametrosQuitar = new List<IQueryParams>();
					// This UPDATE has no WHERE clause, so it clears SXPADMIN on every user row of
					// the group. It must run before the assignment below; in the other order it
					// would also clear the user just made administrator.
					string sqlQuitar = "UPDATE " + SQLDatabaseReal(bdComunesGrupo, "USUARIOS") + " SET SXPADMIN = " + SQLFalse();

					// A failed clear does not stop the assignment, so the group can end with the
					// new user flagged next to the previous one; the method then returns false.
					if(!SQLExecParams(sqlQuitar, parametrosQuitar))
					{
						operacionExitosa = false;
					}

					// Asignar administrador SXP al nuevo usuario
					List<IQueryParams> parametrosAsignar = new List<IQueryParams>();
					parametrosAsignar.Add(new QueryParams("@codigo", codigoNuevo, SqlDbType.NVarChar));

					// If codigoNuevo matches no row in a group, the earlier clear still stands and
					// the group is left with no flagged user; no affected-row count is read here.
					string sqlAsignar = "UPDATE " + SQLDatabaseReal(bdComunesGrupo, "USUARIOS") + " SET SXPADMIN = " + SQLTrue() + " WHERE CODIGO = @codigo";

					if(!SQLExecParams(sqlAsignar, parametrosAsignar))
					{
						operacionExitosa = false;
					}
				}
				catch(Exception error)
				{
					// The exception is logged and the group counted as failed, and the loop moves
					// on to the next group.
					Registrar_Error(error);
					operacionExitosa = false;
				}
			}

			return operacionExitosa;
		}

		/// <summary>
		/// Upserts one special-permission row (USUARIO, OPCESP, VALOR) in OPCESPUS of each listed
		/// group's common database, using a COUNT query to choose between UPDATE and INSERT. A
		/// blank user or option, or a null or empty group list, returns false before any database
		/// is touched. Missing COMU databases are skipped, and a failed write or an exception turns
		/// the result false.
		/// </summary>
		public bool CrearPermisoEspecialUsuarios(string codigoUsuario, string opcion, int valor, System.Collections.Generic.List<string> gruposEmpresas)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario) || string.IsNullOrWhiteSpace(opcion))
			{
				return false;
			}

			if(gruposEmpresas == null || gruposEmpresas.Count == 0)
			{
				return false;
			}

			bool operacionExitosa = true;

			foreach(string grupoEmpresa in gruposEmpresas)
			{
				string bdComunesGrupo = "COMU" + grupoEmpresa.TrimEnd();

				if(!SQLExisteBBDD(bdComunesGrupo))
				{
					continue;
				}

				try
				{
					// Verificar si ya existe el registro
					List<IQueryParams> parametrosVerificar = new List<IQueryParams>();
					parametrosVerificar.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));
					parametrosVerificar.Add(new QueryParams("@opcion", opcion, SqlDbType.NVarChar));

					// When the query runs, COUNT(*) returns exactly one row, so any successful run
					// enters the branch below. If the helper returns false, this group is left
					// unwritten and the overall result is not changed.
					string sqlVerificar = "SELECT COUNT(*) AS TOTAL FROM " + SQLDatabaseReal(bdComunesGrupo, "OPCESPUS") +
						" WHERE USUARIO = @usuario AND OPCESP = @opcion";

					DataTable tablaVerificar = new DataTable();
					if(SQLExecParams(sqlVerificar, ref tablaVerificar, parametrosVerificar, 0, false) && tablaVerificar.Rows.Count > 0)
					{
						// Any count above zero takes the UPDATE, which writes the new value into
						// every row for that user and option; a count of zero inserts a new row.
						int existe = Convert.ToInt32(tablaVerificar.Rows[0]["TOTAL"]);

						if(existe > 0)
						{
							// Actualizar valor existente
							List<IQueryParams> parametrosActualizar = new List<IQueryParams>();
							// The int is sent as its string form with SqlDbType.Int, the way every
							// integer parameter in this class is passed.
							parametrosActualizar.Add(new QueryParams("@valor", valor.ToString(), SqlDbType.Int));
							parametrosActualizar.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));
							parametrosActualizar.Add(new QueryParams("@opcion", opcion, SqlDbType.NVarChar));

							string sqlActualizar = "UPDATE " + SQLDatabaseReal(bdComunesGrupo, "OPCESPUS") +
								" SET VALOR = @valor WHERE USUARIO = @usuario AND OPCESP = @opcion";

							if(!SQLExecParams(sqlActualizar, parametrosActualizar))
							{
								operacionExitosa = false;
							}
						}
						else
						{
							// Insertar nuevo registro
							List<IQueryParams> parametrosInsertar = new List<IQueryParams>();
							parametrosInsertar.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));
							parametrosInsertar.Add(new QueryParams("@opcion", opcion, SqlDbType.NVarChar));
							parametrosInsertar.Add(new QueryParams("@valor", valor.ToString(), SqlDbType.Int));

							string sqlInsertar = "INSERT INTO " + SQLDatabaseReal(bdComunesGrupo, "OPCESPUS") +
								" (USUARIO, OPCESP, VALOR) VALUES (@usuario, @opcion, @valor)";

							if(!SQLExecParams(sqlInsertar, parametrosInsertar))
							{
								operacionExitosa = false;
							}
						}
					}
				}
				catch(Exception error)
				{
					Registrar_Error(error);
					operacionExitosa = false;
				}
			}

			return operacionExitosa;
		}

		/// <summary>
		/// Reports whether codigoUsuario is the SXP administrator. When empresa is given, being
		/// that company's data owner with a non-blank email is enough. Otherwise, or when that test
		/// fails, the SXPADMIN column in COMUNES USUARIOS decides. A blank user code or any
		/// exception gives false.
		/// </summary>
		public bool EsAdministradorSXP(string codigoUsuario, string empresa = null)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return false;
			}

			try
			{
				// Si se proporciona empresa, basta con comprobar el propietario de datos de la empresa
				if(!string.IsNullOrWhiteSpace(empresa))
				{
					// The owner lookup catches its own errors and returns nulls, so a failure
					// there just leads on to the flag check below.
					var datosResponbank = ObtenerUsuarioPropietarioDatosEmpresa(empresa);
					// The owner lookup turns a missing account email into an empty string (ISNULL
					// to spaces, then Trim), so an owner without an email is not accepted here and
					// the flag check decides.
					if(!string.IsNullOrWhiteSpace(datosResponbank.email) &&
						!string.IsNullOrEmpty(datosResponbank.codigo) &&
						datosResponbank.codigo == codigoUsuario)
					{
						return true;
					}
				}

				// Si no hay match por empresa, verificar por flag en USUARIOS
				List<IQueryParams> parametros = new List<IQueryParams>();
				parametros.Add(new QueryParams("@codigo", codigoUsuario, SqlDbType.NVarChar));

				string sqlComprobar = "SELECT SXPADMIN FROM " + SQLDatabase("COMUNES", "USUARIOS") +
					" WHERE CODIGO = @codigo";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sqlComprobar, ref tablaResultado, parametros, 0, false) && tablaResultado.Rows.Count > 0)
				{
					// A NULL SXPADMIN makes Convert.ToBoolean throw, and the catch turns that into
					// false; a user code with no row also gives false.
					return Convert.ToBoolean(tablaResultado.Rows[0]["SXPADMIN"]);
				}
				return false;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Returns the trimmed RESPONBOAR of the company's SN_EMPRESA row for the given service, or
		/// null. With a group, the table is reached through the group's COMU database and its
		/// default exercise connection, and any missing link returns null. Without a group, the
		/// GESTION database is used directly. A blank company, a NULL column, no row or an
		/// exception also return null.
		/// </summary>
		public string ObtenerResponboarEmpresaSXP(string empresa, TipoServicioSage servicio, string grupo = "")
		{
			if(string.IsNullOrWhiteSpace(empresa))
			{
				return null;
			}

			try
			{
				// Holds the fully qualified SN_EMPRESA name picked by one of the two branches
				// below; each branch either assigns it or returns before the query runs.
				string bdGestionTabla;

				// Si se proporciona grupo, usar la base de datos del grupo
				if(!string.IsNullOrWhiteSpace(grupo))
				{
					string bdComunesGrupo = "COMU" + grupo.TrimEnd();
					// With a group given, a missing COMU database returns null at once; there is
					// no fallback to GESTION.
					if(!SQLExisteBBDD(bdComunesGrupo))
					{
						return null;
					}

					// Obtener conexion del ejercicio predeterminado del grupo
					DataTable tablaEjercicio = new DataTable();
					string sqlEjercicio = "SELECT conexion FROM " + SQLDatabaseReal(bdComunesGrupo, "ejercici") +
						" WHERE predet = " + SQLTrue();

					if(!SQLExec(sqlEjercicio, ref tablaEjercicio, 0, false) || tablaEjercicio.Rows.Count == 0)
					{
						return null;
					}

					string conexionGestion = Convert.ToString(tablaEjercicio.Rows[0]["conexion"]).Trim();
					if(string.IsNullOrEmpty(conexionGestion))
					{
						return null;
					}

					if(!SQLExisteTablaBBDD(conexionGestion, "sn_empresa"))
					{
						return null;
					}

					bdGestionTabla = SQLDatabaseReal(conexionGestion, "SN_EMPRESA");
				}
				else
				{
					// Si no hay grupo, usar GESTION directamente
					bdGestionTabla = SQLDatabase("GESTION", "SN_EMPRESA");
				}

				List<IQueryParams> parametros = new List<IQueryParams>();
				parametros.Add(new QueryParams("@empresa", empresa, SqlDbType.NVarChar));
				// The enum value is cast to int and sent as text, e.g. a member with value 2 is
				// sent as "2".
				parametros.Add(new QueryParams("@servicio", ((int)servicio).ToString(), SqlDbType.Int));

				string sqlComprobar = "SELECT RESPONBOAR FROM " + bdGestionTabla +
					" WHERE CODIGO = @empresa AND SERVICIO = @servicio";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sqlComprobar, ref tablaResultado, parametros, 0, false) && tablaResultado.Rows.Count > 0)
				{
					if(tablaResultado.Rows[0]["RESPONBOAR"] != DBNull.Value)
					{
						return Convert.ToString(tablaResultado.Rows[0]["RESPONBOAR"]).Trim();
					}
				}
				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// True only when OPCESPUS in COMUNES holds a row for the user with option code "0049"
		/// whose VALOR is exactly 1. Any other value, NULL, a missing row, a blank user or an
		/// exception gives false.
		/// </summary>
		public bool TienePermisoGestionUsuarios(string codigoUsuario)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return false;
			}

			try
			{
				List<IQueryParams> listaParametros = new List<IQueryParams>();
				listaParametros.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));
				listaParametros.Add(new QueryParams("@opcesp", "0049", SqlDbType.NVarChar));

				string sql = "SELECT VALOR FROM " + SQLDatabase("COMUNES", "OPCESPUS") +
					" WHERE USUARIO = @usuario AND OPCESP = @opcesp";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sql, ref tablaResultado, listaParametros, 0, false) && tablaResultado.Rows.Count > 0)
				{
					if(tablaResultado.Rows[0]["VALOR"] != DBNull.Value)
					{
						return Convert.ToInt32(tablaResultado.Rows[0]["VALOR"]) == 1;
					}
				}
				return false;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Returns the user's service-2 rows from SN_USERCFG in the multigrupo's common database,
		/// shaped as grid columns: Seleccion, Servicio, ServicioNombre, EstadoInvitacion and
		/// Acceso. When no row matches, one placeholder row is added so the table never comes back
		/// empty. A null multigrupo or any exception returns null.
		/// </summary>
		public DataTable ObtenerServiciosCloudUsuarioSXP(string codigoUsuario, IAccesoMultigrupo multigrupo)
		{
			try
			{
				List<IQueryParams> listaParametros = new List<IQueryParams>();
				listaParametros.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));
				listaParametros.Add(new QueryParams("@empresa", multigrupo.CodigoEmpresa, SqlDbType.NVarChar));
				listaParametros.Add(new QueryParams("@servicio", "2", SqlDbType.Int));

				// The columns are built in SQL. Seleccion starts as bit 0, ServicioNombre as a
				// blank string that the loop below overwrites, and EstadoInvitacion is 1 when
				// INV_PEND is 0 and 2 otherwise, e.g. INV_PEND 1 gives 2.
				string sql = "SELECT DISTINCT cast(0 as bit) as Seleccion, Servicio, SPACE(50) as ServicioNombre, CAST(CASE WHEN INV_PEND = 0 THEN 1 ELSE 2 END AS INT) as EstadoInvitacion, Acceso FROM " +
					SQLDatabaseReal(multigrupo.BaseDeDatosComunes, "SN_USERCFG") +
					" WHERE USUARIO = @usuario AND EMPRESA = @empresa AND SERVICIO = @servicio";

				DataTable tablaResultado = new DataTable();
				// The helper's return value is ignored; only the row count decides whether the
				// placeholder is added.
				SQLExecParams(sql, ref tablaResultado, listaParametros, 0, false);

				if(tablaResultado.Rows.Count == 0)
				{
					// The placeholder has Servicio 0 and Acceso 0, so the loop below names it
					// through the same switch and leaves it unselected.
					DataRow drNuevo = tablaResultado.NewRow();
					drNuevo["Seleccion"] = false;
					drNuevo["Servicio"] = 0;
					drNuevo["ServicioNombre"] = string.Empty;
					drNuevo["EstadoInvitacion"] = 0;
					drNuevo["Acceso"] = 0;
					tablaResultado.Rows.Add(drNuevo);
				}

				foreach(DataRow dr in tablaResultado.Rows)
				{
					// Each row's service number picks its display name from the enum's
					// description; numbers that match no case are named "Desconocido".
					switch(Convert.ToInt32(dr["Servicio"]))
					{
						case (int)TipoServicioSage.SageConnect:
							dr["ServicioNombre"] = FUNCTIONS._GetEnumDescription(TipoServicioSage.SageConnect);
							break;
						case (int)TipoServicioSage.SageExpenses:
							dr["ServicioNombre"] = FUNCTIONS._GetEnumDescription(TipoServicioSage.SageExpenses);
							break;
						case 2:
							dr["ServicioNombre"] = FUNCTIONS._GetEnumDescription(TipoServicioSage.SageConnect);
							break;
						default:
							dr["ServicioNombre"] = "Desconocido";
							break;
					}

					// Seleccion is set only for rows whose Acceso is 1; any other value keeps the
					// false default from the SQL.
					if(Convert.ToInt32(dr["Acceso"]) == 1)
					{
						dr["Seleccion"] = true;
					}
				}

				return tablaResultado;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Lists the companies the user may open: rows of the multigrupo's management Accesos
		/// joined to Empresa, with MODULO 'SEL_EMP' and NIVEL above 0, ordered by company code. The
		/// table is returned whatever the helper reports, and exceptions are not caught here.
		/// </summary>
		public DataTable AccesosAEmpresasByUsuario(string usuario, IAccesoMultigrupo multigrupo)
		{
			DataTable dtResult = new DataTable();
			List<IQueryParams> qParams = new List<IQueryParams>();
			// The user code is sent as Char, as in the other lookups on management tables in this
			// class.
			qParams.Add(new QueryParams("@usuario", usuario, SqlDbType.Char));
			string strSql = "Select E.CODIGO,E.NOMBRE, A.EMPRESA, A.NIVEL From " +
				SQLDatabaseReal(multigrupo.BaseDeDatosGestion, "Accesos") + " A Inner Join " + SQLDatabaseReal(multigrupo.BaseDeDatosGestion, "Empresa") +
				" E On A.EMPRESA=E.CODIGO" +
				" Where A.MODULO='SEL_EMP' And A.USUARIO = @usuario And A.NIVEL>0 Order By A.EMPRESA ";
			SQLExecParams(strSql, ref dtResult, qParams, 0, false);
			return dtResult;
		}

		/// <summary>
		/// Reads the company's GUID_ID from the management EMPRESA table, with trailing spaces
		/// removed. It returns the empty string when the company code is blank, the query fails or
		/// no row matches. Its caller in this class is EmpresaConectada.
		/// </summary>
		private string GuidEmpresa(IAccesoMultigrupo multigrupo)
		{
			string guidEmpresa = string.Empty;

			if(string.IsNullOrWhiteSpace(multigrupo.CodigoEmpresa))
			{
				return guidEmpresa;
			}

			string sqlGuidEmpresa = @"SELECT GUID_ID 
                              FROM " + SQLDatabaseReal(multigrupo.BaseDeDatosGestion, "EMPRESA") + @"
                              WHERE CODIGO = @empresa";

			List<IQueryParams> qParamsGuidEmpresa = new List<IQueryParams>(){ new QueryParams("@empresa", multigrupo.CodigoEmpresa, SqlDbType.Char)};
			DataTable dtResultGuidEmpresa = new DataTable();
			if(SQLExecParams(sqlGuidEmpresa, ref dtResultGuidEmpresa, qParamsGuidEmpresa, 0, false) && dtResultGuidEmpresa.Rows.Count > 0)
			{
				guidEmpresa = dtResultGuidEmpresa.Rows[0]["GUID_ID"].ToString().TrimEnd();
			}

			return guidEmpresa;
		}

		/// <summary>
		/// A company counts as connected to a service when its management SN_EMPRESA has one row
		/// with the same code, an ERPKEY equal to the GUID_ID from GuidEmpresa, and that service. A
		/// blank company code, an empty GUID or a failed query give false; an empty GUID skips the
		/// query.
		/// </summary>
		public bool EmpresaConectada(IAccesoMultigrupo multigrupo, TipoServicioSage tipoServicio)
		{
			bool empresaConectada = false;

			if(string.IsNullOrWhiteSpace(multigrupo.CodigoEmpresa))
			{
				return empresaConectada;
			}

			string guidEmpresa = GuidEmpresa(multigrupo);

			if(!string.IsNullOrWhiteSpace(guidEmpresa))
			{
				string sqlEmpresaConectada = @"SELECT CODIGO
                                FROM " + SQLDatabaseReal(multigrupo.BaseDeDatosGestion, "SN_EMPRESA") + @"
                                WHERE CODIGO = @empresa AND ERPKEY = @guid_id AND SERVICIO = @tipoServicio";

				// All three conditions must hold in the same row, so a row whose ERPKEY differs
				// from the company's current GUID_ID does not count, even when code and service
				// match.
				List<IQueryParams> qParamsEmpresaConectada = new List<IQueryParams>(){ 	new QueryParams("@empresa",multigrupo.CodigoEmpresa,SqlDbType.Char),
																						new QueryParams("@guid_id", guidEmpresa, SqlDbType.Char),
																						new QueryParams("@tipoServicio", ((int)tipoServicio).ToString(), SqlDbType.Int)};

				DataTable dtResulEmpresaConectada = new DataTable();
				if(SQLExecParams(sqlEmpresaConectada, ref dtResulEmpresaConectada, qParamsEmpresaConectada, 0, false))
				{
					empresaConectada = dtResulEmpresaConectada.Rows.Count > 0;
				}
			}

			return empresaConectada;
		}

		/// <summary>
		/// Returns an administrator email for the current group, or null when there is no current
		/// group. When empresa is given, the data owner's email is used whenever the owner lookup
		/// returns a non-null email. Otherwise the group's IDSAGE50 from ZALLAVIASYS GRUPOSEMP
		/// selects the first SXPADMIN user whose UNIUSERS row carries that IDSAGE50.
		/// </summary>
		public string ObtenerEmailAdministradorSXP(string empresa = null)
		{
			try
			{
				string grupoActual = FUNCTIONS._Grupo_Actual();
				if(string.IsNullOrWhiteSpace(grupoActual))
				{
					return null;
				}

				// Si se proporciona empresa, usar el email del propietario de datos de la empresa
				if(!string.IsNullOrWhiteSpace(empresa))
				{
					var datosResponbank = ObtenerUsuarioPropietarioDatosEmpresa(empresa);
					// For an owner without an email the owner lookup returns an empty string, not
					// null, so that empty string is returned here and the flag lookup is never
					// reached. The flag lookup runs only when no owner row was found or the lookup
					// failed.
					if(datosResponbank.email != null)
					{
						return datosResponbank.email;
					}
				}

				// Si no, buscar por flag SXPADMIN
				List<IQueryParams> parametrosIdsage = new List<IQueryParams>();
				parametrosIdsage.Add(new QueryParams("@grupo", grupoActual, SqlDbType.NVarChar));

				string sqlIdsage = "SELECT IDSAGE50 FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") +
					" WHERE CODIGO = @grupo";

				DataTable tablaIdsage = new DataTable();
				// A failed query, a missing group row or a NULL IDSAGE50 each return null; because
				// the tests are short-circuited, Rows[0] is never read on an empty table.
				if(!SQLExecParams(sqlIdsage, ref tablaIdsage, parametrosIdsage, 0, false) || tablaIdsage.Rows.Count == 0 ||
					tablaIdsage.Rows[0]["IDSAGE50"] == DBNull.Value)
				{
					return null;
				}

				string idsage50 = Convert.ToString(tablaIdsage.Rows[0]["IDSAGE50"]).Trim();

				if(string.IsNullOrWhiteSpace(idsage50))
				{
					return null;
				}

				List<IQueryParams> parametrosAdmin = new List<IQueryParams>();
				parametrosAdmin.Add(new QueryParams("@idsage50", idsage50, SqlDbType.NVarChar));

				// The join links COMUNES users to accounts by idusuario and filters on the group's
				// IDSAGE50. When several administrators match, TOP 1 without ORDER BY leaves the
				// choice to the server.
				string sqlAdmin = "SELECT TOP 1 uni.email FROM " + SQLDatabase("COMUNES", "USUARIOS") + " AS u" +
					" INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS uni ON u.idusuario = uni.idusuario" +
					" WHERE u.SXPADMIN = " + SQLTrue() + " AND uni.idsage50 = @idsage50";

				DataTable tablaAdmin = new DataTable();
				if(SQLExecParams(sqlAdmin, ref tablaAdmin, parametrosAdmin, 0, false) && tablaAdmin.Rows.Count > 0 &&
					tablaAdmin.Rows[0]["email"] != DBNull.Value)
				{
					return Convert.ToString(tablaAdmin.Rows[0]["email"]).Trim();
				}

				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Runs the same two-step lookup as ObtenerEmailAdministradorSXP, without the owner
		/// shortcut, and returns the name and email of the first matching SXPADMIN user. (null,
		/// null) means no current group, no IDSAGE50, no administrator or an exception. A found
		/// administrator with NULL columns gets empty strings instead, so callers can tell "none
		/// found" apart from "found with no data".
		/// </summary>
		public (string nombre, string email) ObtenerDatosAdministradorSXP()
		{
			try
			{
				string grupoActual = FUNCTIONS._Grupo_Actual();
				if(string.IsNullOrWhiteSpace(grupoActual))
				{
					return (null, null);
				}

				List<IQueryParams> parametrosIdsage = new List<IQueryParams>();
				parametrosIdsage.Add(new QueryParams("@grupo", grupoActual, SqlDbType.NVarChar));

				string sqlIdsage = "SELECT IDSAGE50 FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") +
					" WHERE CODIGO = @grupo";

				DataTable tablaIdsage = new DataTable();
				if(!SQLExecParams(sqlIdsage, ref tablaIdsage, parametrosIdsage, 0, false) || tablaIdsage.Rows.Count == 0 ||
					tablaIdsage.Rows[0]["IDSAGE50"] == DBNull.Value)
				{
					return (null, null);
				}

				string idsage50 = Convert.ToString(tablaIdsage.Rows[0]["IDSAGE50"]).Trim();

				if(string.IsNullOrWhiteSpace(idsage50))
				{
					return (null, null);
				}

				List<IQueryParams> parametrosAdmin = new List<IQueryParams>();
				parametrosAdmin.Add(new QueryParams("@idsage50", idsage50, SqlDbType.NVarChar));

				string sqlAdmin = "SELECT TOP 1 u.NOMBRE, uni.email FROM " + SQLDatabase("COMUNES", "USUARIOS") + " AS u" +
					" INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS uni ON u.idusuario = uni.idusuario" +
					" WHERE u.SXPADMIN = " + SQLTrue() + " AND uni.idsage50 = @idsage50";

				DataTable tablaAdmin = new DataTable();
				if(SQLExecParams(sqlAdmin, ref tablaAdmin, parametrosAdmin, 0, false) && tablaAdmin.Rows.Count > 0)
				{
					string nombre = tablaAdmin.Rows[0]["NOMBRE"] != DBNull.Value ?
						Convert.ToString(tablaAdmin.Rows[0]["NOMBRE"]).Trim() : string.Empty;
					string email = tablaAdmin.Rows[0]["email"] != DBNull.Value ?
						Convert.ToString(tablaAdmin.Rows[0]["email"]).Trim() : string.Empty;
					return (nombre, email);
				}

				return (null, null);
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return (null, null);
			}
		}

		/// <summary>
		/// Returns the trimmed IDUSUARIO of the user with the given CODIGO in COMUNES USUARIOS, or
		/// null for blank input, no row, a NULL value or an exception.
		/// </summary>
		public string ObtenerIdUsuario(string codigoUsuario)
		{
			try
			{
				if(string.IsNullOrWhiteSpace(codigoUsuario))
				{
					return null;
				}

				List<IQueryParams> parametros = new List<IQueryParams>();
				parametros.Add(new QueryParams("@codigo", codigoUsuario, SqlDbType.NVarChar));

				string sql = "SELECT TOP 1 IDUSUARIO FROM " + SQLDatabase("COMUNES", "USUARIOS") +
					" WHERE CODIGO = @codigo";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sql, ref tablaResultado, parametros, 0, false) && tablaResultado.Rows.Count > 0 &&
					tablaResultado.Rows[0]["IDUSUARIO"] != DBNull.Value)
				{
					return Convert.ToString(tablaResultado.Rows[0]["IDUSUARIO"]).Trim();
				}
				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Writes one SN_USERCFG row in COMUNES for company, user and service. It first deletes any
		/// row with the same company, user, service and role, so a repeat call with the same
		/// non-null role replaces the earlier row. A blank company, user or IdUsuario returns
		/// false; otherwise the result is that of the INSERT.
		/// </summary>
		public bool CrearRegistroUsuarioSXP(string empresa, string codigoUsuario, string idUsuario, TipoServicioSage servicio, string roleName, string invitationGuid)
		{
			try
			{
				if(string.IsNullOrWhiteSpace(empresa) || string.IsNullOrWhiteSpace(codigoUsuario) || string.IsNullOrWhiteSpace(idUsuario))
				{
					return false;
				}

				List<IQueryParams> parametrosDelete = new List<IQueryParams>();
				parametrosDelete.Add(new QueryParams("@empresa", empresa, SqlDbType.Char));
				parametrosDelete.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.Char));
				parametrosDelete.Add(new QueryParams("@servicio", ((int)servicio).ToString(), SqlDbType.Int));
				parametrosDelete.Add(new QueryParams("@rolename", roleName, SqlDbType.NVarChar));

				// ROLENAME is compared after a CAST to NVARCHAR(MAX), the same form every role
				// filter in this class uses.
				string sqlDelete = "DELETE FROM " + SQLDatabase("COMUNES", "SN_USERCFG") +
					" WHERE EMPRESA = @empresa AND USUARIO = @usuario AND SERVICIO = @servicio AND CAST(ROLENAME AS NVARCHAR(MAX)) = @rolename";

				// The delete's outcome is not checked, so the insert runs even if the delete
				// failed.
				SQLExecParams(sqlDelete, parametrosDelete);

				// invPend is true when no invitation GUID is given, and INV_PEND is then stored as
				// 0; a non-blank GUID stores 1. E.g. invitationGuid "" gives INV_PEND 0, and any
				// GUID text gives INV_PEND 1.
				bool invPend = string.IsNullOrWhiteSpace(invitationGuid);

				List<IQueryParams> parametros = new List<IQueryParams>();
				parametros.Add(new QueryParams("@empresa", empresa, SqlDbType.Char));
				parametros.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.Char));
				parametros.Add(new QueryParams("@idusuario", idUsuario, SqlDbType.Char));
				parametros.Add(new QueryParams("@servicio", ((int)servicio).ToString(), SqlDbType.Int));
				parametros.Add(new QueryParams("@rolename", roleName ?? string.Empty, SqlDbType.NVarChar));
				parametros.Add(new QueryParams("@inv_pend", invPend ? "0" : "1", SqlDbType.Int));
				parametros.Add(new QueryParams("@inv_guid", invitationGuid ?? string.Empty, SqlDbType.NVarChar));
				// This method always writes ACCESO as 1, whatever the invitation state.
				parametros.Add(new QueryParams("@acceso", "1", SqlDbType.Int));

				string sqlInsert = "INSERT INTO " + SQLDatabase("COMUNES", "SN_USERCFG") +
					" (EMPRESA, USUARIO, IDUSUARIO, SERVICIO, ROLENAME, INV_PEND, INV_GUID, ACCESO) VALUES (" +
					"@empresa, @usuario, @idusuario, @servicio, @rolename, @inv_pend, @inv_guid, @acceso)";

				return SQLExecParams(sqlInsert, parametros);
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Returns the trimmed SXPUSERID of the user with the given CODIGO from COMUNES USUARIOS.
		/// The inner join to ZALLAVIASYS UNIUSERS means a user with no UNIUSERS row gets null even
		/// if SXPUSERID is set. Blank input, a NULL value or an exception also return null.
		/// </summary>
		public string ObtenerSXPUserId(string codigoUsuario)
		{
			try
			{
				if(string.IsNullOrWhiteSpace(codigoUsuario))
				{
					return null;
				}

				List<IQueryParams> parametros = new List<IQueryParams>();
				parametros.Add(new QueryParams("@codigo", codigoUsuario, SqlDbType.NVarChar));

				string sql = "SELECT u.SXPUSERID FROM " + SQLDatabase("COMUNES", "USUARIOS") + " AS u" +
					" INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS uni ON u.IDUSUARIO = uni.IDUSUARIO" +
					" WHERE u.CODIGO = @codigo";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sql, ref tablaResultado, parametros, 0, false) && tablaResultado.Rows.Count > 0)
				{
					if(tablaResultado.Rows[0]["SXPUSERID"] != DBNull.Value)
					{
						return Convert.ToString(tablaResultado.Rows[0]["SXPUSERID"]).Trim();
					}
				}
				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Collects the user's SN_USERCFG rows from every group's COMU database into one table,
		/// tagging each row with its trimmed group code. Groups that lack the database or the table
		/// are skipped.
		/// </summary>
		public DataTable ObtenerRegistrosUsuarioSXPTodosGrupos(string codigoUsuario)
		{
			DataTable tablaCompleta = new DataTable();
			// The five columns are declared first, so blank input, no groups and failures all
			// return a table with the same schema.
			tablaCompleta.Columns.Add("GRUPO_EMPRESA", typeof(string));
			tablaCompleta.Columns.Add("EMPRESA", typeof(string));
			tablaCompleta.Columns.Add("USUARIO", typeof(string));
			tablaCompleta.Columns.Add("SERVICIO", typeof(int));
			tablaCompleta.Columns.Add("ROLENAME", typeof(string));

			if(string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return tablaCompleta;
			}

			try
			{
				string numeroGrupos = string.Empty;
				string prefijoNombreGrupos = string.Empty;
				System.Collections.Generic.List<string> listaGrupos = new System.Collections.Generic.List<string>();

				GrupoempTools._Obtener_Numero_Grupos(out numeroGrupos, out prefijoNombreGrupos, out listaGrupos);

				if(listaGrupos == null || listaGrupos.Count == 0)
				{
					return tablaCompleta;
				}

				foreach(string grupoEmpresa in listaGrupos)
				{
					string bdComunesGrupo = "COMU" + grupoEmpresa.TrimEnd();
					if(!SQLExisteBBDD(bdComunesGrupo))
					{
						continue;
					}

					if(!SQLExisteTablaBBDD(bdComunesGrupo, "SN_USERCFG"))
					{
						continue;
					}

					List<IQueryParams> parametros = new List<IQueryParams>();
					parametros.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));

					string sql = "SELECT EMPRESA, USUARIO, SERVICIO, ROLENAME FROM " +
						SQLDatabaseReal(bdComunesGrupo, "SN_USERCFG") +
						" WHERE USUARIO = @usuario";

					DataTable tablaGrupo = new DataTable();
					if(SQLExecParams(sql, ref tablaGrupo, parametros, 0, false) && tablaGrupo.Rows.Count > 0)
					{
						foreach(DataRow dr in tablaGrupo.Rows)
						{
							DataRow nuevaFila = tablaCompleta.NewRow();
							nuevaFila["GRUPO_EMPRESA"] = grupoEmpresa.TrimEnd();
							nuevaFila["EMPRESA"] = dr["EMPRESA"];
							nuevaFila["USUARIO"] = dr["USUARIO"];
							nuevaFila["SERVICIO"] = dr["SERVICIO"];
							// A NULL ROLENAME is stored as an empty string, so callers can read
							// the column as text without testing for DBNull.
							nuevaFila["ROLENAME"] = dr["ROLENAME"] != DBNull.Value ? dr["ROLENAME"] : string.Empty;
							tablaCompleta.Rows.Add(nuevaFila);
						}
					}
				}

				return tablaCompleta;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				// Rows already copied from earlier groups are kept; after logging, the partly
				// filled table is returned.
				return tablaCompleta;
			}
		}

		/// <summary>
		/// Deletes all of the user's SN_USERCFG rows in every group that has both the COMU database
		/// and the table. It returns false for blank input, no groups, any failed delete or an
		/// exception. It returns true when every delete ran, and also when every group was skipped.
		/// </summary>
		public bool EliminarRegistrosUsuarioSXP(string codigoUsuario)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return false;
			}

			try
			{
				string numeroGrupos = string.Empty;
				string prefijoNombreGrupos = string.Empty;
				System.Collections.Generic.List<string> listaGrupos = new System.Collections.Generic.List<string>();

				GrupoempTools._Obtener_Numero_Grupos(out numeroGrupos, out prefijoNombreGrupos, out listaGrupos);

				if(listaGrupos == null || listaGrupos.Count == 0)
				{
					return false;
				}

				bool eliminacionExitosa = true;

				foreach(string grupoEmpresa in listaGrupos)
				{
					string bdComunesGrupo = "COMU" + grupoEmpresa.TrimEnd();
					if(!SQLExisteBBDD(bdComunesGrupo))
					{
						continue;
					}

					if(!SQLExisteTablaBBDD(bdComunesGrupo, "SN_USERCFG"))
					{
						continue;
					}

					List<IQueryParams> parametros = new List<IQueryParams>();
					parametros.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));

					string sql = "DELETE FROM " + SQLDatabaseReal(bdComunesGrupo, "SN_USERCFG") +
						" WHERE USUARIO = @usuario";

					if(!SQLExecParams(sql, parametros))
					{
						eliminacionExitosa = false;
					}
				}

				return eliminacionExitosa;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Follows the same chain as the group branch of ObtenerResponboarEmpresaSXP: the group's
		/// COMU database, its default exercise connection, then SN_EMPRESA in that database. It
		/// returns the trimmed RESPONBOAR for the company and service. Any missing link, blank
		/// input, NULL value or exception gives null.
		/// </summary>
		public string ObtenerResponboarEmpresaPorGrupo(string empresa, TipoServicioSage servicio, string grupoEmpresa)
		{
			if(string.IsNullOrWhiteSpace(empresa) || string.IsNullOrWhiteSpace(grupoEmpresa))
			{
				return null;
			}

			try
			{
				string bdComunesGrupo = "COMU" + grupoEmpresa.TrimEnd();
				if(!SQLExisteBBDD(bdComunesGrupo))
				{
					return null;
				}

				// Obtener conexion del ejercicio predeterminado del grupo
				DataTable tablaEjercicio = new DataTable();
				string sqlEjercicio = "SELECT conexion FROM " + SQLDatabaseReal(bdComunesGrupo, "ejercici") +
					" WHERE predet = " + SQLTrue();

				if(!SQLExec(sqlEjercicio, ref tablaEjercicio, 0, false) || tablaEjercicio.Rows.Count == 0)
				{
					return null;
				}

				string conexionGestion = Convert.ToString(tablaEjercicio.Rows[0]["conexion"]).Trim();
				if(string.IsNullOrEmpty(conexionGestion))
				{
					return null;
				}

				if(!SQLExisteTablaBBDD(conexionGestion, "sn_empresa"))
				{
					return null;
				}

				List<IQueryParams> parametros = new List<IQueryParams>();
				parametros.Add(new QueryParams("@empresa", empresa, SqlDbType.NVarChar));
				parametros.Add(new QueryParams("@servicio", ((int)servicio).ToString(), SqlDbType.Int));

				string sqlBuscar = "SELECT RESPONBOAR FROM " + SQLDatabaseReal(conexionGestion, "SN_EMPRESA") +
					" WHERE CODIGO = @empresa AND SERVICIO = @servicio";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sqlBuscar, ref tablaResultado, parametros, 0, false) && tablaResultado.Rows.Count > 0)
				{
					if(tablaResultado.Rows[0]["RESPONBOAR"] != DBNull.Value)
					{
						return Convert.ToString(tablaResultado.Rows[0]["RESPONBOAR"]).Trim();
					}
				}
				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Works like ObtenerResponboarEmpresaPorGrupo but reads BUSINESSID, and takes the service
		/// as a plain int, e.g. 2, sent as text through Convert.ToString.
		/// </summary>
		public string ObtenerBusinessIdPorGrupo(string empresa, int servicio, string grupoEmpresa)
		{
			if(string.IsNullOrWhiteSpace(empresa) || string.IsNullOrWhiteSpace(grupoEmpresa))
			{
				return null;
			}

			try
			{
				string bdComunesGrupo = "COMU" + grupoEmpresa.TrimEnd();
				if(!SQLExisteBBDD(bdComunesGrupo))
				{
					return null;
				}

				// Obtener conexion del ejercicio predeterminado del grupo
				DataTable tablaEjercicio = new DataTable();
				string sqlEjercicio = "SELECT conexion FROM " + SQLDatabaseReal(bdComunesGrupo, "ejercici") +
					" WHERE predet = " + SQLTrue();

				if(!SQLExec(sqlEjercicio, ref tablaEjercicio, 0, false) || tablaEjercicio.Rows.Count == 0)
				{
					return null;
				}

				string conexionGestion = Convert.ToString(tablaEjercicio.Rows[0]["conexion"]).Trim();
				if(string.IsNullOrEmpty(conexionGestion))
				{
					return null;
				}

				if(!SQLExisteTablaBBDD(conexionGestion, "sn_empresa"))
				{
					return null;
				}

				List<IQueryParams> parametros = new List<IQueryParams>();
				parametros.Add(new QueryParams("@empresa", empresa, SqlDbType.NVarChar));
				parametros.Add(new QueryParams("@servicio", Convert.ToString(servicio), SqlDbType.Int));

				string sqlBuscar = "SELECT BUSINESSID FROM " + SQLDatabaseReal(conexionGestion, "SN_EMPRESA") +
					" WHERE CODIGO = @empresa AND SERVICIO = @servicio";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sqlBuscar, ref tablaResultado, parametros, 0, false) && tablaResultado.Rows.Count > 0)
				{
					if(tablaResultado.Rows[0]["BUSINESSID"] != DBNull.Value)
					{
						return Convert.ToString(tablaResultado.Rows[0]["BUSINESSID"]).Trim();
					}
				}
				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Updates the existing service-0 SN_USERCFG row of the current company and user in the
		/// multigrupo's common database. It writes the role and invitation GUID and sets both
		/// INV_PEND and ACCESO to SQLTrue(); a null role or GUID is stored as an empty string. A
		/// blank company or user returns false, and a null multigrupo throws inside the try and
		/// also returns false.
		/// </summary>
		public bool ActualizarInvitacionUsuarioSageConnect(string codigoUsuario, string roleName, string invitationGuid, IAccesoMultigrupo multigrupo)
		{
			try
			{
				if(string.IsNullOrWhiteSpace(multigrupo.CodigoEmpresa) || string.IsNullOrWhiteSpace(codigoUsuario))
				{
					return false;
				}

				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@rolename", roleName ?? string.Empty, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@inv_guid", invitationGuid ?? string.Empty, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@empresa", multigrupo.CodigoEmpresa, SqlDbType.Char));
				qParams.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.Char));
				// The service is fixed at 0, so this method only changes rows of that service.
				qParams.Add(new QueryParams("@servicio", "0", SqlDbType.Int));

				string sql = "UPDATE " + SQLDatabaseReal(multigrupo.BaseDeDatosComunes, "SN_USERCFG") +
					" SET ROLENAME = @rolename, INV_PEND = " + SQLTrue() + ", INV_GUID = @inv_guid, ACCESO = " + SQLTrue() +
					" WHERE EMPRESA = @empresa AND USUARIO = @usuario AND SERVICIO = @servicio";

				return SQLExecParams(sql, qParams);
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Renames one role for a user and service inside parameters.BdComunes, replacing
		/// RoleNameRemoved with RoleNameAdded. The WHERE has no company filter, so every company
		/// row of that user and service that holds the old role is changed. A null parameters
		/// object throws inside the try and returns false.
		/// </summary>
		public bool ActualizarRoleNameUsuario(UpdateSXPAccountParams parameters, int tnServicio)
		{
			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@roleNew", parameters.RoleNameAdded, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@usuario", parameters.CodigoUsuario, SqlDbType.Char));
				qParams.Add(new QueryParams("@servicio", Convert.ToString(tnServicio), SqlDbType.Int));
				qParams.Add(new QueryParams("@roleOld", parameters.RoleNameRemoved, SqlDbType.NVarChar));

				string SqlString = @"UPDATE " + SQLDatabaseReal(parameters.BdComunes, "SN_USERCFG") + @"
                               SET ROLENAME = @roleNew 
                               WHERE USUARIO = @usuario AND SERVICIO = @servicio AND CAST(ROLENAME AS NVARCHAR(MAX)) = @roleOld";

				return SQLExecParams(SqlString, qParams);
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Inserts a service-0 SN_USERCFG row for the current company, with INV_PEND and ACCESO set
		/// to SQLTrue(). Unlike CrearRegistroUsuarioSXP there is no delete first, so an existing
		/// row with the same key is left in place. A blank company, user or IdUsuario returns
		/// false.
		/// </summary>
		public bool CrearRegistroUsuarioSageConnect(string codigoUsuario, string idUsuario, string roleName, string invitationGuid, IAccesoMultigrupo multigrupo)
		{
			try
			{
				if(string.IsNullOrWhiteSpace(multigrupo.CodigoEmpresa) || string.IsNullOrWhiteSpace(codigoUsuario) || string.IsNullOrWhiteSpace(idUsuario))
				{
					return false;
				}

				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@empresa", multigrupo.CodigoEmpresa, SqlDbType.Char));
				qParams.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.Char));
				qParams.Add(new QueryParams("@idusuario", idUsuario, SqlDbType.Char));
				qParams.Add(new QueryParams("@servicio", "0", SqlDbType.Int));
				qParams.Add(new QueryParams("@rolename", roleName ?? string.Empty, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@inv_guid", invitationGuid ?? string.Empty, SqlDbType.NVarChar));

				string sql = "INSERT INTO " + SQLDatabaseReal(multigrupo.BaseDeDatosComunes, "SN_USERCFG") +
					" (EMPRESA, USUARIO, IDUSUARIO, SERVICIO, ROLENAME, INV_PEND, INV_GUID, ACCESO) VALUES " +
					"(@empresa, @usuario, @idusuario, @servicio, @rolename, " + SQLTrue() + ", @inv_guid, " + SQLTrue() + ")";

				return SQLExecParams(sql, qParams);
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Reads the VALOR of the SXP_USER_SYNC entry in COMUNES VARIABLE, untrimmed. It returns
		/// null when the row is missing, the value is NULL or the query throws.
		/// ActualizarVariableSyncUsuarios writes this same entry.
		/// </summary>
		public string ObtenerValorVariableSyncUsuarios()
		{
			try
			{
				List<IQueryParams> listaParametros = new List<IQueryParams>();
				listaParametros.Add(new QueryParams("@variable", "SXP_USER_SYNC", SqlDbType.NVarChar));

				string sql = "SELECT VALOR FROM " + SQLDatabase("COMUNES", "VARIABLE") + " WHERE VARIABLE = @variable";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sql, ref tablaResultado, listaParametros, 0, false) && tablaResultado.Rows.Count > 0)
				{
					if(tablaResultado.Rows[0]["VALOR"] != DBNull.Value)
					{
						return Convert.ToString(tablaResultado.Rows[0]["VALOR"]);
					}
				}
				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Stores jsonValor as the SXP_USER_SYNC value: a SELECT decides whether to UPDATE the
		/// existing row or INSERT a new one. The text is stored as given, without being parsed.
		/// Blank input returns false.
		/// </summary>
		public bool ActualizarVariableSyncUsuarios(string jsonValor)
		{
			if(string.IsNullOrWhiteSpace(jsonValor))
			{
				return false;
			}

			try
			{
				List<IQueryParams> listaParametrosSelect = new List<IQueryParams>();
				listaParametrosSelect.Add(new QueryParams("@variable", "SXP_USER_SYNC", SqlDbType.NVarChar));

				string sqlSelect = "SELECT VARIABLE FROM " + SQLDatabase("COMUNES", "VARIABLE") + " WHERE VARIABLE = @variable";

				DataTable tablaResultado = new DataTable();
				// A failed SELECT is treated like a missing row, so it leads to an INSERT.
				bool existe = SQLExecParams(sqlSelect, ref tablaResultado, listaParametrosSelect, 0, false) && tablaResultado.Rows.Count > 0;

				List<IQueryParams> listaParametros = new List<IQueryParams>();
				listaParametros.Add(new QueryParams("@variable", "SXP_USER_SYNC", SqlDbType.NVarChar));
				listaParametros.Add(new QueryParams("@valor", jsonValor, SqlDbType.NVarChar));

				string sqlOperacion;
				if(existe)
				{
					sqlOperacion = "UPDATE " + SQLDatabase("COMUNES", "VARIABLE") +
						" SET VALOR = @valor WHERE VARIABLE = @variable";
				}
				else
				{
					// TIPO is written only on insert; an update leaves the existing row's TIPO as
					// it was.
					listaParametros.Add(new QueryParams("@tipo", "C", SqlDbType.NVarChar));
					sqlOperacion = "INSERT INTO " + SQLDatabase("COMUNES", "VARIABLE") +
						" (VARIABLE, TIPO, VALOR) VALUES (@variable, @tipo, @valor)";
				}

				return SQLExecParams(sqlOperacion, listaParametros);
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Writes sxpUserId, trimmed, into SXPUSERID of the user, matched by trimmed code, in
		/// USUARIOS of each listed group that has its COMU database. A failed update turns the
		/// result false but the loop continues. Blank inputs or an empty group list return false.
		/// </summary>
		public bool ActualizarSXPUserIdTodosGrupos(string codigoUsuario, string sxpUserId, System.Collections.Generic.List<string> gruposEmpresas)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario) || string.IsNullOrWhiteSpace(sxpUserId))
			{
				return false;
			}

			if(gruposEmpresas == null || gruposEmpresas.Count == 0)
			{
				return false;
			}

			try
			{
				bool ok = true;

				foreach(string grupoEmpresa in gruposEmpresas)
				{
					string bdComunes = "COMU" + grupoEmpresa.TrimEnd();

					if(!SQLExisteBBDD(bdComunes))
					{
						continue;
					}

					List<IQueryParams> parametros = new List<IQueryParams>();
					parametros.Add(new QueryParams("@codigo", codigoUsuario.Trim(), SqlDbType.NVarChar));
					parametros.Add(new QueryParams("@sxpuserid", sxpUserId.Trim(), SqlDbType.NVarChar));

					// The group database name goes through SQLDatabase, the helper used elsewhere
					// for the fixed COMUNES and GESTION names, not through SQLDatabaseReal.
					string sql = "UPDATE " + SQLDatabase(bdComunes, "USUARIOS") +
						" SET SXPUSERID = @sxpuserid WHERE CODIGO = @codigo";

					if(!SQLExecParams(sql, parametros))
					{
						ok = false;
					}
				}

				return ok;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Returns a one-column table of CODIGO for every user flagged SXPADMIN in COMUNES
		/// USUARIOS. On an exception it returns a new table with no columns instead of null, so
		/// callers reading Rows get zero rows.
		/// </summary>
		public DataTable ObtenerUsuariosAdministradoresSXP()
		{
			try
			{
				string sql = "SELECT CODIGO FROM " + SQLDatabase("COMUNES", "USUARIOS") +
					" WHERE SXPADMIN = " + SQLTrue();

				DataTable tablaResultado = new DataTable();
				SQLExec(sql, ref tablaResultado, 0, false);
				return tablaResultado;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return new DataTable();
			}
		}

		/// <summary>
		/// Actualiza el flag SXPADMIN para un usuario en los grupos indicados
		/// </summary>
		public bool ActualizarSXPAdminTodosGrupos(string codigoUsuario, bool esAdministrador, System.Collections.Generic.List<string> gruposEmpresas)
		{
			// Unlike CambiarAdministradorSXP, this method leaves other users' flags alone, so
			// setting the flag can leave more than one administrator in a group. Groups without a
			// COMU database are skipped, and a failed update turns the result false while the loop
			// continues.
			if(string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return false;
			}

			if(gruposEmpresas == null || gruposEmpresas.Count == 0)
			{
				return false;
			}

			try
			{
				bool operacionExitosa = true;

				foreach(string grupoEmpresa in gruposEmpresas)
				{
					string bdComunesGrupo = "COMU" + grupoEmpresa.TrimEnd();

					if(!SQLExisteBBDD(bdComunesGrupo))
					{
						continue;
					}

					List<IQueryParams> parametros = new List<IQueryParams>();
					parametros.Add(new QueryParams("@codigo", codigoUsuario.Trim(), SqlDbType.NVarChar));

					// The flag is inserted into the SQL as SQLTrue() or SQLFalse() literal text;
					// only the user code is passed as a parameter.
					string valorSXPAdmin = esAdministrador ? SQLTrue() : SQLFalse();

					string sql = "UPDATE " + SQLDatabase(bdComunesGrupo, "USUARIOS") +
						" SET SXPADMIN = " + valorSXPAdmin +
						" WHERE CODIGO = @codigo";

					if(!SQLExecParams(sql, parametros))
					{
						operacionExitosa = false;
					}
				}

				return operacionExitosa;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Marks pending invitations as accepted by setting INV_PEND to SQLFalse() on the user's
		/// rows for the company that currently have it set. It works in the given group or, when
		/// grupo is blank, in every group. Rows of every service for that user and company are
		/// affected. A blank user or no groups returns false, and a null empresa throws at Trim and
		/// ends in the catch as false.
		/// </summary>
		public bool ActualizarInvitacionAceptada(string codigoUsuario, string empresa, string grupo)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return false;
			}

			try
			{
				System.Collections.Generic.List<string> gruposAProcesar;

				if(!string.IsNullOrWhiteSpace(grupo))
				{
					gruposAProcesar = new System.Collections.Generic.List<string> { grupo };
				}
				else
				{
					string numeroGrupos = string.Empty;
					string prefijoNombreGrupos = string.Empty;
					gruposAProcesar = new System.Collections.Generic.List<string>();

					// The out argument replaces the list created just above, so gruposAProcesar
					// can come back null; the next check handles that.
					GrupoempTools._Obtener_Numero_Grupos(out numeroGrupos, out prefijoNombreGrupos, out gruposAProcesar);
				}

				if(gruposAProcesar == null || gruposAProcesar.Count == 0)
				{
					return false;
				}

				bool operacionExitosa = true;

				foreach(string g in gruposAProcesar)
				{
					string bdComunesGrupo = "COMU" + g.TrimEnd();

					if(!SQLExisteBBDD(bdComunesGrupo) || !SQLExisteTablaBBDD(bdComunesGrupo, "sn_usercfg"))
					{
						// A group is skipped, not counted as failed, when its database or table is
						// missing, so the result stays true even if no group could be processed.
						continue;
					}

					List<IQueryParams> parametros = new List<IQueryParams>();
					parametros.Add(new QueryParams("@usuario", codigoUsuario.Trim(), SqlDbType.NVarChar));
					parametros.Add(new QueryParams("@empresa", empresa.Trim(), SqlDbType.NVarChar));

					string sql = "UPDATE " + SQLDatabaseReal(bdComunesGrupo, "sn_usercfg") +
						" SET INV_PEND = " + SQLFalse() + " WHERE USUARIO = @usuario AND EMPRESA = @empresa AND INV_PEND = " + SQLTrue();

					if(!SQLExecParams(sql, parametros))
					{
						operacionExitosa = false;
					}
				}

				return operacionExitosa;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Reads INV_PEND from the first SN_USERCFG row that matches user, company and service in
		/// the named group's COMU database. It gives false for a blank user or company, a missing
		/// database or table, no row, a NULL value or an exception; a null grupo throws at TrimEnd
		/// and ends in that catch.
		/// </summary>
		public bool InvitacionPendiente(string codigoUsuario, string codigoEmpresa, TipoServicioSage servicio, string grupo)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario) || string.IsNullOrWhiteSpace(codigoEmpresa))
			{
				return false;
			}

			try
			{
				string bdComunesGrupo = "COMU" + grupo.TrimEnd();
				if(!SQLExisteBBDD(bdComunesGrupo))
				{
					return false;
				}

				if(!SQLExisteTablaBBDD(bdComunesGrupo, "sn_usercfg"))
				{
					return false;
				}

				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@usuario", codigoUsuario.Trim(), SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@empresa", codigoEmpresa.Trim(), SqlDbType.Char));
				qParams.Add(new QueryParams("@servicio", ((int)servicio).ToString(), SqlDbType.Int));

				string sql = "SELECT INV_PEND FROM " + SQLDatabaseReal(bdComunesGrupo, "sn_usercfg") +
					" WHERE USUARIO = @usuario AND EMPRESA = @empresa AND SERVICIO = @servicio";

				DataTable dtResult = new DataTable();
				if(SQLExecParams(sql, ref dtResult, qParams, 0, false) && dtResult.Rows.Count > 0)
				{
					if(dtResult.Rows[0]["INV_PEND"] != DBNull.Value)
					{
						return Convert.ToBoolean(dtResult.Rows[0]["INV_PEND"]);
					}
				}

				return false;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Deletes the user's SN_USERCFG rows for one company and service, in the named group or,
		/// when grupo is blank, in every group. Roles listed in rolNameExcluir are kept. Groups
		/// that lack the database or table are skipped, and a failed delete turns the result false
		/// while the loop continues.
		/// </summary>
		public bool EliminarRegistroUsuarioServicio(string codigoUsuario, string codigoEmpresa, TipoServicioSage servicio, string grupo = "",
			System.Collections.Generic.List<string> rolNameExcluir = null)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario) || string.IsNullOrWhiteSpace(codigoEmpresa))
			{
				return false;
			}

			try
			{
				System.Collections.Generic.List<string> gruposAProcesar;

				// Si se proporciona grupo, usar solo ese grupo
				if(!string.IsNullOrWhiteSpace(grupo))
				{
					gruposAProcesar = new System.Collections.Generic.List<string> { grupo };
				}
				else
				{
					// Si no hay grupo, procesar todos los grupos existentes
					string numeroGrupos = string.Empty;
					string prefijoNombreGrupos = string.Empty;
					gruposAProcesar = new System.Collections.Generic.List<string>();

					GrupoempTools._Obtener_Numero_Grupos(out numeroGrupos, out prefijoNombreGrupos, out gruposAProcesar);
				}

				if(gruposAProcesar == null || gruposAProcesar.Count == 0)
				{
					return false;
				}

				bool eliminacionExitosa = true;

				foreach(string g in gruposAProcesar)
				{
					string bdComunesGrupo = "COMU" + g.TrimEnd();
					if(!SQLExisteBBDD(bdComunesGrupo))
					{
						continue;
					}

					if(!SQLExisteTablaBBDD(bdComunesGrupo, "sn_usercfg"))
					{
						continue;
					}

					// The parameter list is rebuilt for each group, so the role parameters added
					// below never repeat within one statement.
					List<IQueryParams> qParams = new List<IQueryParams>();
					qParams.Add(new QueryParams("@usuario", codigoUsuario.Trim(), SqlDbType.NVarChar));
					qParams.Add(new QueryParams("@empresa", codigoEmpresa.Trim(), SqlDbType.Char));
					qParams.Add(new QueryParams("@servicio", ((int)servicio).ToString(), SqlDbType.Int));

					string sqlDelete = "DELETE FROM " + SQLDatabaseReal(bdComunesGrupo, "sn_usercfg") +
						" WHERE USUARIO = @usuario AND EMPRESA = @empresa AND SERVICIO = @servicio";

					// Si hay roles a excluir, añadirlos al WHERE
					if(rolNameExcluir != null && rolNameExcluir.Count > 0)
					{
						// Each excluded role gets its own numbered parameter, so role values never
						// enter the SQL text; for ["A", "B"] the clause reads NOT IN
						// (@rolExcluir0, @rolExcluir1).
						System.Collections.Generic.List<string> parametrosRol = new System.Collections.Generic.List<string>();
						for(int i = 0; i < rolNameExcluir.Count; i++)
						{
							string paramName = "@rolExcluir" + i;
							parametrosRol.Add(paramName);
							qParams.Add(new QueryParams(paramName, rolNameExcluir[i], SqlDbType.NVarChar));
						}

						// ROLENAME IS NULL is tested on its own because NOT IN applied to a NULL
						// value is unknown in SQL; without this test, rows with no role would
						// never be deleted.
						sqlDelete += " AND (ROLENAME IS NULL OR CAST(ROLENAME AS NVARCHAR(MAX)) NOT IN (" +
							string.Join(", ", parametrosRol) + "))";
					}

					if(!SQLExecParams(sqlDelete, qParams))
					{
						eliminacionExitosa = false;
					}
				}

				return eliminacionExitosa;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Sets each key of dicGrupos, a group code, to the conexion of that group's default
		/// exercise, writing into the same dictionary and returning it. Groups with no COMU
		/// database, no predet row or a blank connection keep the value they had. A null or empty
		/// input returns a new empty dictionary, and nothing is caught here.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> ObtenerEjerciciosGrupos(System.Collections.Generic.Dictionary<string, string> dicGrupos)
		{
			if(dicGrupos == null || dicGrupos.Count == 0)
			{
				return new System.Collections.Generic.Dictionary<string, string>();
			}

			// Recorrer cada grupo y buscar el ejercicio predeterminado
			foreach(string grupo in dicGrupos.Keys.ToList())
			{
				// The keys were copied with ToList before the loop, so values can be written back
				// into dicGrupos while the loop runs.
				string bdComunesGrupo = "COMU" + grupo.TrimEnd();
				if(!SQLExisteBBDD(bdComunesGrupo))
				{
					continue;
				}

				// Consulta ejercici buscando el ejercicio predeterminado
				DataTable tablaEjercicio = new DataTable();
				string sqlEjercicio = "SELECT conexion FROM " + SQLDatabaseReal(bdComunesGrupo, "ejercici") + " WHERE predet = " + SQLTrue();

				// Ejecutar la consulta
				if(SQLExec(sqlEjercicio, ref tablaEjercicio, 0, false) && tablaEjercicio.Rows.Count != 0)
				{
					// Extraer la conexion del ejercicio
					string conexionGestion = Convert.ToString(tablaEjercicio.Rows[0]["conexion"]).Trim();
					if(!string.IsNullOrEmpty(conexionGestion))
					{
						// Actualizar el valor del diccionario con la conexion encontrada
						dicGrupos[grupo] = conexionGestion;
					}
				}
			}

			return dicGrupos;
		}

		/// <summary>
		/// True when the user's service-0 SN_USERCFG row for the company, in the multigrupo's
		/// common database, has ACCESO equal to 1. A blank user or company, a null multigrupo, no
		/// row or an exception give false; a NULL ACCESO makes Convert.ToInt32 throw and also ends
		/// as false.
		/// </summary>
		public bool UsuarioTieneAccesoSageConnect(string codigoUsuario, string empresa, IAccesoMultigrupo multigrupo)
		{
			if(string.IsNullOrWhiteSpace(codigoUsuario) || string.IsNullOrWhiteSpace(empresa) || multigrupo == null)
			{
				return false;
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@empresa", empresa, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@servicio", "0", SqlDbType.Int));

				string sql = "SELECT ACCESO FROM " + SQLDatabaseReal(multigrupo.BaseDeDatosComunes, "SN_USERCFG") +
					" WHERE USUARIO = @usuario AND EMPRESA = @empresa AND SERVICIO = @servicio";

				DataTable dtResult = new DataTable();
				if(SQLExecParams(sql, ref dtResult, qParams, 0, false) && dtResult.Rows.Count > 0)
				{
					int acceso = Convert.ToInt32(dtResult.Rows[0]["ACCESO"]);
					return acceso == 1;
				}

				return false;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Returns the raw SN_USERCFG rows (EMPRESA, USUARIO, SERVICIO, INV_PEND, ACCESO) for the
		/// company, user and service from COMUNES; callers check Rows.Count themselves. It returns
		/// null for blank input or an exception.
		/// </summary>
		public DataTable ObtenerDatosUsuarioServicio(string codigoEmpresa, string codigoUsuario, TipoServicioSage servicio = TipoServicioSage.SageConnect)
		{
			if(string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return null;
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@servicio", ((int)servicio).ToString(), SqlDbType.Int));

				string sql = "SELECT EMPRESA, USUARIO, SERVICIO, INV_PEND, ACCESO FROM " + SQLDatabase("COMUNES", "SN_USERCFG") +
					" WHERE EMPRESA = @empresa AND USUARIO = @usuario AND SERVICIO = @servicio";

				DataTable dtResult = new DataTable();
				SQLExecParams(sql, ref dtResult, qParams, 0, false);

				return dtResult;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Finds a company's data owner: the first SN_USERCFG row with service 2 and role "Data
		/// owner", joined to USUARIOS for code and name and to UNIUSERS for the email. The search
		/// can be narrowed to one user. It returns (null, null, null) when nothing matches or on
		/// failure; a matched row gives trimmed strings, with empty strings for NULL columns.
		/// </summary>
		public (string codigo, string nombre, string email) ObtenerUsuarioPropietarioDatosEmpresa(string codigoEmpresa, string usuario = null)
		{
			if(string.IsNullOrWhiteSpace(codigoEmpresa))
			{
				return (null, null, null);
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char));
				qParams.Add(new QueryParams("@servicio", "2", SqlDbType.Int));
				qParams.Add(new QueryParams("@rolename", "Data owner", SqlDbType.NVarChar));

				// The LEFT JOIN keeps owners who have no UNIUSERS row; ISNULL turns their email
				// into spaces and Trim into "", e.g. no account row gives email "".
				// EsAdministradorSXP and ObtenerEmailAdministradorSXP both rely on getting this
				// empty string instead of null.
				string sql = @"SELECT TOP 1 u.CODIGO, u.NOMBRE, ISNULL(uni.email, SPACE(150)) AS email FROM " + SQLDatabase("COMUNES", "SN_USERCFG") +
					" cfg INNER JOIN " + SQLDatabase("COMUNES", "USUARIOS") +
					" u ON cfg.USUARIO = u.CODIGO LEFT JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") +
					" uni ON u.IDUSUARIO = uni.IDUSUARIO WHERE cfg.EMPRESA = @empresa AND cfg.SERVICIO = @servicio AND CAST(cfg.ROLENAME AS NVARCHAR(MAX)) = @rolename";

				// Si se proporciona usuario, añadir filtro WHERE
				if(!string.IsNullOrWhiteSpace(usuario))
				{
					qParams.Add(new QueryParams("@usuario", usuario, SqlDbType.Char));
					// The filter is added after the last condition of the WHERE, so it has to stay
					// at the end of the SQL text.
					sql += " AND cfg.USUARIO = @usuario";
				}

				DataTable dtResult = new DataTable();
				if(SQLExecParams(sql, ref dtResult, qParams, 0, false) && dtResult.Rows.Count > 0)
				{
					string codigoUsuario = dtResult.Rows[0]["CODIGO"] != DBNull.Value ?
						Convert.ToString(dtResult.Rows[0]["CODIGO"]).Trim() : string.Empty;
					string nombre = dtResult.Rows[0]["NOMBRE"] != DBNull.Value ?
						Convert.ToString(dtResult.Rows[0]["NOMBRE"]).Trim() : string.Empty;
					string email = dtResult.Rows[0]["email"] != DBNull.Value ?
						Convert.ToString(dtResult.Rows[0]["email"]).Trim() : string.Empty;

					return (codigoUsuario, nombre, email);
				}

				return (null, null, null);
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return (null, null, null);
			}
		}

		/// <summary>
		/// Lists the trimmed, non-blank roles a user holds for a company under service 2, leaving
		/// out one fixed role name. Blank input or an exception returns an empty list, never null.
		/// </summary>
		public System.Collections.Generic.List<string> ObtenerRolesUsuarioSXPPorEmpresa(string codigoEmpresa, string codigoUsuario)
		{
			System.Collections.Generic.List<string> listaRoles = new System.Collections.Generic.List<string>();

			if(string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return listaRoles;
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char));
				qParams.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.Char));
				qParams.Add(new QueryParams("@servicio", "2", SqlDbType.Int));
				qParams.Add(new QueryParams("@roleExcluido", "Sage50ES_SageConnectUser", SqlDbType.NVarChar));

				string sql = "SELECT CAST(ROLENAME AS NVARCHAR(MAX)) AS ROLENAME FROM " +
					SQLDatabase("COMUNES", "SN_USERCFG") +
					" WHERE EMPRESA = @empresa AND USUARIO = @usuario AND SERVICIO" +
					" = @servicio AND CAST(ROLENAME AS NVARCHAR(MAX)) <> @roleExcluido";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sql, ref tablaResultado, qParams, 0, false) && tablaResultado.Rows.Count > 0)
				{
					foreach(DataRow dr in tablaResultado.Rows)
					{
						// Roles are trimmed and blank ones dropped, so a row with an empty role
						// text never appears in the list.
						string roleName = Convert.ToString(dr["ROLENAME"]).Trim();
						if(!string.IsNullOrWhiteSpace(roleName))
						{
							listaRoles.Add(roleName);
						}
					}
				}

				return listaRoles;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return listaRoles;
			}
		}

		/// <summary>
		/// Deletes the role row of the user and company under service 2 whose role text equals
		/// roleName; all three inputs must be non-blank.
		/// </summary>
		public bool EliminarRolUsuarioSXP(string codigoEmpresa, string codigoUsuario, string roleName)
		{
			if(string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoUsuario) || string.IsNullOrWhiteSpace(roleName))
			{
				return false;
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char));
				qParams.Add(new QueryParams("@usuario", codigoUsuario, SqlDbType.Char));
				qParams.Add(new QueryParams("@servicio", "2", SqlDbType.Int));
				qParams.Add(new QueryParams("@rolename", roleName, SqlDbType.NVarChar));

				string sql = "DELETE FROM " + SQLDatabase("COMUNES", "SN_USERCFG") +
					" WHERE EMPRESA = @empresa AND USUARIO = @usuario AND SERVICIO" +
					" = @servicio AND CAST(ROLENAME AS NVARCHAR(MAX)) = @rolename";

				return SQLExecParams(sql, qParams);
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Obtiene usuarios candidatos para asignar o revocar un servicio (SageConnect o SageExpenses)
		/// </summary>
		public DataTable ObtenerUsuariosCandidatosParaServicio(string codigoEmpresa, TipoServicioSage servicio)
		{
			// For a non-blank company, returns visible users with a non-empty account email and
			// SEL_EMP access above level 0. It excludes users whose SXPADMIN is 1 and users who
			// already have a SN_USERCFG row for this company with the role chosen below. The NOT
			// EXISTS checks company and role only, not service. The helper's result is ignored and
			// the table is returned as filled.
			if(string.IsNullOrWhiteSpace(codigoEmpresa))
			{
				return null;
			}

			// Determinar el RoleName segun el servicio
			string roleName = string.Empty;
			// Only one enum member sets a role name. For any other service the parameter stays
			// empty, and the NOT EXISTS then excludes only users holding a row with an empty role
			// text for the company.
			if(servicio == TipoServicioSage.SageConnect)
			{
				roleName = "sage50ES_SageConnectUser";
			}

			try
			{
				DataTable tablaResultado = new DataTable();
				List<IQueryParams> qParams = new List<IQueryParams>(){
					new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar),
					new QueryParams("@rolname", roleName, SqlDbType.NVarChar)
				};

				// Buscar usuarios con todas las condiciones:
				// - Tienen email en ZALLAVIASYS.DBO.UNIUSERS
				// - sxpadmin != 1
				// - NO tienen el rol especifico en SN_USERCFG para esta empresa
				string sql = @"SELECT DISTINCT 
                                         u.codigo as usuario,
                                         uu.email AS Email,
                                         u.sxpadmin as SxpAdmin
                                  FROM " + SQLDatabase("COMUNES", "USUARIOS") + @" AS u
                                  INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + @" AS uu ON u.idusuario = uu.idusuario
                                  INNER JOIN " + SQLDatabase("GESTION", "Accesos") + @" AS a ON u.codigo = a.usuario AND a.modulo = 'SEL_EMP' AND a.empresa = @empresa AND a.nivel > 0
                                  WHERE u.visible = 1 AND uu.email <> '' AND u.sxpadmin != 1
                                  AND NOT EXISTS ( SELECT 1
                                                   FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + @" sn
                                                   WHERE sn.usuario = u.codigo AND sn.empresa = @empresa AND CAST(sn.rolename AS VARCHAR(MAX)) = @rolname )
                                  ORDER BY u.codigo";

				SQLExecParams(sql, ref tablaResultado, qParams, 0, false);
				return tablaResultado;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Verifica si hay al menos un usuario sin acceso SXP en una empresa
		/// </summary>
		public bool ExistenUsuariosSinAccesoSXPEnEmpresa(string codigoEmpresa)
		{
			// Returns true when at least one visible user with an email and SEL_EMP access to the
			// company has no SN_USERCFG row for service 2 there; TOP 1 1 stops at the first match.
			// Unlike ObtenerUsuariosCandidatosParaServicio, it does not exclude SXPADMIN users. A
			// blank company, a failed query or an exception return false.
			if(string.IsNullOrWhiteSpace(codigoEmpresa))
			{
				return false;
			}

			try
			{
				string sql = @"SELECT TOP 1 1
                                  FROM " + SQLDatabase("COMUNES", "USUARIOS") + @" AS u
                                  INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + @" AS uu ON u.idusuario = uu.idusuario
                                  INNER JOIN " + SQLDatabase("GESTION", "Accesos") + @" AS a ON u.codigo = a.usuario AND a.modulo = 'SEL_EMP' AND a.empresa = @empresa AND a.nivel > 0
                                  WHERE u.visible = 1 AND uu.email <> ''
                                  AND NOT EXISTS ( SELECT 1
                                                   FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + @" sn
                                                   WHERE sn.usuario = u.codigo AND sn.empresa = @empresa
                                                   AND sn.servicio = @servicio )";

				List<IQueryParams> qParams = new List<IQueryParams>(){
							new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar),
							new QueryParams("@servicio", "2", SqlDbType.Int)
						};

				DataTable tablaResultado = new DataTable();
				bool existe = SQLExecParams(sql, ref tablaResultado, qParams, 0, false) && tablaResultado.Rows.Count > 0;

				return existe;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Verifica si hay al menos un usuario con acceso SXP en una empresa (excluyendo un usuario específico)
		/// </summary>
		public bool ExistenUsuariosConAccesoSXPEnEmpresa(string codigoEmpresa, string usuarioAExcluir)
		{
			// The reverse of ExistenUsuariosSinAccesoSXPEnEmpresa: it uses EXISTS instead of NOT
			// EXISTS and leaves one user out by code. A null usuarioAExcluir becomes the empty
			// string, so no user with a non-empty code is left out.
			if(string.IsNullOrWhiteSpace(codigoEmpresa))
			{
				return false;
			}

			try
			{
				string sql = @"SELECT TOP 1 1
                                  FROM " + SQLDatabase("COMUNES", "USUARIOS") + @" AS u
                                  INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + @" AS uu ON u.idusuario = uu.idusuario
                                  INNER JOIN " + SQLDatabase("GESTION", "Accesos") + @" AS a ON u.codigo = a.usuario AND a.modulo = 'SEL_EMP' AND a.empresa = @empresa AND a.nivel > 0
                                  WHERE u.visible = 1 AND uu.email <> '' AND u.codigo <> @usuarioAExcluir
                                  AND EXISTS ( SELECT 1
                                               FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + @" sn
                                               WHERE sn.usuario = u.codigo AND sn.empresa = @empresa
                                               AND sn.servicio = @servicio )";

				List<IQueryParams> qParams = new List<IQueryParams>(){
					new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar),
					new QueryParams("@servicio", "2", SqlDbType.Int),
					new QueryParams("@usuarioAExcluir", usuarioAExcluir ?? string.Empty, SqlDbType.NVarChar)
				};

				DataTable tablaResultado = new DataTable();
				bool existe = SQLExecParams(sql, ref tablaResultado, qParams, 0, false) && tablaResultado.Rows.Count > 0;

				return existe;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Obtiene usuarios sin acceso SXP con sus datos completos para mostrar en el modal
		/// </summary>
		public DataTable ObtenerUsuariosSinAccesoSXPConDatos(string codigoEmpresa)
		{
			// Uses the same filters as ExistenUsuariosSinAccesoSXPEnEmpresa but returns the code,
			// name and email of every such user, ordered by code, with DISTINCT merging repeated
			// join rows. It returns null for a blank company or an exception.
			if(string.IsNullOrWhiteSpace(codigoEmpresa))
			{
				return null;
			}

			try
			{
				string sql = @"SELECT DISTINCT u.codigo AS CODIGO, u.nombre AS NOMBRE, uu.email AS EMAIL
                                  FROM " + SQLDatabase("COMUNES", "USUARIOS") + @" AS u
                                  INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + @" AS uu ON u.idusuario = uu.idusuario
                                  INNER JOIN " + SQLDatabase("GESTION", "Accesos") + @" AS a ON u.codigo = a.usuario AND a.modulo = 'SEL_EMP' AND a.empresa = @empresa AND a.nivel > 0
                                  WHERE u.visible = 1 AND uu.email <> ''
                                  AND NOT EXISTS ( SELECT 1
                                                   FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + @" sn
                                                   WHERE sn.usuario = u.codigo AND sn.empresa = @empresa
                                                   AND sn.servicio = @servicio )
                                  ORDER BY u.codigo";

				List<IQueryParams> qParams = new List<IQueryParams>(){
							new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar),
							new QueryParams("@servicio", "2", SqlDbType.Int)
						};

				DataTable tablaResultado = new DataTable();
				SQLExecParams(sql, ref tablaResultado, qParams, 0, false);
				return tablaResultado;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Obtiene usuarios que SI tienen cuenta Sage (tienen email):
		/// - Si ya tienen el permiso de la empresa, se marcan como seleccionados y se deshabilitan
		/// - Si no tienen el permiso, aparecen con check desmarcado para poder seleccionarlos
		/// </summary>
		public DataTable ObtenerUsuariosConCuentaSageYAccesoEmpresa(string codigoEmpresa, TipoServicioSage servicio)
		{
			// For a non-blank company, returns every visible, non-admin user with an email and
			// SEL_EMP access, left-joined to any SN_USERCFG row for the company with the role
			// chosen below, so users with and without that row are all listed. E.g. acceso 1 and
			// inv_pend 1 give Seleccion 1 and EstadoInvitacion 2; acceso 1 and inv_pend 0 give 1
			// and 1; no row gives 0 and 0, with inv_pend and acceso shown as 0 through ISNULL.
			if(string.IsNullOrWhiteSpace(codigoEmpresa))
			{
				return null;
			}

			// Determinar el RoleName segun el servicio
			string roleName = string.Empty;
			// As in ObtenerUsuariosCandidatosParaServicio, any other service leaves the role
			// empty, and the LEFT JOIN then matches only rows whose role text is empty.
			if(servicio == TipoServicioSage.SageConnect)
			{
				roleName = "sage50ES_SageConnectUser";
			}

			try
			{
				// The join matches on company and role only, not on service, so a user with
				// several matching rows whose flags differ appears once for each distinct
				// combination that DISTINCT keeps.
				DataTable tablaResultado = new DataTable();
				List<IQueryParams> qParams = new List<IQueryParams>(){
					new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar),
					new QueryParams("@rolname", roleName, SqlDbType.NVarChar)
				};

				// Buscar usuarios con email y sus accesos a la empresa
				// IMPORTANTE: NO aplicar filtro NOT EXISTS porque necesitamos incluir usuarios con acceso ya otorgado
				// Para usuarios con acceso: Seleccion=1, EstadoInvitacion=1 (acceso otorgado)
				// Para usuarios con invitacion pendiente: Seleccion=1, EstadoInvitacion=2 (invitacion pendiente)
				// Para usuarios sin acceso: Seleccion=0, EstadoInvitacion=0
				string sql = @"SELECT DISTINCT 
                                         CASE 
                                            WHEN sn.acceso = 1 AND sn.inv_pend = 0 THEN 1
                                            WHEN sn.acceso = 1 AND sn.inv_pend = 1 THEN 1
                                            ELSE 0
                                         END AS Seleccion,
                                         u.codigo as usuario,
                                         uu.email AS Email,
                                         ISNULL(sn.inv_pend, 0) AS inv_pend,
                                         ISNULL(sn.acceso, 0) AS acceso,
                                         CASE 
                                            WHEN sn.acceso = 1 AND sn.inv_pend = 0 THEN 1
                                            WHEN sn.acceso = 1 AND sn.inv_pend = 1 THEN 2
                                            ELSE 0
                                         END AS EstadoInvitacion,
                                         u.sxpadmin as SxpAdmin
                                  FROM " + SQLDatabase("COMUNES", "USUARIOS") + @" AS u
                                  INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + @" AS uu ON u.idusuario = uu.idusuario
                                  INNER JOIN " + SQLDatabase("GESTION", "Accesos") + @" AS a ON u.codigo = a.usuario AND a.modulo = 'SEL_EMP' AND a.empresa = @empresa AND a.nivel > 0
                                  LEFT JOIN " + SQLDatabase("COMUNES", "SN_USERCFG") + @" AS sn ON u.codigo = sn.usuario AND sn.empresa = @empresa AND CAST(sn.rolename AS VARCHAR(MAX)) = @rolname
                                  WHERE u.visible = 1 AND uu.email <> '' AND u.sxpadmin != 1
                                  ORDER BY u.codigo";

				SQLExecParams(sql, ref tablaResultado, qParams, 0, false);
				return tablaResultado;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Obtiene el nombre de un usuario por su codigo
		/// </summary>
		public string ObtenerNombreUsuario(string codigoUsuario)
		{
			// Returns the trimmed NOMBRE of the first user with that CODIGO in COMUNES USUARIOS,
			// or null for blank input, no row, a NULL value or an exception.
			if(string.IsNullOrWhiteSpace(codigoUsuario))
			{
				return null;
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@codigo", codigoUsuario, SqlDbType.NVarChar));

				string sql = "SELECT TOP 1 NOMBRE FROM " + SQLDatabase("COMUNES", "USUARIOS") + " WHERE CODIGO = @codigo";

				DataTable tablaResultado = new DataTable();
				if(SQLExecParams(sql, ref tablaResultado, qParams, 0, false) && tablaResultado.Rows.Count > 0)
				{
					if(tablaResultado.Rows[0]["NOMBRE"] != DBNull.Value)
					{
						return Convert.ToString(tablaResultado.Rows[0]["NOMBRE"]).Trim();
					}
				}

				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Comprueba si hay al menos un usuario con cuenta Sage de la empresa grupo actual
		/// </summary>
		/// <returns>True si hay al menos un usuario con cuenta Sage, False en caso contrario</returns>
		public bool ExisteAlgunUsuarioConCuentaSage()
		{
			// The parameterless form runs the check without excluding administrators.
			return ExisteAlgunUsuarioConCuentaSage(false);
		}

		/// <summary>
		/// Comprueba si hay al menos un usuario con cuenta Sage de la empresa grupo actual
		/// </summary>
		/// <param name="excluirAdministradorSXP">Si es true, excluye a los administradores SXP de la comprobación</param>
		/// <returns>True si hay al menos un usuario con cuenta Sage, False en caso contrario</returns>
		public bool ExisteAlgunUsuarioConCuentaSage(bool excluirAdministradorSXP)
		{
			// Takes the current group code, then its IDSAGE50 from ZALLAVIASYS GRUPOSEMP, then
			// looks for any UNIUSERS account with that IDSAGE50 and a non-empty email that is
			// joined to a COMUNES user. Any missing link, failed query or exception gives false.
			try
			{
				// Obtener el grupo actual
				string grupoActual = FUNCTIONS._Grupo_Actual();
				if(string.IsNullOrWhiteSpace(grupoActual))
				{
					return false;
				}

				// Obtener IdSage50 del grupo actual
				List<IQueryParams> parametrosIdsage = new List<IQueryParams>();
				parametrosIdsage.Add(new QueryParams("@grupo", grupoActual, SqlDbType.NVarChar));

				string sqlIdsage = "SELECT IDSAGE50 FROM " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") +
					" WHERE CODIGO = @grupo";

				DataTable tablaIdsage = new DataTable();
				if(!SQLExecParams(sqlIdsage, ref tablaIdsage, parametrosIdsage, 0, false) || tablaIdsage.Rows.Count == 0 ||
					tablaIdsage.Rows[0]["IDSAGE50"] == DBNull.Value)
				{
					return false;
				}

				string idsage50 = Convert.ToString(tablaIdsage.Rows[0]["IDSAGE50"]).Trim();
				if(string.IsNullOrWhiteSpace(idsage50))
				{
					return false;
				}

				// Buscar usuarios con cuenta Sage (tienen email) del grupo actual
				List<IQueryParams> parametros = new List<IQueryParams>();
				parametros.Add(new QueryParams("@idsage50", idsage50, SqlDbType.NVarChar));

				string sql = "SELECT TOP 1 uni.email FROM " + SQLDatabase("COMUNES", "USUARIOS") + " AS u" +
					" INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS uni ON u.idusuario = uni.idusuario" +
					" WHERE uni.idsage50 = @idsage50 AND uni.email IS NOT NULL AND uni.email <> ''" +
					(excluirAdministradorSXP ? " AND u.SXPADMIN = " + SQLFalse() : "");

				DataTable tablaResultado = new DataTable();
				bool existe = SQLExecParams(sql, ref tablaResultado, parametros, 0, false) && tablaResultado.Rows.Count > 0;

				return existe;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return false;
			}
		}

		/// <summary>
		/// Obtiene el número de usuarios con acceso a SXP en una empresa (excluyendo administradores SXP)
		/// </summary>
		public int NumeroUsuariosConAccesoSXP(string empresa)
		{
			// Counts SN_USERCFG rows for the company under service 2 whose user has SXPADMIN false
			// in COMUNES USUARIOS. COUNT(*) counts rows, not users: a user with two role rows for
			// the company adds 2. A blank company, no result or an exception gives 0.
			if(string.IsNullOrWhiteSpace(empresa))
			{
				return 0;
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>() { new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
																		new QueryParams("@servicio", "2", SqlDbType.Int)
																		};

				string strSQL = @"SELECT COUNT(*) AS Total
                                  FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + @"
                                  WHERE empresa = @empresa
                                     AND servicio = @servicio
                                     AND usuario IN (SELECT codigo 
                                                     FROM " + SQLDatabase("COMUNES", "USUARIOS") + @" 
                                                     WHERE sxpadmin = " + SQLFalse() + ")";

				DataTable tablaResultado = new DataTable();

				if(SQLExecParams(strSQL, ref tablaResultado, qParams, 0, false) && tablaResultado.Rows.Count > 0 &&
					tablaResultado.Rows[0]["Total"] != DBNull.Value)
				{
					return Convert.ToInt32(tablaResultado.Rows[0]["Total"]);
				}

				return 0;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return 0;
			}
		}

		/// <summary>
		/// Obtiene los usuarios con acceso a SXP en una empresa
		/// El campo 'usuario' en SN_USERCFG contiene el CODIGO del usuario
		/// </summary>
		public DataTable ObtenerUsuariosConAccesoSXP(string empresa)
		{
			// Returns the distinct user codes holding any SN_USERCFG row for the company under
			// service 2, ordered by code; DISTINCT merges a user's several role rows into one
			// line. No visibility or email filter applies. It returns null for a blank company or
			// an exception.
			if(string.IsNullOrWhiteSpace(empresa))
			{
				return null;
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@empresa", empresa, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@servicio", "2", SqlDbType.Int));

				string sql = @"SELECT DISTINCT uc.usuario
                                 FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + @" uc
                                 WHERE uc.empresa = @empresa 
                                   AND uc.servicio = @servicio
                                 ORDER BY uc.usuario";

				DataTable tablaResultado = new DataTable();
				SQLExecParams(sql, ref tablaResultado, qParams, 0, false);

				return tablaResultado;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Obtiene los usuarios con acceso a SXP con sus datos completos
		/// </summary>
		public DataTable ObtenerUsuariosConAccesoSXPConDatos(string empresa)
		{
			// Like ObtenerUsuariosConAccesoSXP but joined to USUARIOS and UNIUSERS for name and
			// email. The inner joins and the visible and email filters drop users with no account
			// row, hidden users and users with an empty email.
			if(string.IsNullOrWhiteSpace(empresa))
			{
				return null;
			}

			try
			{
				List<IQueryParams> qParams = new List<IQueryParams>();
				qParams.Add(new QueryParams("@empresa", empresa, SqlDbType.NVarChar));
				qParams.Add(new QueryParams("@servicio", "2", SqlDbType.Int));

				string sql = @"SELECT DISTINCT u.codigo AS CODIGO, u.nombre AS NOMBRE, uu.email AS EMAIL
                                 FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + @" uc
                                 INNER JOIN " + SQLDatabase("COMUNES", "USUARIOS") + @" u ON uc.usuario = u.codigo
                                 INNER JOIN " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + @" uu ON u.idusuario = uu.idusuario
                                 WHERE uc.empresa = @empresa
                                   AND uc.servicio = @servicio
                                   AND u.visible = 1
                                   AND uu.email <> ''
                                 ORDER BY u.codigo";

				DataTable tablaResultado = new DataTable();
				SQLExecParams(sql, ref tablaResultado, qParams, 0, false);

				return tablaResultado;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}

		/// <summary>
		/// Obtiene el AccountID de la empresa directamente de la BD
		/// </summary>
		public string ObtenerAccountIdEmpresaSXP(string empresa, string grupo)
		{
			// Reads the trimmed accountid of the company's service-2 row in GESTION SN_EMPRESA; it
			// returns null for a blank company, no row, a NULL value or an exception.
			if(string.IsNullOrWhiteSpace(empresa))
			{
				return null;
			}

			try
			{
				// Buscar en SN_EMPRESA de GESTION
				List<IQueryParams> parametros = new List<IQueryParams>(){
					new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
					new QueryParams("@servicio", "2", SqlDbType.Int)
				};

				string bdGestionTabla = SQLDatabase("GESTION", "SN_EMPRESA");
				string sqlAccountId = "SELECT accountid " +
					" FROM " + bdGestionTabla +
					" WHERE codigo = @empresa " +
					" AND servicio = @servicio";

				DataTable tablaResultado = new DataTable();
				SQLExecParams(sqlAccountId, ref tablaResultado, parametros, 0, false);

				if(tablaResultado != null && tablaResultado.Rows.Count > 0 && tablaResultado.Rows[0]["accountid"] != DBNull.Value)
				{
					return Convert.ToString(tablaResultado.Rows[0]["accountid"]).Trim();
				}

				return null;
			}
			catch(Exception error)
			{
				Registrar_Error(error);
				return null;
			}
		}
	}
}
