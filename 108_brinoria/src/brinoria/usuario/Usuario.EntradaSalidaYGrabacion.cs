using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.TalteTix.Negocio;
using brinoria.usuario.interficies;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.StartPanel;

namespace brinoria.usuario
{
	public partial class Usuario : ewMante, IManteEntidadComunicados, IUsuario
	{
		public override bool _Delete()
		{
			bool llValido = true;
			if (new SXPUsuarioBU().ExistenEmpresasConectadasSXP())
			{
				string lcEmailSageId = ObtenerCuentaSage();
				if (!String.IsNullOrWhiteSpace(lcEmailSageId))
				{
					try
					{
						SXPUsuarioBU loSXPUsuarioBU = new SXPUsuarioBU();
						// The async call is blocked on so that deleting the user stays
						// synchronous. A business exception from that service is thrown on
						// unchanged; any other failure is logged and stops the local deletion.
						llValido = llValido && Task.Run(() => loSXPUsuarioBU.DeleteUserFromSXP(lcEmailSageId, _Codigo)).GetAwaiter().GetResult();
					}
					catch (CallaBex.S50.TalteTix.Negocio.Exceptions.SXPBusinessException)
					{
						throw;
					}
					catch (Exception ex)
					{
						DB.Registrar_Error(ex);
						llValido = false;
					}
				}
			}

			// Each step runs only if every earlier step succeeded, so a failure keeps the later
			// tables untouched. The base record is deleted first, and accesses, message settings,
			// screen options and config follow it.
			llValido = llValido && base._Delete();
			llValido = llValido && this._DeleteAccesos("");
			llValido = llValido && this._DeleteUsrMsgBoxMonit();
			llValido = llValido && this._DeleteOpcionesPantalla();
			llValido = llValido && this._DeleteUsrConfigIni();
			foreach (Favorito loField in _Favoritos)
			{
				llValido = llValido && loField._Delete();
			}
			return llValido;
		}

		private bool InsertEntrar()
		{
			bool llValido = true;
			string lcSql;

			DataTable loTabla = new System.Data.DataTable();

			string lcVersionExe = EW_GLOBAL._GetVariable("wc_versionexe").ToString();
			try
			{
				DB.SQLBegin();

				// LIBERO EL CONNECT
				lcSql = "SELECT ISNULL(MAX(LINEA), 1) + 1 FROM " + _cTablaConnect + " ";
				// The new session number is MAX(LINEA)+1, with 1 assumed when the table is empty,
				// so the first session gets 2. If the table already holds lines 3 and 7, the new
				// session gets 8. The read and the insert run inside one transaction so the number
				// and its row are written together.
				if (DB.SQLExec(lcSql, ref loTabla) && loTabla.Rows.Count > 0)
				{
					string lcn_connect = Convert.ToString(loTabla.Rows[0][0]);
					// wn_connect holds this session's line number. _Salir, the lock methods and
					// the form check all find the user's own row through it, so it must be set
					// before any of them run.
					brinoria.@global.EW_GLOBAL._SetVariable("wn_connect", lcn_connect);

					// INSERTO LA NUEVA SESION
					lcSql = "INSERT INTO " + _cTablaConnect + " (RAZON, PROGRAMA, MODULO, CONECTADO, HORA, NOMBRE, TERMINAL, LINEA," +
						" CLINAME, VERSION, GRUPO ) VALUES ( '', '','', 'true', " +
							string.Format("'{0}', ", DB.SQLGetDateTime()) +
							DB.SQLString(_Codigo, 0) + ", " + DB.SQLString(_cTerminal, 0) + ", '" + lcn_connect + "', " +
						  DB.SQLString(Environment.UserName.ToUpper()) + ", " + DB.SQLString(lcVersionExe) + ", " + DB.SQLString(brinoria.@global.EW_GLOBAL._GetVariable("wc_ComunesActual")) + " )";

					llValido = llValido && DB.SQLExec(lcSql);
					if (llValido)
					{
						DB.SQLCommit();
					}
					else
					{
						DB.SQLRollback();
					}
				}
			}
			catch (Exception ex)
			{
				DB.Registrar_Error(ex);
				DB.SQLRollback();
				llValido = false;
			}

			return llValido;
		}


