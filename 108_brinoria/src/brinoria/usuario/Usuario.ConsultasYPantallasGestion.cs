/*
 * Gives the user class its access-management queries and the modal screens that edit them. The
 * query methods build SQL text against the group's databases, run it through DB.SQLExec and return
 * the filled DataTable. The module and program queries share getFiltroWhereSolucion, which limits
 * rows by a global level value. The screen methods open forms that receive this user and, where
 * given, an access context. The shortcut and scheduled-task methods call _Load, build a
 * "/code|password|screen|..." argument string and report each outcome in a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.usuario.DataAccess;
using brinoria.usuario.interficies;

namespace brinoria.usuario
{
	public partial class Usuario : ewMante, brinoria.interficies.IManteEntidadComunicados, IUsuario
	{
		internal DataTable _GetUsuariosByMenu(IAccesoMultigrupo datosAcceso, string menu = "")
		{
			// Passes this user's code with the caller's menu filter; an empty menu is passed
			// through as it is.
			return DataAccess.GetUsuariosByMenu(datosAcceso, _Codigo, menu);
		}
		public DataTable _GetMenus()
		{
			// Passes null as the access context together with this user's code.
			return DataAccess.GetMenus(null, _Codigo);
		}

		/// <summary>
		/// Per retornar tots els Menus
		/// </summary>
		internal DataTable _GetMenus(IAccesoMultigrupo datosAcceso)
		{
			// A null context is replaced by the defaults so that BaseDeDatosGestion can be read
			// below.
			if (datosAcceso == null) datosAcceso = GetDatosAccesoPorDefecto();

			// The global flag picks which WHERE clause is used; Convert.ToBoolean turns a null
			// variable into false.
			bool herawl = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
			DataTable curMenus = new DataTable();
			// Both columns hold the upper-cased name, so DISTINCT merges names that differ only in
			// case.
			string lcSql = " SELECT DISTINCT UPPER(NOMBRE) AS NOMBRE, UPPER(NOMBRE) as NOMBREUPPER FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "PROGRAMS");
			// The two filters exclude each other: with the flag set, only VENTAS and TPV are left
			// out and the level filter is not applied.
			if (herawl)
				lcSql += " WHERE NOMBRE <> 'VENTAS' AND NOMBRE <> 'TPV' ";
			else
				lcSql += " WHERE " + getFiltroWhereSolucion("");

			DB.SQLExec(lcSql, ref curMenus);

			return curMenus;
		}

		public DataTable _GetUsuariosByEspeciales(string tcEsp = "")
		{
			return _GetUsuariosByEspeciales(null, tcEsp);
		}
		public DataTable _GetUsuariosByEspeciales(IAccesoMultigrupo datosAcceso, string tcEsp = "")
		{
			return DataAccess.GetUsuariosByEspeciales(datosAcceso, _Codigo, OpcEspPositivos, tcEsp);
		}

		/// <summary>
		/// Lists every visible user except SUPERVISOR, with their name and, when present, their
		/// e-mail. denegado holds the user's code when a USRWIDGET row exists for this desktop and
		/// widget, and '' otherwise. A blank or whitespace-only e-mail becomes NULL through NULLIF,
		/// so only the name is shown.
		/// </summary>
		public DataTable _GetAccesoWidgets(string tcIdWidget, Int32 tnEscritorio)
		{
			DataTable curAccess = new DataTable();

			// The desktop and widget conditions are in the ON clause of the LEFT JOIN, not in
			// WHERE, so users without a USRWIDGET row still appear, with an empty denegado.
			DB.SQLExec("SELECT u.codigo AS usuario, COALESCE(uw.usuario, '') as denegado, " +
			" COALESCE( " +
			"  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL " +
			"       THEN LTRIM(RTRIM(u.nombre)) + ' - ' + LTRIM(RTRIM(uni.email)) " +
			"       ELSE u.nombre END, u.nombre) AS NOMBREEMAIL " +
			" FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") + " AS u " +
			" LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.IDUSUARIO = uni.IDUSUARIO " +
			" LEFT JOIN " + DB.SQLDatabase("COMUNES", "USRWIDGET") + " AS uw ON u.codigo = uw.usuario AND uw.iddesktop = " + DB.SQLString(tnEscritorio) + " AND uw.idwidget = " + DB.SQLString(tcIdWidget) + " WHERE u.codigo <> 'SUPERVISOR' AND u.VISIBLE = " + DB.SQLTrue() + " "
			, ref curAccess);

			return curAccess;
		}

		/// <summary>
		/// Returns the widget ids that have a USRWIDGET row for this user on the given desktop: the
		/// same rows the other overload reports as denegado.
		/// </summary>
		public DataTable _GetAccesoWidgets(Int32 tnEscritorio)
		{
			DataTable curAccess = new DataTable();
			DB.SQLExec("SELECT uw.idwidget " +
			" FROM " + DB.SQLDatabase("COMUNES", "USRWIDGET") + " AS uw  WHERE uw.usuario = " + DB.SQLString(_Codigo) + " AND uw.iddesktop = " + DB.SQLString(tnEscritorio) + ""
			, ref curAccess);

			return curAccess;
		}

		public DataTable _GetAllUsuarios()
		{
			DataTable curAccess = new DataTable();
			// Leaves out blank codes, SUPERVISOR and hidden users; ULT_FECHA comes back under the
			// name conexion.
			DB.SQLExec(string.Format("SELECT CODIGO, ULT_FECHA as conexion FROM {0} WHERE CODIGO <> '' AND CODIGO <> 'SUPERVISOR' AND VISIBLE = " + DB.SQLTrue() + "  ",
				DB.SQLDatabase("COMUNES", "USUARIOS")
			), ref curAccess);

			return curAccess;

		}

		/// <summary>
		/// Maps each user code to the distinct comunes values for that user, with keys and values
		/// upper-cased and trimmed. Rows (" ana","c1"), ("ANA","C1 ") and ("ana","c2") give {"ANA":
		/// ["C1","C2"]}. If the query fails or returns no rows, the result is an empty dictionary.
		/// </summary>
		public Dictionary<string, List<string>> _GetAllUsuariosGruposEmp(List<string> toGrupos)
		{
			Dictionary<string, List<string>> resultado = new Dictionary<string, List<string>>();
			DataTable curaux = new DataTable();
			if (DataAccess.GetUsersGruposEmp(toGrupos, ref curaux) && curaux != null && curaux.Rows.Count > 0)
				resultado = curaux.AsEnumerable().GroupBy(row => row.Field<string>("codigo").ToUpper().Trim()).ToDictionary(g => g.Key.ToUpper().Trim(), g => g.Select(row => row.Field<string>("comunes").ToUpper().Trim()).Distinct().ToList());

			// The table is disposed on every path, including when the query failed.
			FUNCTIONS._DisposeDatatable(curaux);
			return resultado;


		}


		/// <summary>
		/// Only a super user or a holder of special option "0049" may open the screen. On denial it
		/// returns false and sets _Error_Message; on success the message is cleared.
		/// </summary>
		public bool _Show_Gestion_Accesos(string tcPantalla, string tcDescripcion = "")
		{
			bool tlCorrecto = true;

			string lcDescripcion = string.Empty;

			bool tlSuper = (_IsSuperUser || _Opcesp("0049"));
			tlCorrecto = tlSuper;

			if (tlSuper)
			{
				// The stored description wins over the caller's text; see _Descripcion_Pantalla.
				lcDescripcion = _Descripcion_Pantalla(tcPantalla, tcDescripcion);

				new Forms.frmAccesosPantalla(tcPantalla, lcDescripcion)._ShowDialog();
			}

			_Error_Message = tlCorrecto ? string.Empty : "Denegado acceso a la pantalla";
			return tlCorrecto;
		}

		/// <summary>
		/// Creates a desktop .lnk that starts the program's executable with this user's credentials
		/// and the requested screen. Each failure (missing directory, missing executable or an
		/// exception while creating the link) is shown in a message box and not rethrown.
		/// </summary>
		public void _AppShortcutToDesktop(string tcLinkName, string tcPantalla, string tcParams = "")
		{
			string lcPathInfo = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
			if (Directory.Exists(lcPathInfo))
			{
				DirectoryInfo loDirInfo = new DirectoryInfo(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")));

				string lcFileExe = Convert.ToString(EW_GLOBAL._GetVariable("wc_ficheroexe"));
				// The executable name comes from the global wc_ficheroexe, resolved inside the
				// start directory.
				string lcFileName = Path.Combine(loDirInfo.FullName, lcFileExe);

				if (System.IO.File.Exists(lcFileName))
				{
					// A '/' in the link name would be read as a path separator, so each one
					// becomes a space before ".lnk" is added.
					tcLinkName = tcLinkName.Replace("/", " ");

					tcLinkName = tcLinkName + ".lnk";
					// _Load runs before _Codigo and _Password are copied into the arguments.
					_Load();
					var lcParams = "/" + _Codigo + "|" + _Password + "|" + tcPantalla.Replace('@', '|');
					if (!string.IsNullOrWhiteSpace(tcParams))
						lcParams = lcParams + "|" + tcParams;

					// The ACCESODIRECTO marker always closes the argument string, after any extra
					// parameters.
					lcParams = lcParams + "|ACCESODIRECTO";
					try
					{
						var workingDirectory = lcPathInfo;
						var fileNameLnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), tcLinkName);

						// IndexOf > 0 ignores an '@' in the first position; the part before '@' is
						// used only in the link description.
						if (tcPantalla.IndexOf('@') > 0)
							tcPantalla = tcPantalla.Split('@')[0]; // si hay un EXE lo usamos

						var nameProduct = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_nameproducto"));
						var description = nameProduct + " : Acceso directo a la pantalla " + tcPantalla;
						CallaBex.ShortcutCreator.ShortcutCreator.CreateShortcutWithArguments(fileNameLnk, lcFileName, lcParams, description, workingDirectory);
						FUNCTIONS._MessageBox("Se ha creado con éxito el acceso directo en su escritorio.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception loErr)
					{
						FUNCTIONS._MessageBox("Se ha producido un error creando el acceso directo." + Environment.NewLine + Environment.NewLine + loErr.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					FUNCTIONS._MessageBox($"No se puede crear el acceso directo puesto que no se tiene acceso o no existe el ejecutable \"{lcFileName}\".", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

			}
			else
			{
				FUNCTIONS._MessageBox("No se puede crear el acceso directo puesto que no se tiene acceso o no existe el directorio \"" + lcPathInfo + "\".", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Creación de tarea en el programador de tareas. Regular.
		/// </summary>
		public void _CrearTareaAutomatica(string tcTaskName, string tcTaskDescription, string tcPantalla, List<bool> lstDiasSemana = null, string tcHorasMinutos = "", List<string> lstParametrosExtra = null, bool tbSilentModeOnOk = false, Usuario toUsuario = null, bool tlSystemUser = true, int tnIntervalo = 0)
		{
			// Weekly form with no month or day-of-month lists. It runs as the system user by
			// default and never as network service, so the check against both flags in the target
			// cannot fail.
			bool tlsystemuser = tlSystemUser;
			bool tlNetworkService = false;
			List<string> lstParametrosExtraReales = null;
			_CrearTareaAutomaticaCustomService(tcTaskName, tcTaskDescription, tcPantalla, null, null, lstDiasSemana, tcHorasMinutos, lstParametrosExtra, tnIntervalo, tbSilentModeOnOk, toUsuario, tlNetworkService, tlsystemuser, lstParametrosExtraReales);
		}

		/// <summary>
		/// Creación de tarea en el programador de tareas. Regular.
		/// </summary>
		public void _CrearTareaAutomatica(string tcTaskName, string tcTaskDescription, string tcPantalla, List<int> tlstMonth, List<int> tlstDaysMonth, List<bool> lstDiasSemana = null, string tcHorasMinutos = "", List<string> lstParametrosExtra = null, bool tbSilentModeOnOk = false, Usuario toUsuario = null, bool tlSystemUser = true, int tnIntervalo = 0)
		{
			// Same as the weekly overload, but it also passes month numbers and days of the month.
			bool tlsystemuser = tlSystemUser;
			bool tlNetworkService = false;
			List<string> lstParametrosExtraReales = null;
			_CrearTareaAutomaticaCustomService(tcTaskName, tcTaskDescription, tcPantalla, tlstMonth, tlstDaysMonth, lstDiasSemana, tcHorasMinutos, lstParametrosExtra, tnIntervalo, tbSilentModeOnOk, toUsuario, tlNetworkService, tlsystemuser, lstParametrosExtraReales);
		}

		/// <summary>
		/// Creación de tarea en el programador de tareas, permite especificar parámetros del servicio como usuario(s) y parámetros extra
		/// </summary>
		public void _CrearTareaAutomaticaCustomService(string tcTaskName, string tcTaskDescription, string tcPantalla, List<int> tlstMonth, List<int> tlstDaysMonth, List<bool> lstDiasSemana = null, string tcHorasMinutos = "", List<string> lstParametrosExtra = null, int tnIntervalo = 0, bool tbSilentModeOnOk = false, Usuario toUsuario = null, bool tlNetworkService = true, bool tlSystemUser = false, List<string> lstParametrosExtraReales = null)
		{
			// The non-short-circuit '&' is enough here because both operands are plain booleans;
			// with both true, nothing is created.
			if (tlNetworkService & tlSystemUser)
				throw new NotSupportedException("Crear la tarea como Networkservice es inconmpatible con crear la tarea como SystemUser");

			// Indicamos el directorio o carpeta de la tarea.
			string lcPathInfo = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
			if (Directory.Exists(lcPathInfo))
			{
				// Unlike the shortcut, the executable name is fixed here instead of being read
				// from wc_ficheroexe.
				string lcFileName = Path.Combine((new DirectoryInfo(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")))).FullName, "sage50.exe");
				if (System.IO.File.Exists(lcFileName))
				{
					_Load();
					// The credentials come from toUsuario when given, else from this user; only
					// this instance is loaded just above.
					string tcUsuario = toUsuario == null ? _Codigo : toUsuario._Codigo;
					string tcPasswd = toUsuario == null ? _Password : toUsuario._Password;
					// For that one user code, the password gets an upper-case MD5 of code, screen
					// and licence appended. The screen is hashed before any '@' part is removed.
					if (tcUsuario.ToUpper().Trim() == "SAGESYSTEM")
						tcPasswd += FUNCTIONS._Md5(tcUsuario.ToUpper().Trim() + tcPantalla.ToUpper().Trim() + LICENCIAS._Licencia.ToUpper().Trim()).ToUpper().Trim();

					// Same pipe format as the shortcut, but each extra parameter is appended in
					// list order and no ACCESODIRECTO marker is added.
					var lcParams = "/" + tcUsuario + "|" + tcPasswd + "|" + tcPantalla.Replace('@', '|');
					if (lstParametrosExtra != null)
						foreach (var item in lstParametrosExtra)
							lcParams = lcParams + "|" + item;

					// These values are joined with a leading space each, so ["-a","-b"] gives " -a
					// -b". They follow the pipe string as separate command-line words.
					var lcReplaceTexto = "";
					if (lstParametrosExtraReales != null)
						foreach (var item in lstParametrosExtraReales)
							lcReplaceTexto = lcReplaceTexto + " " + item;

					try
					{
						if (tcPantalla.IndexOf('@') > 0)
							tcPantalla = tcPantalla.Split('@')[0]; // si hay un EXE lo usamos

						// An existing task with the same name is deleted before it is recreated.
						// In silent mode this happens without asking; answering No leaves the old
						// task and returns.
						if (FUNCTIONS._ExisteTarea(tcTaskName))
						{
							if (!tbSilentModeOnOk && FUNCTIONS._MessageBox("La tarea con nombre \"" + tcTaskName + "\" ya existe. ¿Desea sobrescribirla?", "Creación de tarea programada", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								return;

							FUNCTIONS._BorrarTarea(tcTaskName);
						}

						// The executable path is followed directly by "/..." with no space between
						// them; the literal "" is passed through as it stands.
						bool crearTarea = FUNCTIONS._CrearTarea(tcTaskName, tcTaskDescription, $"{lcFileName}{lcParams}{lcReplaceTexto}", tlstMonth, tlstDaysMonth, lstDiasSemana, tcHorasMinutos, "", tlNetworkService, tlSystemUser, tnIntervalo);
						// Success needs both a true return and the task being found afterwards.
						// The error box appears even in silent mode, since silence covers only the
						// confirmations.
						if (crearTarea && FUNCTIONS._ExisteTarea(tcTaskName))
						{
							if (!tbSilentModeOnOk)
								FUNCTIONS._MessageBox("Se ha creado con éxito la tarea automática con nombre \"" + tcTaskName + "\".", "Creación de tarea programada", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
							FUNCTIONS._MessageBox("Se ha producido un error al crear la tarea programada con nombre " + tcTaskName + "." + Environment.NewLine + Environment.NewLine + "Asegúrese de iniciar " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " como administrador.", "Creación de tarea programada", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (Exception loErr)
					{
						FUNCTIONS._MessageBox("Se ha producido un error creando la tarea programada con nombre \"" + tcTaskName + "\"." + Environment.NewLine + Environment.NewLine + loErr.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					FUNCTIONS._MessageBox($"No se puede crear la tarea programada puesto que no se tiene acceso o no existe el ejecutable \"{lcFileName}\".", "Creación de tarea programada", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			else
				FUNCTIONS._MessageBox("No se puede crear la tarea programada puesto que no se tiene acceso o no existe el directorio \"" + lcPathInfo + "\".", "Creación de tarea programada", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Looks up the screen by its trimmed, upper-cased name. A non-blank stored description is
		/// passed through _Revisar_Descripcio; otherwise the caller's text is returned unchanged.
		/// </summary>
		public string _Descripcion_Pantalla(string tcPantalla, string tcDescripcio = "")
		{

			var lcDescripcionSQL = ((IUsuarioDA)_dataAccess).GetDescripcionPantalla(tcPantalla.Trim().ToUpper());
			if (!string.IsNullOrWhiteSpace(lcDescripcionSQL))
				return FUNCTIONS._Revisar_Descripcio(lcDescripcionSQL);

			return tcDescripcio;
		}

		public void _Show_Favoritos(string tcPantalla, string tcDescripcio = "")
		{
			Forms.frmFavoritos loFrmFavoritos = new Forms.frmFavoritos()
			{
				_NombreFavorito = _Descripcion_Pantalla(tcPantalla, tcDescripcio),
				_Formul = tcPantalla.ToUpper(),
				_Accion = ""
			};

			// Reads a class name for this screen from FORMSNET through DB.SQLValor; a blank result
			// leaves _Accion empty.
			string lcClase = DB.SQLValor("FORMSNET", "FORMVFP", tcPantalla, "FORMNET", "COMUNES").ToString();
			if (!string.IsNullOrWhiteSpace(lcClase))
			{
				// The action is stored as CLASE("name") and is kept only if MENU50 has a PANTALLA
				// with exactly that text.
				lcClase = ("CLASE(\"" + lcClase.Trim() + "\")");
				//Comprovación extra por si algún día desaparece la clase de la tabla Formularios y nos despechuga
				DataTable curRelacion = new DataTable();
				DB.SQLExec(" Select PANTALLA From " + DB.SQLDatabase("COMUNES", "MENU50") + " Where PANTALLA = " + DB.SQLString(lcClase), ref curRelacion);
				if (curRelacion != null && curRelacion.Rows.Count > 0)
					loFrmFavoritos._Accion = lcClase;
			}
			loFrmFavoritos._ShowDialog();
		}

		public virtual void _Show_NuevoUsuario()
		{
			// Opens in new-user mode with no company preselected.
			Forms.frmNuevoUsuario lofrmUsuario = new Forms.frmNuevoUsuario(this, ePasswordOperationsMode.NuevoUsuario, "");

			lofrmUsuario._ShowDialog();
		}

		public virtual void _Show_NuevoUsuario(out DialogResult toResult, string tcEmpresa = "")
		{
			Forms.frmNuevoUsuario lofrmUsuario = new Forms.frmNuevoUsuario(this, ePasswordOperationsMode.NuevoUsuario, tcEmpresa);

			lofrmUsuario._ShowDialog();
			// The result is read after the modal dialog has closed.
			toResult = lofrmUsuario.DialogResult;
		}

		public virtual void _Show_UsuarioPantallas(IAccesoMultigrupo datosAcceso)
		{
			Forms.frmUsuarioPantallas loFrmUsuarioPantallas = new Forms.frmUsuarioPantallas(this, datosAcceso);
			loFrmUsuarioPantallas._ShowDialog();
		}

		public virtual void _Show_UsuarioPermisosServiciosCloud(IAccesoMultigrupo datosAcceso)
		{
			CallaBex.S50.TalteTix.Visual.frmUsuarioPermisosServiciosCloud loFrmUsuarioPermisos = new CallaBex.S50.TalteTix.Visual.frmUsuarioPermisosServiciosCloud(this, datosAcceso);
			loFrmUsuarioPermisos._ShowDialog();
		}

		public virtual void _Show_UsuarioMenus(IAccesoMultigrupo datosAcceso)
		{
			Forms.frmUsuarioMenus loFrmUsuarioMenus = new Forms.frmUsuarioMenus(this, datosAcceso);
			loFrmUsuarioMenus._ShowDialog();
		}

		public virtual void _Show_GestionAccesoEscritorios(IAccesoMultigrupo datosAcceso)
		{
			var lcPathImagenes = "";
			// A blank company code in the context falls back to the global wc_empresa; despite its
			// name, the variable holds a company code.
			if (string.IsNullOrWhiteSpace(datosAcceso.CodigoEmpresa))
				lcPathImagenes = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			else
				lcPathImagenes = datosAcceso.CodigoEmpresa;

			empresa.Empresa ltEmpresaActual = new empresa.Empresa(lcPathImagenes);
			// The company is loaded before the desktop-access form receives it.
			ltEmpresaActual._Load();

			sage._50.Forms.frmAccesosDesktop lofrmAccesos = new sage._50.Forms.frmAccesosDesktop(this, datosAcceso, ltEmpresaActual);
			lofrmAccesos._ShowDialog();

		}

		public virtual void _Show_AccesosEspeciales()
		{
			Forms.frmAccesoEspeciales loFrmAccesosEspeciales = new Forms.frmAccesoEspeciales(this);
			loFrmAccesosEspeciales._ShowDialog();
		}

		public virtual void _Show_AccesosEspeciales(IAccesoMultigrupo datosAcceso)
		{
			Forms.frmAccesoEspeciales loFrmAccesosEspeciales = new Forms.frmAccesoEspeciales(this, datosAcceso);
			loFrmAccesosEspeciales._ShowDialog();
		}


		/// <summary>
		/// Builds one row per module for the context's user and the given company. The first half
		/// takes the granted rows from ACCESOS with their NIVEL. The second half adds every module
		/// that has no ACCESOS row for the company, with level 0. With module A at level 2 and
		/// module B unassigned, the rows are (A,2,2) and (B,0,0). ACCESOINI is a second copy of the
		/// level.
		/// </summary>
		public DataTable _GetPantallasUsuario(IAccesoMultigrupo datosAcceso, string empresa)
		{
			if (datosAcceso == null) datosAcceso = GetDatosAccesoPorDefecto();
			string tcsql;

			//Necesito el codigo del usuario explicitamente para trabajar en multilogin al consultar sobre varios usuarios al mismo tiempo
			var tcUsuario = datosAcceso.CodigoUsuario;

			DataTable curpantallas = new DataTable();
			// The WHERE clause tests MODULOS columns, so ACCESOS rows with no matching module are
			// dropped despite the LEFT JOIN.
			tcsql = $"SELECT ACCESOS.USUARIO, ACCESOS.MODULO, ACCESOS.NIVEL as ACCESO, ACCESOS.NIVEL as ACCESOINI, MODULOS.DESCRIPCIO as DESCRIPCION, MODULOS.EXE as CONTENEDOR {Environment.NewLine}" +
			$"FROM {DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "ACCESOS")} as ACCESOS {Environment.NewLine}" +
			$"LEFT JOIN {DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MODULOS")} as MODULOS ON ACCESOS.MODULO = MODULOS.NOMBRE {Environment.NewLine}" +
			$"WHERE ACCESOS.USUARIO = {DB.SQLString(tcUsuario)} {Environment.NewLine}" +
			$"      AND ACCESOS.EMPRESA = {DB.SQLString(empresa)} {Environment.NewLine}" +
			$"      AND {getFiltroWhereSolucion("MODULOS")} {Environment.NewLine}";
			// The torbetro restriction is added to each half separately, because UNION does not
			// carry a WHERE across.
			if (_Torbetro) //Dado que en lfw el EXE llega sin extensión y en torbetro en blanco, cascaba con lo cual cargaba con estos programas....
				tcsql += $" AND MODULOS.torbetro = 1 {Environment.NewLine}";

			tcsql += " UNION " + Environment.NewLine;
			tcsql += "" +
			$"SELECT b.CODIGO AS USUARIO, MODULOS.NOMBRE AS MODULO, 0 as ACCESO, 0 as ACCESOINI, MODULOS.DESCRIPCIO, MODULOS.EXE as CONTENEDOR {Environment.NewLine}" +
			$"FROM {DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MODULOS")} as MODULOS {Environment.NewLine}" +
			$"LEFT JOIN {DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USUARIOS")} as b ON 1 = 1 {Environment.NewLine}" +
			$"WHERE b.CODIGO = {DB.SQLString(tcUsuario)} AND b.CODIGO NOT IN {Environment.NewLine}" +
			$"     (SELECT  USUARIO FROM {DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "ACCESOS")} c {Environment.NewLine}" +
			$"      WHERE MODULOS.NOMBRE = c.MODULO AND c.EMPRESA = {DB.SQLString(empresa)}) AND {getFiltroWhereSolucion("MODULOS")} {Environment.NewLine}";
			if (_Torbetro) //Dado que en lfw el EXE llega sin extensión y en torbetro en blanco, cascaba con lo cual cargaba con estos programas....
				tcsql += $" AND MODULOS.torbetro = 1 {Environment.NewLine}";

			DB.SQLExec(tcsql, ref curpantallas);

			// The column is called DESCRIPCION because UNION takes its names from the first
			// SELECT; DataRow lookup by name ignores case.
			foreach (DataRow item in curpantallas.Rows)
				item["descripcion"] = FUNCTIONS._Revisar_Descripcio(item["descripcion"].ToString());
			return curpantallas;

		}

		/// <summary>
		/// Same query as the context overload, but it uses this user's code and the fixed GESTION
		/// and COMUNES databases.
		/// </summary>
		public DataTable _GetPantallasUsuario(string lcEmpresa)
		{
			string tcsql;

			var loUsuario = _Codigo;


			DataTable curpantallas = new DataTable();
			tcsql = string.Format("SELECT ACCESOS.USUARIO, ACCESOS.MODULO, ACCESOS.NIVEL as ACCESO, ACCESOS.NIVEL as ACCESOINI, MODULOS.DESCRIPCIO as DESCRIPCION, MODULOS.EXE as CONTENEDOR " +
			" FROM {0} as ACCESOS LEFT JOIN {1} as MODULOS ON ACCESOS.MODULO = MODULOS.NOMBRE" +
			" WHERE ACCESOS.USUARIO = {2} AND ACCESOS.EMPRESA = {3} AND {4} "
			, DB.SQLDatabase("GESTION", "ACCESOS"), DB.SQLDatabase("GESTION", "MODULOS"), DB.SQLString(loUsuario), DB.SQLString(lcEmpresa), getFiltroWhereSolucion("MODULOS"));

			if (_Torbetro) //Dado que en lfw el EXE llega sin extensión y en torbetro en blanco, cascaba con lo cual cargaba con estos programas....
				tcsql += " AND MODULOS.torbetro = 1 ";

			tcsql += " UNION ";
			tcsql += string.Format("SELECT b.CODIGO AS USUARIO, MODULOS.NOMBRE AS MODULO, 0 as ACCESO, 0 as ACCESOINI, MODULOS.DESCRIPCIO, MODULOS.EXE as CONTENEDOR" +
			" FROM {0} as MODULOS LEFT JOIN {1} as b ON 1 = 1", DB.SQLDatabase("GESTION", "MODULOS"), DB.SQLDatabase("COMUNES", "USUARIOS"));
			tcsql += string.Format(" WHERE b.CODIGO = {0} AND b.CODIGO NOT IN (SELECT  USUARIO FROM {1} c WHERE MODULOS.NOMBRE = c.MODULO AND c.EMPRESA = {2}) AND {3} ",
				DB.SQLString(loUsuario), DB.SQLDatabase("GESTION", "ACCESOS"), DB.SQLString(lcEmpresa), getFiltroWhereSolucion("MODULOS"));

			if (_Torbetro) //Dado que en lfw el EXE llega sin extensión y en torbetro en blanco, cascaba con lo cual cargaba con estos programas....
				tcsql += " AND MODULOS.torbetro = 1 ";

			DB.SQLExec(tcsql, ref curpantallas);

			foreach (DataRow item in curpantallas.Rows)
				item["descripcion"] = FUNCTIONS._Revisar_Descripcio(item["descripcion"].ToString());

			return curpantallas;
		}

		/// <summary>
		/// Returns " alias.SMALLPROF &lt;= n " when the global wn_AsesorContable is above zero,
		/// else " alias.SOLUCION &lt;= level ". An alias of "MODULOS " with a value of 3 gives "
		/// MODULOS.SMALLPROF &lt;= 3 ". A blank alias leaves the column unqualified, and a null
		/// global converts to 0.
		/// </summary>
		private string getFiltroWhereSolucion(string tcAlias = "")
		{
			string lcWhere = "";

			var lcAlias = string.IsNullOrWhiteSpace(tcAlias) ? "" : tcAlias.TrimEnd() + ".";
			var lnSmallProf = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

			if (lnSmallProf > 0)
				lcWhere = " " + lcAlias + "SMALLPROF <= " + lnSmallProf.ToString().Trim() + " ";
			else
				lcWhere = " " + lcAlias + "SOLUCION <= " + EW_GLOBAL._Solucion.ToString() + " ";

			return lcWhere;
		}

		/// <summary>
		/// Works like the screen query, but over indicators: assigned OPCINDUSER rows with their
		/// ACCESO, plus every indicator not assigned for the company, at 0. Both halves keep only
		/// indicators with STANDARD &lt;&gt; 0. Unlike the screen queries, the descriptions are not
		/// normalised afterwards.
		/// </summary>
		public DataTable _GetIndicadoresUsuario(string lcEmpresa)
		{
			string tcsql;

			var loUsuario = _Codigo;
			DataTable curpantallas = new DataTable();
			tcsql = string.Format("SELECT USR.USUARIO, USR.OPCINDICA as INDICADOR, USR.ACCESO as ACCESO, USR.ACCESO as ACCESOINI, IND.NOMBRE as DESCRIPCION, IND.MODULO as CONTENEDOR " +
			" FROM {0} as USR LEFT JOIN {1} as IND ON USR.OPCINDICA=IND.CODIGO WHERE USR.USUARIO = {2} AND USR.EMPRESA = {3} "
			, DB.SQLDatabase("COMUNES", "OPCINDUSER"), DB.SQLDatabase("COMUNES", "OPCINDICA"), DB.SQLString(loUsuario), DB.SQLString(lcEmpresa));

			if (_Torbetro) //Dado que en lfw el EXE llega sin extensión y en torbetro en blanco, cascaba con lo cual cargaba con estos programas....
				tcsql += " AND IND.torbetro = 1 ";

			// Filtering on IND columns in WHERE drops user rows whose indicator is missing from
			// OPCINDICA.
			tcsql += " AND IND.STANDARD <> 0 ";

			tcsql += " UNION ";
			tcsql += string.Format("SELECT USR.CODIGO as USUARIO, IND.CODIGO as INDICADOR, 0 as ACCESO, 0 as ACCESOINI, IND.NOMBRE as DESCRIPCION, IND.MODULO as CONTENEDOR" +
			" FROM {0} as IND LEFT JOIN {1} as USR ON 1 = 1 WHERE USR.CODIGO = {2} ", DB.SQLDatabase("COMUNES", "OPCINDICA"), DB.SQLDatabase("COMUNES", "USUARIOS"), DB.SQLString(loUsuario));
			// The subquery is linked to the outer row through USR.CODIGO, so only this user's
			// assignments for the company exclude an indicator.
			tcsql += string.Format(" AND IND.CODIGO NOT IN (SELECT  OPCINDICA FROM {0} INDX WHERE USR.CODIGO = INDX.USUARIO AND INDX.EMPRESA = {1}) ",
				DB.SQLDatabase("COMUNES", "OPCINDUSER"), DB.SQLString(lcEmpresa));
			if (_Torbetro) //Dado que en lfw el EXE llega sin extensión y en torbetro en blanco, cascaba con lo cual cargaba con estos programas....
				tcsql += " AND IND.torbetro = 1 ";

			tcsql += " AND IND.STANDARD <> 0 ";

			DB.SQLExec(tcsql, ref curpantallas);

			return curpantallas;
		}

		/// <summary>
		/// True when this user has at least one OPCINDUSER row for the indicator and company.
		/// </summary>
		private bool _ExistIndicador(string tcIndicador, string tcEmpresa)
		{
			DataTable tcCursor = new DataTable();
			DB.SQLExec(string.Format("SELECT * FROM {0} WHERE USUARIO = {1} AND OPCINDICA = {2} AND EMPRESA = {3} ",
				DB.SQLDatabase("COMUNES", "OPCINDUSER"),
				  DB.SQLString(this._Codigo),
				  DB.SQLString(tcIndicador),
				  DB.SQLString(tcEmpresa)
			), ref tcCursor);

			return tcCursor.Rows.Count > 0;
		}
	}
}
