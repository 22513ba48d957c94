/*
 * Records in the common database's usrdeskacc table which desktops each user has, with an access
 * level and an ultimo flag marking the latest one. _Save looks the user and desktop up with Load,
 * then inserts a row, updates its access or marks it latest. Marking a desktop latest ends by
 * clearing ultimo on the user's other desktops. All queries get the database name from DataAcces.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.usuario;
using brinoria.usuario.interficies;

namespace sage._50
{
	public class BussinessUsrDeskAcc
	{
		private IAccesoMultigrupo _dataAcces;

		/// <summary>
		/// Built on first read: the group code is the four characters from index 4 of the trimmed
		/// common database name, and the management alias loses its brackets and '].dbo.' tail, so
		/// '[gest].dbo.' becomes 'GEST'.
		/// </summary>
		private IAccesoMultigrupo DataAcces
		{
			get
			{
				if (_dataAcces == null)
				{
					_dataAcces = new Usuario.AccesoMultigrupo
					{
						CodigoGrupo = DB.DbComunes.Trim().Substring(4, 4),
						BaseDeDatosComunes = DB.DbComunes,
						BaseDeDatosGestion = DB._oAliasDB["GESTION"].Replace("[", "").Replace("].dbo.", "").ToUpper(),
						CodigoUsuario = Usuario._This._Codigo,
						CodigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
					};
				}

				return _dataAcces;
			}

			set => _dataAcces = value;
		}

		public BussinessUsrDeskAcc()
		{
		}

		/// <summary>
		/// A non-null da stops the getter from building its own; null keeps the lazy build.
		/// </summary>
		public BussinessUsrDeskAcc(IAccesoMultigrupo da) : this()
		{
			DataAcces = da;
		}

		public void _Save(string tcUsuario, int tnId, int tnAcceso = -1)
		{
			string lcSql = string.Empty;

			// A negative tnAcceso, such as the default -1, means no access level was given.
			bool lbAcceso = tnAcceso >= 0;
			DataTable curUsrDeskAcc = Load(tcUsuario, tnId);
			if (curUsrDeskAcc != null)
			{
				if (curUsrDeskAcc.Rows.Count == 0)
				{
					int tnAccesoToSave = lbAcceso ? tnAcceso : 2; //Si es alta, el acceso por defecto es 2
					DB.SQLExec(
						"insert into " + DB.SQLDatabaseReal(DataAcces.BaseDeDatosComunes, "usrdeskacc") + Environment.NewLine +
						" (desktop, usuario, ultimo, acceso) " + Environment.NewLine +
						" values ( " + DB.SQLString(tnId) + "," + DB.SQLString(tcUsuario) +
						", " + DB.SQLString(true) + ", " + DB.SQLString(tnAccesoToSave) + ") ");
					OnlyOneUltimoUserDeskacc(tcUsuario, tnId); //Desmarca como último el resto de escritorios del usuario
				}
				else
				{
					// An existing row gets a given access level without touching ultimo; otherwise
					// it is marked latest only if it is not already.
					if (lbAcceso)
						UpdateAcceso(tcUsuario, tnId, tnAcceso);

					else if (!Convert.ToBoolean(curUsrDeskAcc.Rows[0]["ultimo"]))
						_SetUltimoUsrDeskacc(tcUsuario, tnId);
				}
			}

			FUNCTIONS._DisposeDatatable(curUsrDeskAcc);
		}

		public bool _SetUltimoUsrDeskacc(string tcUsuario, int tnId)
		{
			var lbRetorno = DB.SQLExec("update " + DB.SQLDatabaseReal(DataAcces.BaseDeDatosComunes, "usrdeskacc") + Environment.NewLine +
										" set ultimo = " + DB.SQLString(true) + Environment.NewLine +
										" where usuario = " + DB.SQLString(tcUsuario) + Environment.NewLine +
										" and desktop = " + DB.SQLString(tnId));
			// Other desktops are cleared only after this update succeeds.
			if (lbRetorno)
			{
				OnlyOneUltimoUserDeskacc(tcUsuario, tnId);
			}

			return lbRetorno;
		}

		private DataTable Load(string tcUsuario, int tnId)
		{
			string lcSql = string.Empty; ;
			var tableResult = new DataTable();
			// Acceso is not selected, so callers can only check whether a row exists and read its
			// ultimo flag.
			DB.SQLExec(
				$"select desktop, usuario, ultimo  {Environment.NewLine}" +
				$" from {DB.SQLDatabaseReal(DataAcces.BaseDeDatosComunes, "usrdeskacc")}{Environment.NewLine}" +
				$" where usuario = {DB.SQLString(tcUsuario)} AND desktop = {DB.SQLString(tnId)} ", ref tableResult, 0);
			return tableResult;
		}

		private bool OnlyOneUltimoUserDeskacc(string tcUsuario, int tnId)
		{
			return DB.SQLExec("update " + DB.SQLDatabaseReal(DataAcces.BaseDeDatosComunes, "usrdeskacc") + Environment.NewLine +
				   " set ultimo = " + DB.SQLString(false) + "  where usuario = " + DB.SQLString(tcUsuario) + Environment.NewLine +
				   " and desktop <>" + DB.SQLString(tnId) + Environment.NewLine);
		}

		private bool UpdateAcceso(string tcUsuario, int tnId, int tnAcceso)
		{
			string lcSql = string.Empty;

			return DB.SQLExec("update " + DB.SQLDatabaseReal(DataAcces.BaseDeDatosComunes, "usrdeskacc") + Environment.NewLine +
								" set acceso = " + DB.SQLString(tnAcceso) + Environment.NewLine +
								" where usuario = " + DB.SQLString(tcUsuario) + Environment.NewLine +
								" and desktop = " + DB.SQLString(tnId));
		}
	}
}