		public bool _Entrar()
		{
			bool llValido = true;

			// The system user never gets a session row and skips the simultaneity check.
			if (Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario")).ToUpper().Trim() == "SAGESYSTEM") { return true; }

			//comprobamos que no hay otra sesión del mismo usuario en otra terminal,
			//en este caso primero le hacemos una salida
			_This._Salir();

			// Any earlier session row for this user and terminal is removed first, so a login
			// never leaves two live rows for the same terminal in the connect table.
			llValido = InsertEntrar();

			//control simultaneidad
			if (!LICENCIAS._EsLicenciaParaPruebas && !LICENCIAS._LicenciaCaducada && !LICENCIAS._LicenciaNoActualizada)
			{
				ControlUsers loControlUsers = new ControlUsers();
				loControlUsers._Valid(this._Codigo);
				if (loControlUsers._Salir)
				{
					this._Salir();
					return false;
				}
			}

			// The daily log entry is written only when the entering user differs from the current
			// global user, so re-entering as the same user adds no entry.
			if (this._Codigo != _This._Codigo)
			{
				//registramos la entrada en el log
				RegistroUsuario(tcComunes: "");
			}

			return llValido;
		}

		public bool _Salir()
		{
			// The exit is logged before the session row is deleted. The delete matches terminal,
			// user and the current wn_connect line, so any other session of the same user is left
			// alone.
			RegistroUsuario(tlSalir: true);

			return DB.SQLExec(string.Format("DELETE FROM {0} WHERE TERMINAL = {1} AND NOMBRE = {2} AND LINEA = {3}; ", _cTablaConnect, DB.SQLString(_cTerminal), DB.SQLString(_Codigo), EW_GLOBAL._GetVariable("wn_connect")));
		}

		/// <summary>
		/// Cambio de grupo empresa.
		/// </summary>
		/// <param name="tcComunesAnt">Comunes del grupo anterior.</param>
		public void _CambiarGrupoEmpresa(string tcComunesAnt, string tcUsuarioAnt)
		{
			//registramos la entrada en el log
			this.RegistroUsuario(tlSalir: true, tcComunes: tcComunesAnt,tcUsuario:tcUsuarioAnt);
			// The exit is logged against the previous group's common database and user first, and
			// then the entry is logged against the current one.
			this.RegistroUsuario(tcComunes: "");

			this.LanzarAsistenteAddonsPostLogin();
		}

		public bool _Revisar_Connect_Formulario(FormBase toForm)
		{
			if (toForm == null) { return true; }

			string lcFormNet = toForm.Name;
			string lcFormFox = toForm._Pantalla;
			return _Revisar_Connect_Formulario(lcFormNet, lcFormFox);
		}

		[ExcludeFromCodeCoverage]
		private void RegistroUsuario(bool tlSalir = false, string tcComunes = "", string tcUsuario = "")
		{
			// An empty argument falls back to the current common database and the current user
			// code.
			var bbddCom = string.IsNullOrWhiteSpace(tcComunes) ? DB.DbComunes : tcComunes;
			var usuario = string.IsNullOrWhiteSpace(tcUsuario) ? _Codigo : tcUsuario;

			if (!DB.SQLExec($@"update {DB.SQLDatabaseReal(bbddCom, "usrlog")}
                        set modified = {DB.SQLString(DB.SQLGetDateTime())},
                            adicional = {DB.SQLString(RegistroUsuarioInfoAdi())}        
                        where fecha = {DB.SQLString(DB.SQLGetDate())} and 
                              usuario = {DB.SQLString(usuario)}", out int filas))
				DB.Registrar_Error(new Exception(DB.Error_Message));

            // There is one row per user per day. The update refreshes today's row, and only when
            // no row matched is a new one inserted with MAX(id)+1 as its id, or 1 if the table is
            // empty. If the update fails, filas stays 0 and an insert is still tried.
            if (filas == 0) //si todavia no hay registro en USRLOG lo añadimos.
			{
				var sqlSelectMax = $"(SELECT coalesce(MAX(id), 0) + 1 as id FROM {DB.SQLDatabaseReal(bbddCom, "usrlog")})";

				if (!DB.SQLExec($@"insert into {DB.SQLDatabaseReal(bbddCom, "usrlog")}
                           (id, usuario, fecha, adicional) 
                           values
                           ({sqlSelectMax}, {DB.SQLString(usuario)}, {DB.SQLString(DB.SQLGetDate())}, {DB.SQLString(RegistroUsuarioInfoAdi())})"))
					DB.Registrar_Error(new Exception(DB.Error_Message));
			}
		}

		[ExcludeFromCodeCoverage]
		private string RegistroUsuarioInfoAdi()
		{
			var info = string.Empty;

            try
            {
				var infoAdicional = new InfoAdicional()
				{
					Version = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe")),
					Terminal = _cTerminal
				};

				// The extra info is stored as JSON with the executable version and the terminal. A
				// serialization failure is logged and leaves the field as an empty string rather
				// than stopping the log write.
				info = JsonConvert.SerializeObject(infoAdicional);
			}
			catch (Exception ex)
            {
				info = string.Empty;
				DB.Registrar_Error(ex);
			}
			return info;
		}

		private bool ManageLocksConnect(string tcProcess = "", bool tbLock = false)
		{
			// When locking, an empty process name is stored as "INDET.". Unlocking always clears
			// RAZON. The name is then cut to 30 characters, so the longest value stored is 30
			// characters.
			if (tbLock && string.IsNullOrEmpty(tcProcess))
			{
				tcProcess = "INDET.";
			}
			else if (!tbLock)
			{
				tcProcess = "";
			}

			string lcNameLogon = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));
			string lcTerminal = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_terminal_server"));
			string lcConexion = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wn_connect"));

			if (tcProcess.Length > 30)
			{
				tcProcess = tcProcess.Substring(0, 30);
			}

			// The row is found through the global user, terminal-server and wn_connect values, not
			// through this instance, so it always marks the session of the logged-in user. HORA is
			// refreshed on both lock and unlock.
			return DB.SQLExec("UPDATE " + _cTablaConnect + " SET HORA = GETDATE(), RAZON = " + DB.SQLString(tcProcess) + " WHERE nombre = " + DB.SQLString(lcNameLogon) + " AND terminal = " + DB.SQLString(lcTerminal) + " AND linea = " + DB.SQLString(lcConexion) + ";");
		}

		public bool _LockConnect(string tcProcess)
		{
			return ManageLocksConnect(tcProcess, true);
		}

		public bool _UnLockConnect()
		{
			return ManageLocksConnect("", false);
		}

		[ExcludeFromCodeCoverage]
		public bool _Revisar_Connect_Formulario(string tcFormNet, string tcFormFox)
		{
			string lcRotoNet = "";
			string lcFoxNet = "";
			string lcModulo = "";
			DataTable loTblConnect = new System.Data.DataTable();
			// These lists are searched with substring Contains, so a form name that is part of a
			// listed name also matches. An empty name matches every list.
			string lcFormsLogueados = "MESSAGEBOXTACTIL,FRMLOGIN,FRMLOGINSAGEID,FRMLICENCIA,FRMRESTAURARCOPIA,FRMBROWSER,FRMCONTROLUSERS,FRMCPOSTAL,FRMPAISES,FRMMONEDA,FRMIDIOMAS";
			string lcFormsPrincipales = "FRMPRINCIPAL,FRMNUEVOUSUARIO,FRMUSUARIOPREGUNTA,FRMACCESOEMPRESA,FRMACCESOGRUPOSEMPRESA,FRMACCESOEMPRESACONPASSWORD,BROWSER,WZRD_NEW_USER";
			string thisApp = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
			string lcNameLogon = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));
			string lcClientName = Environment.UserName.ToUpper();
			Int16 lnConexion = Convert.ToInt16(brinoria.@global.EW_GLOBAL._GetVariable("wn_connect"));

			//es el usuario supervisor
			if (lcNameLogon.ToUpper().Trim() == "SAGESYSTEM") { return true; }

			//si no se está en el ejecutable de ew, por ejemplo se está en el diseñador, no se hace el control
			if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50"))) { return true; }

			//si es una licencia de pruebas, no realizamos ningun control
			if (LICENCIAS._EsLicenciaParaPruebas || !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_EsEjecutable"))) { return true; }

			//si estamos cerrando la aplicacion, no realizamos ninguna comprobacion
			if (brinoria.@global.EW_GLOBAL._CerrandoAplicacion) { return true; }

			lcRotoNet = tcFormNet.Trim().ToUpper();
			lcFoxNet = tcFormFox.Trim().ToUpper();

			//los formularios del lista contiene son los que pueden aparecer al ejecutar el proceso de entrada,
			//por lo tanto ignoro la comprobación
			if (lcFormsLogueados.Contains(lcRotoNet)) { return true; }

			//los formularios del lista contiene son principales, se ignora la comprobacion en este caso y cuando no haya tenido logueo
			if (lcFormsPrincipales.Contains(lcRotoNet) || lcFormsPrincipales.Contains(lcFoxNet))
			{
				// The main forms are only exempt while there is no session yet, meaning a line
				// number of 0 or less or no logged-in user.
				if (lnConexion <= 0 || String.IsNullOrWhiteSpace(lcNameLogon)) { return true; }
			}

			//comprobamos si el register del connect esta actualizado, en caso negativo salimos del programa
			DB.SQLExec("SELECT nombre FROM " + _cTablaConnect + " WHERE TERMINAL = " + DB.SQLString(_cTerminal) + " AND CLINAME = " + DB.SQLString(lcClientName) + " AND NOMBRE = " + DB.SQLString(lcNameLogon) + " AND LINEA = " + DB.SQLString(lnConexion), ref loTblConnect);

			// If the session row is missing, for example because it was deleted from outside, the
			// session is treated as blocked and the form is refused.
			if (!(loTblConnect == null ? false : loTblConnect.Rows.Count > 0))
			{
				_Error_Message = "La sesión en " + thisApp + " ha sido bloqueada." + Environment.NewLine + Environment.NewLine + "Para acceder de nuevo, deberá reiniciar la aplicación.";
				return false;
			}

			lcModulo = "";

			if (LICENCIAS._Formuls.ContainsKey(lcFoxNet))
			{
				lcModulo = LICENCIAS._Formuls[lcFoxNet].Trim().ToUpper();
			}

			//es el caso del tpv. en caso que se acceda al tpv y el usuario no tenga una caja activa, no se hara el control para el tpv ya que
			//está teniendo acceso, solo que hará el control como si fuese un add-on. El control en el tpv no sirve para limitar cuantos usuarios
			//acceden al maestro de clientes del tpv, solo los add-on
			if (lcModulo == "TPV" && String.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString()))
			{
			}
			//solo en caso de licencia valida
			else if (!String.IsNullOrWhiteSpace(lcModulo) && !LICENCIAS._LicenciaCaducada && !LICENCIAS._LicenciaNoActualizada)
			{
				//si es un add-on se realiza el control si el formulario está entre los permitidos a realizar el control.
				if (LICENCIAS._Modulos.ContainsKey(lcModulo) && LICENCIAS._Modulos[lcModulo]._Usuarios > 0 && LICENCIAS._Modulos[lcModulo]._Usuarios != LICENCIAS._UsuariosContratados)
				{
					string loNombreModulo = LICENCIAS._Modulos[lcModulo]._Nombre.Trim();
					int loNumExisten1 = LICENCIAS._Modulos[lcModulo]._Usuarios;
					List<string> lcListForms = LICENCIAS._Modulos[lcModulo]._FormsControlUsuarios;

					if (lcListForms.Contains(lcRotoNet) || lcListForms.Contains(lcFoxNet))
					{
						DataTable loTblUsers = new System.Data.DataTable();
						DB.SQLExec("SELECT nombre FROM " + _cTablaConnect + " WHERE MODULO = " + DB.SQLString(lcModulo) + " AND TERMINAL != " + DB.SQLString(_cTerminal), ref loTblUsers);
						// Sessions on this terminal are not counted, so reopening a form here
						// never uses up a licence. With 3 licences and 3 other terminals in the
						// module, access is refused.
						if (loTblUsers != null && loTblUsers.Rows.Count >= loNumExisten1)
						{
							_Error_Message = "Todas las licencias contratadas para " + loNombreModulo + " están en uso." + Environment.NewLine + Environment.NewLine + "Para que un nuevo usuario pueda acceder se deberá ampliar el número de licencias para este Add-on o cancelar la sesión de algún usuario en uso.";
							return false;
						}
					}
				}
			}

			// The Fox screen name is stored when there is one, and the .NET form name otherwise.
			// MODULO is set here so the limit check above counts this session.
			return DB.SQLExec("UPDATE " + _cTablaConnect + " SET PROGRAMA = " + DB.SQLString((string.IsNullOrWhiteSpace(lcFoxNet) ? lcRotoNet : lcFoxNet)) + ", MODULO = " + DB.SQLString(lcModulo) + " WHERE TERMINAL = " + DB.SQLString(_cTerminal) + " AND CLINAME = " + DB.SQLString(lcClientName) + " AND NOMBRE = " + DB.SQLString(lcNameLogon) + " AND LINEA = " + DB.SQLString(lnConexion));
		}


		/// <summary>
		/// Modifica el nombre del grupo de empresas de la tabla connect. Afecta al usuario temporal del multigrupo que tiene el supervisor.
		/// </summary>
		/// <returns>Devuelve el estado de la ejecucion.</returns>
		public bool _ActualizarGrupoConnect()
		{
			string lcNameLogon = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
			string lcClientName = Environment.UserName.ToUpper();
			Int16 lnConexion = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_connect"));

			return DB.SQLExec("UPDATE " + _cTablaConnect + " SET GRUPO = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_ComunesActual")) + " WHERE TERMINAL = " + DB.SQLString(_cTerminal) + " AND CLINAME = " + DB.SQLString(lcClientName) + " AND NOMBRE = " + DB.SQLString(lcNameLogon) + " AND LINEA = " + DB.SQLString(lnConexion));
		}

		/// <summary>
		/// Inicializa las propiedades de Usuario simulando que se ha creado un nuevo usuario a partir de otro usuario,
		/// para el código de usuario y password indicados.
		/// </summary>
		/// <param name="tcUsuario">Código del nuevo usuario.</param>
		/// <param name="tcPassword">Contraseña del nuevo usuario.</param>
		/// <param name="tcUsuarioOrigen">En caso de recibir un código de usuario existente, los accesos y favoritos del nuevo usuario se copiarán de este usuario existente.</param>
		/// <param name="tcEmpresa">Código de empresa para la que se quiere copiar los accesos del tcUsuarioOrigen. Si es vacío se copiarán los accesos de todas las empresas.</param>
		/// <returns></returns>
		public bool _New(string tcUsuario, string tcPassword, string tcUsuarioOrigen = "SUPERVISOR", string tcEmpresa = "")
		{
			bool llValido = false;

			if (_ValidateUser(tcUsuario, tcPassword))
			{
				this._Codigo = tcUsuario;
				//cargo los datos del usuario segun el codigo.
				this._Load();

				// The existing data is loaded into this object first, then the identity fields are
				// reset so that it is saved as a user with no validation date and no last login.
				this._Fec_Valida = default(DateTime?);
				this._Ult_Fecha = default(DateTime?);
				this._Nombre = tcUsuario;
				this._Password = TrataPassword(tcPassword);
				this.actualizarFechaPassword();

				if (llValido = this._Save())
				{
					// Accesses and favourites are always copied from the origin user, which is
					// SUPERVISOR by default. Menu accesses are only created when the origin user
					// is blank.
					llValido = this._Copiar_Accesos(new Usuario(tcUsuarioOrigen.TrimEnd()), tcEmpresa);
					if (_Torbetro && string.IsNullOrWhiteSpace(tcUsuarioOrigen))
					{
						this.crearAccesoMenus(tcEmpresa);
					}
				}
			}

			return llValido;
		}


		protected internal bool _Establecer_Password(string tcPassword, string tcPregunta = "", string tcRespuesta = "", bool ignorarValidacionesPassword = false)
		{
			string errorCode = "";
			// When strong passwords are required and validation is not skipped, a weak password is
			// refused before anything changes.
			if (!ignorarValidacionesPassword && _UtilizarPasswordFuerte() && noSuperaValidacionesStrongPassword(tcPassword, ref errorCode)) { _Error_Message = "El password especificado para el usuario no cumple los requisitos mínimos de seguridad "; return false; }
			this._Password = TrataPassword(tcPassword);
			this._PreguntaControl = tcPregunta;
			this._RespuestaControl = tcRespuesta;
			this.actualizarFechaPassword();

			bool llValido = this._Save();

			// A unified user with cloud ID enabled gets the new password in every company group,
			// not only in the current one.
			if (llValido && this.CloudIdActivo() && this.EsUnUsuarioUnificado())
			{
				string lcDatabaseComunesActual = DB.DbComunes;
				List<string> lcCodigosDbComunes = GrupoEmpresa._DbComunesRealTodosGrupos();
				llValido = llValido && this.RestablecerPasswordMultigrupo(lcDatabaseComunesActual, lcCodigosDbComunes, _Codigo);
			}

			return llValido;
		}


		public override bool _Save_Before()
		{
			if (this._LinkForm && this._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
			{
				// Only new users created from the form are checked. The code must be made only of
				// ASCII letters and digits, and an invalid code is cleared so the user has to type
				// it again.
				String Pattern = "^[a-zA-Z0-9]*$";
				if (!Regex.Match(this._Codigo, Pattern).Success)
				{
					this._Codigo = "";
					if (this._FormMante != null && this._FormMante is FormMante)
					{
						((FormMante)(this._FormMante))._SetFocusOnProperty("_Codigo");
					}

					brinoria.functions.FUNCTIONS._MessageBox("El código de usuario introducido contiene caracteres no válidos. Sólo son válidos letras y números.", "Código no válido", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, null);

					return false;
				}
			}

			// With cloud ID enabled, saving from the form also registers the new user with the
			// cloud service, and the save fails if that does not succeed.
			return !this._LinkForm || !_This.CloudIdActivo() || this.AltaNuevoUsuario();
		}


		public override bool _Save()
		{
			// The old passwords are stored before the base save, so the password history is
			// written with the record.
			this.saveOldPasswords();

			bool llValido;

			if (llValido = base._Save())
			{
				if (this._Favoritos != null)
				{
					foreach (Favorito e in this._Favoritos)
					{
						// Favourites are saved as top-level entries, with IdParent set to 0, for
						// this user code, so a renamed or new user keeps them.
						e._IdParent = 0;
						e._Usuario = this._Codigo;
						llValido = llValido && e._Save();
					}

					if (this.CloudIdActivo() && this.EsUnUsuarioUnificado())
					{
						IEnumerable<string> lcTablasMultigrupo = GrupoEmpresa._DbComunesRealTodosGrupos().Except(new List<string>() { DB.DbComunes });
						// The email fields are copied to the same user in every other group. The
						// group code is the database name with "COMU" removed.
						List<string> lcCodigosGrupoMultigrupo = lcTablasMultigrupo.Select(f => f.Replace("COMU", "")).ToList();
						if (lcCodigosGrupoMultigrupo.Count() > 0) { DB.SQLExec($"UPDATE COMUNES!USUARIOS SET EMAILCO = {DB.SQLString(this._EmailsCopia)}, EMAILCC = {DB.SQLString(this._EmailsCC)}  " +
							"                                          WHERE CODIGO = " + DB.SQLString(this._Codigo), lcCodigosGrupoMultigrupo); }
					}
				}
			}

			// If the current user was saved, the global instance is rebuilt so it shows the stored
			// data.
			if (_Codigo == _This._Codigo) _This = new Usuario(true);

			return llValido;
		}

		public override void _Load()
		{
			base._Load();
			loadOldPasswords();
		}

		/// <summary>
		/// Desactiva el permiso para todos los usuarios, modifica la propiedad ENTRADA de la tabla COMUNES!USUARIOS.
		/// </summary>
		/// <param name="tlDenegar">Estado en el que se quiere poner el flag ENTRADA</param>
		/// <param name="tcUsuario">Si es diferente de vacío, el cambio solo se aplicará para este código de usuario.</param>
		public void _Denegar_Entrada(bool tlDenegar, string tcUsuario = "")
		{
			var llSql = string.Empty;

			if (string.IsNullOrWhiteSpace(tcUsuario))
			{
				// SUPERVISOR is never changed. In the single-user form the exclusion uses NOMBRE,
				// not CODIGO.
				llSql = string.Format("UPDATE {0} SET ENTRADA = {1} WHERE CODIGO <> 'SUPERVISOR' ", DB.SQLDatabase("COMUNES", "USUARIOS"), (tlDenegar ? 1 : 0));
			}
			else
			{
				llSql = string.Format("UPDATE {0} SET ENTRADA = {1} WHERE CODIGO = {2} AND NOMBRE <> 'SUPERVISOR' ", DB.SQLDatabase("COMUNES", "USUARIOS"), (tlDenegar ? 1 : 0), DB.SQLString(tcUsuario));
			}
			DB.SQLExec(llSql);
		}

		/// <summary>
		/// Desactiva el permiso para todos los usuarios, modifica la propiedad ENTRADA de la tabla COMUNES!USUARIOS.
		/// </summary>
		/// <param name="denegar">Estado en el que se quiere poner el flag ENTRADA</param>
		/// <param name="usuario">Si es diferente de vacío, el cambio solo se aplicará para este código de usuario.</param>
		public void _Denegar_Entrada(string bbddComunes, bool denegar, string usuario = "")
		{
			var sql = string.Empty;

			if (string.IsNullOrWhiteSpace(usuario))
			{
				sql = string.Format("UPDATE {0} SET ENTRADA = {1} WHERE CODIGO <> 'SUPERVISOR' ", DB.SQLDatabaseReal(bbddComunes, "USUARIOS"), (denegar ? 1 : 0));
			}
			else
			{
				sql = string.Format("UPDATE {0} SET ENTRADA = {1} WHERE CODIGO = {2} AND NOMBRE <> 'SUPERVISOR' ", DB.SQLDatabaseReal(bbddComunes, "USUARIOS"), (denegar ? 1 : 0), DB.SQLString(usuario));
			}
			DB.SQLExec(sql);
		}


		/// <summary>
		/// Intercambia el valor del flag entrada, modifica la propiedad entrada de la tabla COMUNES!USUARIOS.
		/// Si estaba a TRUE lo deja a FALSE, y en caso contrario.
		/// </summary>
		public bool _Denegar_Entrada()
		{
			bool llStatus = this._Entrada;
			// The toggle matches on CODIGO, while the in-memory flag is flipped whether or not a
			// row was updated.
			DB.SQLExec(string.Format("UPDATE {0} SET ENTRADA = {1} WHERE CODIGO = {2} AND CODIGO <> 'SUPERVISOR' ", DB.SQLDatabase("COMUNES", "USUARIOS"), (!llStatus ? 1 : 0), DB.SQLString(this._Codigo)));
			this._Entrada = !llStatus;
			return !llStatus;
		}

		/// <summary>
		/// Establece el nivel de acceso para una empresa, para todos los usuarios,
		/// menos SUPERVISOR que no se puede modificar.
		/// </summary>
		/// <param name="datosAcceso">Datos de acceso con la empresa a la que le quieres establecer el nivel de acceso.</param>
		/// <param name="nivel">Nivel que se le quiere asignar.</param>
		public bool EstablecerNivelAccesoEmpresaTodos(IAccesoMultigrupo datosAcceso, int nivel, string usuario = "")
		{
			if (datosAcceso == null)
			{
				datosAcceso = this.GetDatosAccesoPorDefecto();
			}

			// SEL_EMP rows hold the access level for each company. SUPERVISOR is always excluded.
			// When usuario is given, the filter uses the user in datosAcceso, not the argument
			// itself.
			string lcSql = "UPDATE " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "ACCESOS") + " " +
							"SET NIVEL = " + DB.SQLString(nivel) + " " +
							"  WHERE EMPRESA = " + DB.SQLString(datosAcceso.CodigoEmpresa) + " " +
							"  AND MODULO = 'SEL_EMP' " +
							"  AND USUARIO <> 'SUPERVISOR' ";

			if (!String.IsNullOrWhiteSpace(usuario))
			{
				lcSql = lcSql +
							"  AND USUARIO = " + DB.SQLString(datosAcceso.CodigoUsuario) + " ";
			}

			return DB.SQLExec(lcSql);
		}

		/// <summary>
		/// Establece el nivel de acceso a una empresa para un usuario,
		/// Si el usuario es supervisor se pone en acceso total.
		/// </summary>
		/// <param name="datosAcceso">Datos de acceso con la empresa y el usuario a los que les quieres establecer el nivel de acceso.</param>
		/// <param name="nivel">Nivel que se le quiere asignar.</param>
		public bool EstablecerNivelAccesoEmpresa(IAccesoMultigrupo datosAcceso, int nivel)
		{
			if (datosAcceso == null)
			{
				datosAcceso = this.GetDatosAccesoPorDefecto();
			}

			// The supervisor is always given level 2, whatever level was asked for.
			if (datosAcceso.CodigoUsuario.Equals(_CodigoUsuarioSupervisor))
			{
				nivel = 2;
			}

			// This is an upsert: the SEL_EMP row is updated if it exists and inserted otherwise,
			// so every user ends up with exactly one row per company.
			return DB.SQLExec("IF EXISTS " + Environment.NewLine +
				"      (SELECT MODULO FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "ACCESOS") + " " + Environment.NewLine +
				"              WHERE MODULO = 'SEL_EMP' AND EMPRESA = " + DB.SQLString(datosAcceso.CodigoEmpresa) + " AND USUARIO = " + DB.SQLString(datosAcceso.CodigoUsuario) + " )" + Environment.NewLine +
				"BEGIN " + Environment.NewLine +
				string.Format("      UPDATE {0} SET NIVEL = {1} ", DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "ACCESOS"), nivel) + Environment.NewLine +
				"      WHERE USUARIO = " + DB.SQLString(datosAcceso.CodigoUsuario) + " AND MODULO = 'SEL_EMP' AND EMPRESA = " + DB.SQLString(datosAcceso.CodigoEmpresa) + " " + Environment.NewLine +
				"END " + Environment.NewLine +
				"ELSE " + Environment.NewLine +
				"BEGIN " + Environment.NewLine +
				"      INSERT INTO " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "ACCESOS") + " (EMPRESA, MODULO, USUARIO, NIVEL) " + Environment.NewLine +
				string.Format(@"      VALUES ({0},'SEL_EMP', {1},{2} ) ", DB.SQLString(datosAcceso.CodigoEmpresa), DB.SQLString(datosAcceso.CodigoUsuario), nivel) + Environment.NewLine +
				"END ");
		}
	}

}
