/*
 * Drives application start-up. _main_Sage_50 runs an ordered chain of checks: OS version, date
 * format, config.ini, cfgclisrv.xml, terminal copies of view and trigger files, and licence. It
 * then registers dependencies and loads global dictionaries, report libraries, notifications and
 * background update checks, reporting progress through _OnReportProgress. Most steps return a bool
 * that gates the next, and they leave their failure text in _ErrorString. The static fields hold
 * the terminal path, server path, common database name and SQL credentials that the readers fill
 * and ConnectSqlPass consumes, so the config readers must run before any connection.
 * _main_Sage_50_External_Entry and the two Connect overloads are alternative entry paths built
 * from the same steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace sage._50
{
    /// <summary>
    /// All state is static, so every entry point shares the same paths, credentials and flags for
    /// the whole process, and a later call starts from whatever an earlier one left behind.
    /// </summary>
    public static class main_s50
    {
        /// <summary>
        /// Created by the external entry only after config validation succeeds, and always by the
        /// first Connect overload; _Validar_CfgCliSrv clears its TopMost before connecting when not
        /// on the external entry.
        /// </summary>
        public static sage._50.Forms.frmSplash _frmSplash;
		/// <summary>
		/// Server folder read from the [SERVIDOR] key of config.ini, with _AddBS applied;
		/// cfgclisrv.xml, db_vistas_serv, triggers and usergraf are all resolved under it.
		/// </summary>
		private static string _cRutaServ = "";
		/// <summary>
		/// Name of the common database, used as the key into _oCfgCliSrv; Validar_Comunes may
		/// replace it with another key and write the new value back to config.ini.
		/// </summary>
		private static string _cComunes = "";
		/// <summary>
		/// Filled from the matching cfgclisrv record; in this class it is only shown in the
		/// progress "Driver:" line.
		/// </summary>
		private static string _cOdbc = "";
		/// <summary>
		/// _cIp, _cUser and _cPassword are copied from the matching cfgclisrv record by
		/// obtenerDatosConexion, or set directly by the second Connect overload, and ConnectSqlPass
		/// copies them into the ConexionSQL object.
		/// </summary>
		private static string _cIp = "";
        private static string _cUser = "";
        private static string _cPassword = "";
        /// <summary>
        /// Evaluated once, when the class is first used, from the global wc_nameproducto;
        /// Convert.ToString turns a null into an empty string. It only feeds user-facing message
        /// text.
        /// </summary>
        private static string lcNameProd = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Set to true only by _main_Sage_50_External_Entry and never reset here. While true, the
        /// splash TopMost change, the TPV module check and the SQL password prompt are skipped, and
        /// addon loading waits for completion.
        /// </summary>
        private static bool _lExternal_Entry = false;

        public static bool _External_Entry => _lExternal_Entry;

        /// <summary>
        /// Recursion guard for _Validar_ConfigINI, so that a failed config.ini is restored from
        /// config.bak at most once per outer call.
        /// </summary>
        private static bool _lSemaforoConfigBak = false;

        /*
         - Configuración para _lEjecucionDesdeProyecto -> _main_Sage_50
           ------------------------------------------------------------
            Es true cuando Sage 50 se ejecuta desde un proyecto de Visual Studio. 
            Esta booleana evita la validación de Db_Vistas y Triggers del terminal.
        */
        public static bool _lEjecucionDesdeProyecto = false;
        /// <summary>
        /// Copied into the wl_EsEjecutable global by both cargarGlobales and the second Connect
        /// overload.
        /// </summary>
        public static bool _lEsEjecutable = false;

        /// <summary>
        /// Passed to DB._SetTimeCacheTo at the start of _main_Sage_50; the first Connect overload
        /// sets the cache time to 0 once start-up has finished.
        /// </summary>
        private const int CACHE_EXPIRATION = 2;

        /// <summary>
        /// Keyed by the trimmed, upper-cased comunes value of each cfgclisrv node. It is filled
        /// once by cargarCfgCliSrv; while it is non-empty, _Validar_CfgCliSrv does not reread the
        /// XML file.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, brinoria.ewbase.RegCfgCliSrv> _oCfgCliSrv = new System.Collections.Generic.Dictionary<string, brinoria.ewbase.RegCfgCliSrv>();
        /// <summary>
        /// Terminal folder that holds config.ini, config.bak, Db_Vistas and Triggers. It is set by
        /// the external entry, both Connect overloads, or the wl_ProgramFiles branch of
        /// _Validar_ConfigINI.
        /// </summary>
        public static string _cPathInicio = "";
        /// <summary>
        /// Holds the last error message. No step clears it before running, so callers that test it
        /// for emptiness also see messages left by earlier steps.
        /// </summary>
        public static string _ErrorString = "";

        /// <summary>
        /// Passed as a string to EvaluarRequisitosMotorBaseDeDatos near the end of _main_Sage_50.
        /// </summary>
        private static readonly string SQL_MINIMUM_VERSION = "12";

        /// <summary>
        /// _garantizandoAddons and _cGrupo together make cargarGlobales construct SetupAddons once
        /// per process, and again only when the group taken from the current common database
        /// changes.
        /// </summary>
        private static bool _garantizandoAddons = false;
        private static string _cGrupo = string.Empty;

        #region Métodos

        /// <summary>
        /// Runs the interactive start-up sequence and returns whether it can continue. Progress
        /// climbs from 5 to 100. Each validation runs only if the previous one succeeded, and any
        /// failure leaves its text in _ErrorString. Report libraries, report registration,
        /// notifications, the SQL engine check and the update check run only after everything else
        /// has passed, and their outcome does not change the result.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static bool _main_Sage_50()
        {
            bool lbOK = true;
            string lcError;

            // The wl_sage50 global is set before any other step; cargarGlobales and the second
            // Connect overload set it again.
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", true);
            brinoria.db.DB._SetTimeCacheTo(main_s50.CACHE_EXPIRATION);

            // A failed OS version check only shows AutoClosingMessageBox with 120000 as its
            // timeout argument, and execution carries on; unlike the environment check below, it
            // never stops start-up.
            LoadingLog(5, "", $"Requisitos de sistema operativo", $"");
			// Requisitos de Sistema Operativo Mínimos
			if (!brinoria.functions.FUNCTIONS._RequisitosVersionSO(out lcError, PlatformID.Win32NT, 6, 0))
			{
				brinoria.functions.AutoClosingMessageBox._Show(lcError, "Requisitos de sistema operativo", 120000);
			}

			LoadingLog(10, "", $"Validaciones de entorno", $"");
			// A wrong date format aborts before config.ini is read at all, and a trace entry
			// records the failure.
			if (!validacionesEntornoCorrectas(out lcError))
			{
				brinoria.db.DB.Registrar_Traza("main_s50.cs,_Validacion_Entorno_Fallida");
				_ErrorString = lcError;
				return false;
			}

			LoadingLog(20, "_Validar_ConfigINI", $"Validando config.ini", $"");
            // Program._cGrupoParametro is passed as an explicit common-database name; when it is
            // blank, the [COMUNES] value from config.ini is used instead.
            lbOK = _Validar_ConfigINI(Program._cGrupoParametro);

            if (lbOK)
            {
                LoadingLog(30, "_Validar_CfgCliSrv", $"Validando cfgclisrv.xml", $"");
                lbOK = _Validar_CfgCliSrv();
            }

            if (lbOK)
            {
                // When _lEjecucionDesdeProyecto is true, the copy and check of the Db_Vistas and
                // Triggers folders is skipped, and lbOK carries over unchanged to the licence
                // step.
                if (!_lEjecucionDesdeProyecto)
                {

                    LoadingLog(30, "_Validar_Zallavia", $"Validando EW", $"");
                    lbOK = _Validar_Zallavia();
                }
            }

            if (lbOK)
            {

                LoadingLog(40, "_Cargar_Licencia", $"Comprobando licencia", $"");
                lbOK = _Cargar_Licencia();
            }

            if (lbOK)
            {
                LoadingLog(50, "_Registrar_Dependencias_Injector", $"Registrando dependencias", $"");
                // Only RegisterTypesDependencyInjector is timed, and the elapsed milliseconds go
                // to Trace output. Registration runs before _Cargar_Globales, which loads the
                // addons.
                var loStopwatch0 = System.Diagnostics.Stopwatch.StartNew();
                RegisterTypesDependencyInjector();                
                System.Diagnostics.Trace.WriteLine($"Tiempo para carga de dependencias de addons; {loStopwatch0.ElapsedMilliseconds}");

                LoadingLog(50, "_Cargar_Globales", $"Cargando diccionarios", $"");
                lbOK = _Cargar_Globales("");

            }

            if (lbOK)
            {
                // None of the steps in this block changes lbOK. _RegistrerSageReport and
                // RevisarLiveUpdate start background tasks, so those may still be running when
                // this method returns true.
                LoadingLog(60, "_Cargar_LibreriasReports", $"Cargando librerias SageReports", $"");
                _Cargar_LibreriasReports();

                LoadingLog(70, "_RegistrerSageReport", $"Registrando SageReports", $"");
                _RegistrerSageReport();

                LoadingLog(80, "_RegistrerSageReport", $"Registrando notificationes", $"");
                _RegisterNotifications();

                LoadingLog(90, "", $"Evaluar y registrar versión de motor Sql", $"");
                brinoria.functions.FUNCTIONS.EvaluarRequisitosMotorBaseDeDatos(SQL_MINIMUM_VERSION, 7, true);

                LoadingLog(100, "_LiveUpdate", $"Revisando Live Update", $"");
                RevisarLiveUpdate();

                LoadingLog(100, "", "", $"Cargando entorno ... ");
            }


            return lbOK;
        }

        /// <summary>
        /// Raised by LoadingLog with a maximum of 100. Handlers run on the thread that calls the
        /// start-up methods.
        /// </summary>
        public static event _OnReportProgressHandLer _OnReportProgress;

        public delegate void _OnReportProgressHandLer(brinoria.formul.Classes.InfoProgresBar e);

        /// <summary>
        /// Raises _OnReportProgress only when at least one of the texts is non-empty, and writes a
        /// trace only when tcName is non-empty. For example, LoadingLog(30, "_Validar_Zallavia",
        /// "Validando EW", "") does both, while LoadingLog(21, "", "", "Validando config.ini ... ")
        /// only reports progress.
        /// </summary>
        private static void LoadingLog(int tnProcess, string tcName = "", string tcText = "", string tcTextCentral = "")
        {
            if (!String.IsNullOrEmpty(tcText) || !String.IsNullOrEmpty(tcTextCentral))
                _OnReportProgress?.Invoke(new brinoria.formul.Classes.InfoProgresBar(tnProcess, 100, tcText, tcTextCentral));
            if (!String.IsNullOrEmpty(tcName))
                brinoria.db.DB.Registrar_Traza("main_s50," + tcName, "", 0);
        }

        /// <summary>
        /// Collects environment failures into one message with a line break after each. At present
        /// it has a single check, the date format, and it returns false when that check fails.
        /// </summary>
        private static bool validacionesEntornoCorrectas(out string lcMensajeError)
        {
            lcMensajeError = "";
            bool lbOK = true;

            if (!FormatoFechasValido())
            {
                lbOK = false;
                lcMensajeError = lcMensajeError += $"Para poder trabajar con {lcNameProd} debe tener configurado el formato de fecha de la forma día/mes/año{Environment.NewLine}";
            }

            return lbOK;
        }

        /// <summary>
        /// Accepts the current culture only when its upper-cased short date pattern starts with D
        /// and ends with Y. For example, "dd/MM/yyyy" becomes "DD/MM/YYYY" and passes, while
        /// "M/d/yyyy" and "yyyy-MM-dd" fail. Separators are not checked.
        /// </summary>
        private static bool FormatoFechasValido()
        {
            bool lbOK = false;
            string lcFormatoFechaEntorno = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.ToUpper();

            if (lcFormatoFechaEntorno.StartsWith("D") && lcFormatoFechaEntorno.EndsWith("Y"))
                lbOK = true;

            return lbOK;
        }

        /// <summary>
        /// Entry point for callers hosting the code from outside. It validates config.ini and
        /// cfgclisrv.xml for the given folder, registers dependencies, loads globals for tcEmpresa,
        /// and waits for the addons. The company object is rebuilt, and _EmpresaAsignada raised,
        /// only when the company or common database changed or no company object exists yet.
        /// </summary>
        public static bool _main_Sage_50_External_Entry(string tcRutaPathInicio, string tcComunes = "", string tcEmpresa = "")
        {

            //For Com Callable/External Entry Call Initilization 
            bool lbOK = true;
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", true);

            // Both flags are set before the path checks, so they stay set even when the method
            // returns false straight away.
            _lExternal_Entry = true;

           CallaBex.S50.UnitTest.Tools.UnitTestDectector._codeInitilizedFromOutsideS50 = true;

            // A blank or non-existent folder returns false without touching config, connection or
            // _ErrorString.
            if (string.IsNullOrWhiteSpace(tcRutaPathInicio))
                return false;

            if (!System.IO.Directory.Exists(tcRutaPathInicio))
                return false;


            // Snapshots of the company and common database taken before loading; they are compared
            // after _Cargar_Globales to detect a change.
            string lcEmpresaAntes = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            string lcComunesAntes = brinoria.db.DB.DbComunes;

            _cPathInicio = tcRutaPathInicio;

            lbOK = lbOK && _Validar_ConfigINI(tcComunes);

            try
            {
                // ConnectSqlPass throws on connection-type errors, and cargarCfgCliSrv can throw
                // on malformed XML. Both are caught here and turned into a false result carrying
                // the exception message.
                lbOK = lbOK && _Validar_CfgCliSrv(tcComunes);
            }
            catch (Exception loEx)
            {
                _ErrorString = loEx.Message;
                lbOK = false;
            }


            if (lbOK)
                _frmSplash = new sage._50.Forms.frmSplash();

            // Runs whatever the earlier result was, while the && below skips _Cargar_Globales once
            // any earlier step has failed.
            RegisterTypesDependencyInjector();
            lbOK = lbOK && _Cargar_Globales(tcEmpresa);

            // Cargo addons
            CallaBex.S50.Addons.AddonsController.Instance.AddonsManager._CargarAddons_WaitAll();





            if (lbOK && (brinoria.global.EW_GLOBAL._Empresa == null || lcComunesAntes != brinoria.db.DB.DbComunes || lcEmpresaAntes != System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"))))
            {
                // se ha actualizado la empresa
                brinoria.global.EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")));
                // The handler is copied to a local before the null check, so an unsubscribe
                // between the check and the call cannot cause a null invocation. The sender is the
                // new company object, and the event args are null.
                var loEmpresaAsignada = main_s50._EmpresaAsignada;
                if (loEmpresaAsignada != null)
                {
                    loEmpresaAsignada(brinoria.global.EW_GLOBAL._Empresa, null);
                }
            }

            return lbOK;
        }

        /// <summary>
        /// Public way to raise _EmpresaAsignada for the current global company, with null event
        /// args; it does nothing when there are no subscribers.
        /// </summary>
        public static void LanzarEventoEmpresaAsignada()
        {
            var loEmpresaAsignada = main_s50._EmpresaAsignada;
            if (loEmpresaAsignada != null)
            {
                loEmpresaAsignada(brinoria.global.EW_GLOBAL._Empresa, null);
            }
        }


        /// <summary>
        /// Registra el modelo de datos de la SageReports en un hilo paralelo y asíncrono.
        /// </summary>
        private static void _RegistrerSageReport()
        {
            string lcPath = System.IO.Path.Combine(_cPathInicio, "config.ini");
            // Reads the [SAGEREPORTS] key from the config.ini in _cPathInicio and captures the
            // value for the background task.
            string lcPathSageReports = brinoria.functions.FUNCTIONS.LeerConfigIni("[SAGEREPORTS]", _cPathInicio, "");

            // Started without being awaited, so the caller gets no result or exception from the
            // registration and returns immediately.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                brinoria.reports.Report._RegisterReportsDataSourceIni(lcPathSageReports);
            });

        }

        /// <summary>
        /// When the common database variable wl_ProgramFiles is true, it switches to a fixed
        /// ProgramData terminal folder and returns true without checking any file. Otherwise it
        /// requires config.ini to exist and pass _Validar_ConfigINI_Configuracion_Minima. On
        /// failure it may restore from config.bak and run itself once more.
        /// </summary>
        public static bool _Validar_ConfigINI(string tcComunes = "")
        {

            var loValue = default(object); 
            // loValue stays null when the variable is not found, which the check below treats as
            // false.
            brinoria.global.EW_GLOBAL._GetDbVariable("wl_ProgramFiles", ref loValue, brinoria.db.DB.DbComunes);

            if (loValue != null && System.Convert.ToBoolean(loValue))
            {
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_ProgramFiles", true);
                _cRutaServ = brinoria.functions.FUNCTIONS.LeerConfigIni("[SERVIDOR]");
                _cComunes = brinoria.functions.FUNCTIONS.LeerConfigIni("[COMUNES]");
                _cPathInicio = $@"C:\ProgramData\Sage50\Terminal";

                return true;
            }

            bool lbRetorno = true;

            LoadingLog(21, "", "", $"Validando config.ini ... ");

            // Both paths are combined before _AddBS runs on _cPathInicio; only later users of the
            // field see the added trailing separator.
            string lcConfIni = System.IO.Path.Combine(_cPathInicio, "config.ini");
            string lcConfigBak = System.IO.Path.Combine(_cPathInicio, "config.bak");

            _cPathInicio = brinoria.functions.FUNCTIONS._AddBS(_cPathInicio);

            if (!System.IO.File.Exists(lcConfIni))
            {
                _ErrorString = $"No se ha encontrado el fichero de configuración en el directorio actual.";
                lbRetorno = false;
            }

            if (lbRetorno)
                lbRetorno = _Validar_ConfigINI_Configuracion_Minima(tcComunes, lcConfIni);


            // The conditions are ordered so that the restore, which overwrites config.ini, runs
            // only after the failure, the existence of config.bak and the guard have all been
            // confirmed. The nested call sees the guard set and cannot restore again. On success
            // it clears the now stale error message, and the nested call has already logged Ok or
            // Fail.
            if (!lbRetorno && System.IO.File.Exists(lcConfigBak) && !_lSemaforoConfigBak && _Validar_ConfigINI_Gestion_BAK(lcConfIni, lcConfigBak))
            {
                _lSemaforoConfigBak = true;
                bool lbOKFinal = _Validar_ConfigINI(tcComunes);
                _lSemaforoConfigBak = false;
                if (lbOKFinal)
                    _ErrorString = "";
                return lbOKFinal;
            }

            LoadingLog(25, "", "", (lbRetorno ? "Ok" : "Fail") + Environment.NewLine);

            return lbRetorno;
        }

        /// <summary>
        /// Before overwriting anything, copies the current config.ini to a randomly named
        /// config_*.bak in the terminal folder, which is kept. It then copies config.bak over
        /// config.ini only if the backup was written at most 2 days ago: 1.5 days passes, 2.1 days
        /// fails. Any IO exception returns false.
        /// </summary>
        private static bool _Validar_ConfigINI_Gestion_BAK(string lcFile, string lcFileBak)
        {
            bool lbRetorno = false;
            string lcFileTmp = System.IO.Path.Combine(_cPathInicio, "config_" + System.IO.Path.GetRandomFileName() + ".bak");
            try
            {
                if (System.IO.File.Exists(lcFile))
                    System.IO.File.Copy(lcFile, lcFileTmp, true);

                if ((System.DateTime.Now-System.IO.File.GetLastWriteTime(lcFileBak)).TotalDays <= 2)
                {
                    System.IO.File.Copy(lcFileBak, lcFile, true);
                    lbRetorno = true;
                }
            }
            catch (Exception)
            {
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// tcComunes is trimmed directly, so it must not be null; blank means "read [COMUNES] from
        /// config.ini". The checks run in order: non-blank file, non-blank [SERVIDOR] value,
        /// existing server folder, non-blank common database name. Each failure sets its own
        /// _ErrorString.
        /// </summary>
        private static bool _Validar_ConfigINI_Configuracion_Minima(string tcComunes, string tcFileIni)
        {
			bool lbRetorno = true;
			if (string.IsNullOrWhiteSpace(brinoria.functions.FUNCTIONS._ReadFile(tcFileIni)))
			{
				_ErrorString = "El fichero de configuración está vacío.";
				lbRetorno = false;
			}
			else {
                // The server folder is read from the config.ini in _cPathInicio and stored in the
                // field before it is checked, so a failed check still leaves the read value there.
                _cRutaServ = brinoria.functions.FUNCTIONS._AddBS(brinoria.functions.FUNCTIONS.LeerConfigIni("[SERVIDOR]", _cPathInicio, ""));
				if (string.IsNullOrWhiteSpace(_cRutaServ))
				{
					_ErrorString = "El fichero de configuración no tiene la estructura esperada. No contiene el tag [SERVIDOR].";
					lbRetorno = false;
				}
				else if (!System.IO.Directory.Exists(_cRutaServ))
				{
					_ErrorString = "La ruta del servidor encontrada en el fichero de configuración no es válida." + Environment.NewLine + _cRutaServ;
					lbRetorno = false;
				}

				if (lbRetorno)
				{
					// Repito esto porque _Validar_Licencia_Suscripcion va conectada a la base de datos. Luego ya no hay marcha atras.
					brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _cRutaServ);

					// CAMPOS que se cargan siempre
					if (string.IsNullOrEmpty(tcComunes.Trim()))
					{
						_cComunes = brinoria.functions.FUNCTIONS.LeerConfigIni("[COMUNES]", _cPathInicio, "");
					}
					else
					{
						_cComunes = tcComunes;
					}

					if (string.IsNullOrWhiteSpace(_cComunes))
					{
						_ErrorString = "El fichero de configuración no tiene la estructura esperada. No contiene el tag [COMUNES].";
						lbRetorno = false;
					}
				}
			}

			return lbRetorno;
        }

        /// <summary>
        /// Overload without an explicit common database, so _cComunes is used when connecting.
        /// </summary>
        public static bool _Validar_CfgCliSrv() => _Validar_CfgCliSrv(string.Empty);

        /// <summary>
        /// Loads cfgclisrv.xml from the server folder the first time, resolves credentials for the
        /// common database, and connects through ConnectSqlPass, which may throw. It then requires
        /// a TPV row in MODULOS unless on the external entry. When the dictionary is already
        /// filled, the XML is not reread, but _cComunes is reread from config.ini. The driver line
        /// is logged on success and failure alike.
        /// </summary>
        public static bool _Validar_CfgCliSrv(string tcComunes)
        {
            bool lbRetorno = true;
            bool lbAutWin = false;
			string lcNotifica = "";
            string lcFichero = "";

            LoadingLog(30, "", "", $"Validando cfgclisrv.xml...");

            if (_oCfgCliSrv.Count == 0)
            {
                lcFichero = System.IO.Path.Combine(_cRutaServ, "cfgclisrv.xml");

                if (!System.IO.File.Exists(lcFichero))
                {
                    _ErrorString = $"No se ha encontrado el fichero de configuración del servidor (cfgclisrv.xml).";
                    lbRetorno = false;
                }
                else
                    cargarCfgCliSrv(lcFichero);
            }
            else
            {
                _cComunes = brinoria.functions.FUNCTIONS.LeerConfigIni("[COMUNES]", _cPathInicio, "");
            }

            // Validar_Comunes can switch _cComunes to another key and rewrite config.ini; it fails
            // only when no record at all is found.
            if (lbRetorno && !Validar_Comunes(ref lbAutWin, ref lcNotifica))
            {
                _ErrorString = $"No se ha encontrado el COMUNES en el fichero de configuración del servidor.";
                lbRetorno = false;
            }


            // A blank user is accepted only when the record uses Windows authentication.
            if (lbRetorno && (string.IsNullOrWhiteSpace(_cUser) && !lbAutWin))
            {
                _ErrorString = $"No se ha encontrado el valor de COMUNES del fichero de configuración del terminal en el fichero de configuración del servidor.";
                lbRetorno = false;
            }

            if (lbRetorno)
            {
                // The password is run through _Encripta with a fixed key argument, then trimmed
                // and lower-cased, before connecting. Because Validar_Comunes reloads _cPassword
                // from the record on every call, each call transforms the stored value rather than
                // an earlier result.
                _cPassword = brinoria.functions.FUNCTIONS._Encripta(_cPassword, "ENCRYPTION_KEY").Trim().ToLower();

                // TopMost is dropped before connecting, because ConnectSqlPass may open a password
                // form.
                if (_frmSplash != null)
                {
                    if ((!_lExternal_Entry) && _frmSplash.TopMost)
                        _frmSplash.TopMost = false;
                }

                // An explicit tcComunes wins over _cComunes, even when Validar_Comunes has
                // switched _cComunes to another key.
                lbRetorno = ConnectSqlPass(String.IsNullOrWhiteSpace(tcComunes) ? _cComunes : tcComunes, lbAutWin);

                // Validación AddOns requeridos para funcionamiento correcto del programa

                if (lbRetorno && !_lExternal_Entry && faltaModuloTPV())
                {

                    brinoria.functions.AutoClosingMessageBox._Show($"No se han encontrado AddOns necesarios para el correcto funcionamiento del programa." + Environment.NewLine+Environment.NewLine
                        + $"Póngase en contacto con su soporte técnico habitual.", "Requisitos de AddOns instalados", 120000);
                    lbRetorno = false;
                }
            }

            if (lbRetorno)
            {
                LoadingLog(35, "", "", $"Ok" + Environment.NewLine);

				// lcNotifica is only non-empty when Validar_Comunes replaced the [COMUNES] value;
				// the user is warned through a notification rather than a blocking dialog.
				if (!string.IsNullOrWhiteSpace(lcNotifica))
                {
                    brinoria.functions.FUNCTIONS._Notificacion(
                        "Validación CONFIG.INI", 
                        "Etiqueta [COMUNES] con valor incorrecto", 
                        lcNotifica, 
                        "",
                        "brinoria.objetos", 
                        "Notificador", 
                        "warning",
                        false);
                }
            }
            else
                LoadingLog(35, "", "", $"Fail" + Environment.NewLine);

            // When the record has no odbc value, the line shows a fixed driver name instead.
            LoadingLog(35, "", "", $"Driver:" + (!string.IsNullOrWhiteSpace(_cOdbc) ? _cOdbc : "SQL Native Client 2005") + Environment.NewLine);

			return lbRetorno;
        }

        /// <summary>
        /// First looks up _cComunes itself. If that fails, it walks the dictionary in insertion
        /// order and adopts the first key that differs from the original. Because every key comes
        /// from the dictionary, that lookup always succeeds. The new key is saved to config.ini,
        /// and tcNotifica gets the explanatory text. For example, if config.ini names X and
        /// cfgclisrv.xml has only Y and Z, Y is chosen. An empty dictionary returns false.
        /// </summary>
        private static bool Validar_Comunes(ref bool tbAutWin, ref string tcNotifica)
        {
            bool lbEncontrado = false;
            string lcComunes = _cComunes;
            lbEncontrado = obtenerDatosConexion(_cComunes, ref _cUser, ref _cPassword, ref _cIp, ref tbAutWin, ref _cOdbc);

            if (!lbEncontrado)
            {
                foreach (var key in _oCfgCliSrv)
                {
                    if (key.Key != lcComunes)
                    {
                        _cComunes = key.Key;
                        lbEncontrado = obtenerDatosConexion(_cComunes, ref _cUser, ref _cPassword, ref _cIp, ref tbAutWin, ref _cOdbc);

                        if (lbEncontrado)
                        {
                            brinoria.functions.FUNCTIONS._GuardarConfigIni("[COMUNES]", _cComunes, _cPathInicio, "config.ini");
                            tcNotifica = $"Se ha encontrado el valor incorrecto '" + lcComunes + "' en la etiqueta [COMUNES] del fichero CONFIG.INI en la siguiente ruta: " + _cPathInicio + "." +
                                $"{Environment.NewLine}{Environment.NewLine}" +
                                "Para poder iniciar la aplicación correctamente, se ha sustituido por el valor '" + _cComunes + "'.";
                            break;
                        }
                    }
                }
            }

            return lbEncontrado;
        }

        /// <summary>
        /// Clears and refills _oCfgCliSrv from the VFPData root. Child nodes are matched by name
        /// case-insensitively, which also skips XML comments. The comunes, user, password and ip
        /// elements are read without null checks, so they must exist; server, port, autwin and odbc
        /// default to "", 0, false and "". For a duplicate comunes value the first node wins. A
        /// non-numeric port or a non-boolean autwin makes Convert throw, and the exception reaches
        /// the caller.
        /// </summary>
        private static void cargarCfgCliSrv(string tcFicheroXml)
        {
            var loDoc = new System.Xml.XmlDocument();
            loDoc.Load(tcFicheroXml);
            System.Xml.XmlElement loRoot = loDoc["VFPData"];

            _oCfgCliSrv.Clear();

			foreach (var loTn in loRoot.ChildNodes)
            {
                System.Xml.XmlNode loNodo = (System.Xml.XmlNode)loTn;
				if (String.Equals(loNodo.Name.ToLower().Trim(), "cfgclisrv") && !string.IsNullOrWhiteSpace(loNodo["comunes"].InnerText.Trim()))
                {

					brinoria.ewbase.RegCfgCliSrv loRegCfgCliSrv = null;
					if (!_oCfgCliSrv.TryGetValue(loNodo["comunes"].InnerText.Trim().ToUpper(), out loRegCfgCliSrv))
					{
						var loRegValue = new brinoria.ewbase.RegCfgCliSrv();
						loRegValue._User = loNodo["user"].InnerText.Trim();
						loRegValue._Password = loNodo["password"].InnerText.Trim();
						loRegValue._Ip = loNodo["ip"].InnerText.Trim();
						loRegValue._Comunes = loNodo["comunes"].InnerText.Trim().ToUpper();

						if (loNodo["server"] != null)
						{
							loRegValue._Server = loNodo["server"].InnerText.Trim();
						}
						else
						{
							loRegValue._Server = "";
						}

						if (loNodo["port"] != null)
						{
							loRegValue._Port = System.Convert.ToInt32(loNodo["port"].InnerText.Trim());
						}
						else
						{
							loRegValue._Port = 0;
						}

						if (loNodo["autwin"] != null)
						{
							loRegValue._AutWin = System.Convert.ToBoolean(loNodo["autwin"].InnerText.Trim());
						}
						else
						{
							loRegValue._AutWin = false;
						}

						if (loNodo["odbc"] != null)
						{
							loRegValue._Odbc = loNodo["odbc"].InnerText.Trim();
						}
						else
						{
							loRegValue._Odbc = "";
						}

						_oCfgCliSrv.Add(loNodo["comunes"].InnerText.Trim().ToUpper(), loRegValue);
					}
                }
            }
        }

        /// <summary>
        /// The lookup upper-cases tcComunes, matching how keys are stored. On a miss the ref
        /// arguments are left untouched, so earlier credentials remain in the fields.
        /// </summary>
        private static bool obtenerDatosConexion(string tcComunes, ref string tcUser, ref string tcPassword, ref string tcIp, ref bool tlAutWin, ref string tcOdbc)
        {
            bool lbRetorno = true;
            brinoria.ewbase.RegCfgCliSrv loRegCfgCliSrv = null;
            if (!_oCfgCliSrv.TryGetValue(tcComunes.ToUpper(), out loRegCfgCliSrv))
            {
                lbRetorno = false;
            }
            else
            {
                tcUser = loRegCfgCliSrv._User;
                tcPassword = loRegCfgCliSrv._Password;
                tcIp = loRegCfgCliSrv._Ip;
                tlAutWin = loRegCfgCliSrv._AutWin;
                tcOdbc = loRegCfgCliSrv._Odbc;
            }

            return lbRetorno;
        }

        /// <summary>
        /// Counts MODULOS rows named TPV in the COMUNES database. Convert.ToInt32 of a null result
        /// is 0, so a missing result also counts as a missing module.
        /// </summary>
        private static bool faltaModuloTPV()
        {
            return System.Convert.ToInt32(brinoria.db.DB._ValorSQL("MODULOS", new string[] { "NOMBRE='TPV'" }, new string[] { "COUNT(NOMBRE) AS CONTADOR" }, "COMUNES")) == 0;
        }

        /// <summary>
        /// Copies the top-level files of db_vistas_serv and triggers from the server folder into
        /// the terminal's Db_Vistas and Triggers folders, creating them if needed and overwriting
        /// existing files. Success depends only on four named files existing in each destination
        /// afterwards, so files from an earlier run satisfy the check even when this copy failed.
        /// View copy errors are logged; trigger copy errors are ignored.
        /// </summary>
        public static bool _Validar_Zallavia()
        {

            bool lbRetorno = true;

            string lcPathDbVistasOrigen = System.IO.Path.Combine(_cRutaServ, "db_vistas_serv");
            string lcPathDbVistasDestino = System.IO.Path.Combine(_cPathInicio, "Db_Vistas");
            string lcPathTriggersOrigen = System.IO.Path.Combine(_cRutaServ, "triggers");
            string lcPathTriggersDestino = System.IO.Path.Combine(_cPathInicio, "Triggers");

            LoadingLog(30, "", "", "Validando ejecutable ... ");

            if (lbRetorno && !System.IO.Directory.Exists(lcPathDbVistasOrigen))
            {
                _ErrorString = "No se ha encontrado el directorio Db_Vistas_Serv en el servidor de la aplicación.";
                lbRetorno = false;
            }

            if (lbRetorno && !System.IO.Directory.Exists(lcPathTriggersOrigen))
            {
                _ErrorString = "No se ha encontrado el directorio Triggers en el servidor de la aplicación.";
                lbRetorno = false;
            }

            if (lbRetorno)
            {

                // The folder's existence is checked again after CreateDirectory, and the method
                // fails with a message if it still is not there.
                if (!System.IO.Directory.Exists(lcPathDbVistasDestino))
                {
                    System.IO.Directory.CreateDirectory(lcPathDbVistasDestino);

                    if (!System.IO.Directory.Exists(lcPathDbVistasDestino))
                    {
                        _ErrorString = "No se ha podido crear el directorio Db_Vistas en el terminal de la aplicación.";
                        lbRetorno = false;
                    }
                }
            }

            if (lbRetorno)
            {
                if (!System.IO.Directory.Exists(lcPathTriggersDestino))
                {
                    System.IO.Directory.CreateDirectory(lcPathTriggersDestino);

                    if (!System.IO.Directory.Exists(lcPathTriggersDestino))
                    {
                        _ErrorString = "No se ha podido crear el directorio Triggers en el terminal de la aplicación.";
                        lbRetorno = false;
                    }
                }
            }

            if (lbRetorno)
            {
                try
                {
                    // Directory.GetFiles is not recursive, so subfolders of the server folder are
                    // not copied. Rebuilding the source path from the file name gives the same
                    // path as lcFile.
                    foreach (var lcFile in System.IO.Directory.GetFiles(lcPathDbVistasOrigen))
                    {
                        var loFileInfo = new System.IO.FileInfo(lcFile);
                        var lcNameFile = loFileInfo.Name;

                        System.IO.File.Copy(System.IO.Path.Combine(lcPathDbVistasOrigen, lcNameFile), System.IO.Path.Combine(lcPathDbVistasDestino, lcNameFile), true);
                    }
                }
                catch (Exception loEx)
                {
                    brinoria.db.DB.Registrar_Error(loEx);
                }

                if (!(System.IO.File.Exists(System.IO.Path.Combine(lcPathDbVistasDestino, "vistasbase.vcx")) && System.IO.File.Exists(System.IO.Path.Combine(lcPathDbVistasDestino, "vistasbase.vct")) && System.IO.File.Exists(System.IO.Path.Combine(lcPathDbVistasDestino, "vistas.vcx")) && System.IO.File.Exists(System.IO.Path.Combine(lcPathDbVistasDestino, "vistas.vct"))))
                {
                    _ErrorString = "No se han podido copiar las vistas al terminal.";
                    lbRetorno = false;
                }
            }

            if (lbRetorno)
            {
                try
                {
                    foreach (var lcFile in System.IO.Directory.GetFiles(lcPathTriggersOrigen))
                    {
                        var loFileInfo = new System.IO.FileInfo(lcFile);
                        var lcNameFile = loFileInfo.Name;

                        System.IO.File.Copy(System.IO.Path.Combine(lcPathTriggersOrigen, lcNameFile), System.IO.Path.Combine(lcPathTriggersDestino, lcNameFile), true);
                    }
                }
                catch (Exception)
                {
                }

                if (!(System.IO.File.Exists(System.IO.Path.Combine(lcPathTriggersDestino, "trigbase.vcx")) && System.IO.File.Exists(System.IO.Path.Combine(lcPathTriggersDestino, "trigbase.vct")) && System.IO.File.Exists(System.IO.Path.Combine(lcPathTriggersDestino, "triggers.vcx")) && System.IO.File.Exists(System.IO.Path.Combine(lcPathTriggersDestino, "triggers.vct"))))
                {
                    _ErrorString = "No se han podido copiar las triggers al terminal.";
                    lbRetorno = false;
                }
            }

            LoadingLog(35, "", "", (lbRetorno ? "Ok" : "Fail") + Environment.NewLine);

            return lbRetorno;
        }

        /// <summary>
        /// Fails when LICENCIAS._ObtenerLicenciaActual returns a blank value, and takes the error
        /// text from LICENCIAS._MensajeError.
        /// </summary>
        public static bool _Cargar_Licencia()
        {
            bool lbRetorno = true;

            LoadingLog(45, "", "", $"Comprobando licencia ... ");

            if (string.IsNullOrWhiteSpace(brinoria.ewbase.LICENCIAS._ObtenerLicenciaActual()))
            {
                _ErrorString = brinoria.ewbase.LICENCIAS._MensajeError;
                lbRetorno = false;
            }

            LoadingLog(45, "", "", (lbRetorno ? "Ok" : "Fail") + Environment.NewLine);

            return lbRetorno;
        }

        /// <summary>
        /// Both overloads feed cargarGlobales; the one without the flag always verifies the
        /// licence.
        /// </summary>
        public static bool _Cargar_Globales(bool tlVerificarLicencia, string tcEmpresa = "", string tcCajaTpv = "") => cargarGlobales(tcEmpresa, tcCajaTpv, tlVerificarLicencia);

        public static bool _Cargar_Globales(string tcEmpresa = "", string tcCajaTpv = "") => cargarGlobales(tcEmpresa, tcCajaTpv, true);

        /// <summary>
        /// Sets the base globals, picks the company and TPV till, and loads the dictionaries. On
        /// success it reads terminal settings into globals. It then verifies the licence, loads the
        /// addons, runs SetupAddons once per group and loads the services. A dictionary failure
        /// sets lbRetorno false but does not stop the later steps; a licence failure returns false
        /// at once, before the addons and services.
        /// </summary>
        private static bool cargarGlobales(string tcEmpresa, string tcCajaTpv, bool tlVerificarLicencia)
        {

            bool lbRetorno = true;
            string lcEmpresa = "";
            string lcCajaTpv = "";

            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", true);

            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_pathinicio", _cPathInicio);
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _cRutaServ);

            string lcLicencia = brinoria.ewbase.LICENCIAS._Licencia;
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wn_AsesorContable", 0);
            // wn_AsesorContable is first reset to 0 and becomes 10 only when the licence begins
            // with "SY". For example, "SYxxxx" gives 10, while "S" or any other prefix leaves 0.
            if (!string.IsNullOrWhiteSpace(lcLicencia) && lcLicencia.Length >= 2 && lcLicencia.Substring(0, 2) == "SY")
            {
                brinoria.global.EW_GLOBAL._SetVariable("wn_AsesorContable", 10);
            }
            // ObtenerEmpresa may rewrite the [EMPRESA] key in config.ini when the requested
            // company is replaced.
            lcEmpresa = ObtenerEmpresa(tcEmpresa);

            if (brinoria.global.EW_GLOBAL._ModuloActivo("TPV"))
            {
                if (string.IsNullOrEmpty(tcCajaTpv))
                {
                    lcCajaTpv = brinoria.functions.FUNCTIONS.LeerConfigIni("[CAJATPV]");
                }
                else
                {
                    lcCajaTpv = tcCajaTpv;
                }

                // A till value of "no", compared trimmed and case-insensitively, means no till,
                // and the dictionaries are then loaded without one.
                if (lcCajaTpv.Trim().ToUpper() == "NO")
                {
                    lcCajaTpv = string.Empty;
                }
            }

            LoadingLog(45, "", "", "Cargando diccionarios ... ");

            if (string.IsNullOrWhiteSpace(lcCajaTpv))
            {
                lbRetorno = brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.CargarDiccionarios(lcEmpresa);
            }
            else
                lbRetorno = brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.CargarDiccionarios(lcEmpresa, lcCajaTpv);


            if (lbRetorno)
            {
                LoadingLog(55, "", "", "Ok" + Environment.NewLine);

                LoadingLog( 55, "", "", $"Obteniendo parámetros globales ... ");
                brinoria.global.EW_GLOBAL._Sage50Actualizado = brinoria.functions.FUNCTIONS._Sage50Actualizado();

                string lcUsuario = "";

                // Program._cUserZallavia takes priority over the [USUARIO] key of config.ini.
                if (!string.IsNullOrWhiteSpace(Program._cUserZallavia))
                    lcUsuario = Program._cUserZallavia;
                else
                    lcUsuario = brinoria.functions.FUNCTIONS.LeerConfigIni("[USUARIO]", "", "");



                string lcLetra = brinoria.functions.FUNCTIONS.LeerConfigIni("[LETRA]");
                string lcAlmacen = brinoria.functions.FUNCTIONS.LeerConfigIni("[ALMACEN]");

                string lcAnyo = System.Convert.ToString(brinoria.db.DB.Ejercicio_EW).Trim();

                string lcOperarioTpv = "";
                if (brinoria.global.EW_GLOBAL._ModuloActivo("TPV"))
                    lcOperarioTpv = System.Convert.ToString(brinoria.db.DB.SQLValor("CAJAS", "CODIGO", lcCajaTpv, "OPERARIO", "TPV"));

                string lcPathUsergraf = System.IO.Path.Combine(_cRutaServ, "usergraf\\");
                string lcSqlLog = System.Convert.ToString(brinoria.functions.FUNCTIONS.LeerConfigIni("[SQL_LOG]")).ToUpper().Trim();
                // The key name is used as it stands. The value is upper-cased but not trimmed, so
                // "si" or "permanente" enable wl_prueva while " SI" does not.
                string lcPruebas = System.Convert.ToString(brinoria.functions.FUNCTIONS.LeerConfigIni("[PRUEVAS]")).ToUpper();
				bool lbPruebas = lcPruebas == "SI" || lcPruebas == "PERMANENTE";

                // When the exercise year is known, it becomes the default management database
                // through SQLPredeterminarGestion and is stored in wc_any.
                if (!string.IsNullOrWhiteSpace(lcAnyo))
                {
                    string lcAliasEjercicio = string.Empty;

                    if (!brinoria.db.DB._oAliasDB.TryGetValue(lcAnyo, out lcAliasEjercicio))
                        lcAnyo = System.Convert.ToString(brinoria.db.DB.Ejercicio_EW).Trim();

                    brinoria.db.DB.SQLPredeterminarGestion(Convert.ToString(lcAnyo));
                    brinoria.global.EW_GLOBAL._SetVariable("wc_any", lcAnyo);
                }

                // Schemas are preloaded before the globals below are written.
                brinoria.db.DB.PreloadSchemas();

                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", lcUsuario);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", lcEmpresa);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_cajatpv", lcCajaTpv);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_concomunes", _cComunes);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", lcAnyo);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_operariotpv", lcOperarioTpv);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usergraf", lcPathUsergraf);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_sql_log", lcSqlLog);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_prueva", lbPruebas);
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("formvfp", "");
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_EsEjecutable", _lEsEjecutable);


                // wc_letra and wc_almacen are written only when config.ini has a value; otherwise
                // any earlier value of those globals stays.
                if (!string.IsNullOrWhiteSpace(lcLetra))
                {
                    brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_letra", lcLetra);
                }

                if (!string.IsNullOrWhiteSpace(lcAlmacen))
                {
                    brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_almacen", lcAlmacen);
                }

                LoadingLog(55, "", "", "Ok" + Environment.NewLine);
            }
            else
            {

                LoadingLog(55, "", "", "Fail" + Environment.NewLine);
                _ErrorString = "No se han podido cargar los diccionario de variables globales.";
            }

            if (tlVerificarLicencia)
            {

                LoadingLog(57, "", "", "Validando licencia ... ");

                // A failed subscription check returns false immediately, so addons, SetupAddons
                // and services are not loaded in that case.
                if (brinoria.ewbase.LICENCIAS._Validar_Licencia_Suscripcion(false))
                {
                    LoadingLog(57, "", "", "Ok" + Environment.NewLine);
                }
                else
                {
                    LoadingLog(57, "", "", "Fail" + Environment.NewLine); ;
                    _ErrorString = brinoria.ewbase.LICENCIAS._MensajeError;
                    return false;
                }

                // A message left by a successful validation is moved into _ErrorString and cleared
                // at its source without changing the result; the first Connect overload refuses to
                // show its login while _ErrorString is non-empty.
                if (!string.IsNullOrWhiteSpace(brinoria.ewbase.LICENCIAS._MensajeError))
                {
                    _ErrorString = brinoria.ewbase.LICENCIAS._MensajeError;
                    brinoria.ewbase.LICENCIAS._MensajeError = "";
                }
            }

			// The addon manager receives these library functions and values as a
			// FunctionsDependencies object instead of referencing them itself.
			var loFunctionsDependencies = new CallaBex.S50.Addons.FunctionsDependencies
			{
				GenerarChecksumOpciones = brinoria.functions.Clases.Criptografia.GenerarChecksumOpciones,
				GetSage50PathLibrerias = brinoria.functions.FUNCTIONS.GetSage50PathLibrerias,
				CodigoLicencia = brinoria.ewbase.LICENCIAS._CodigoLicencia,
				PluginActivo = brinoria.functions.FUNCTIONS._PluginActivo,
				CrearNotificacionWarning = brinoria.functions.FUNCTIONS.CrearNotificacionWarning
			};

			// Cargo addons 
			CallaBex.S50.Addons.AddonsController.Instance.AddonsManager._CargarAddOns(loFunctionsDependencies, !_lExternal_Entry);

			if (_lExternal_Entry)
				CallaBex.S50.Addons.AddonsController.Instance.AddonsManager._CargarAddons_WaitAll();


			// SetupAddons is constructed when it has not yet run, or when a group was recorded and
			// the current group differs. On the external entry nothing is constructed and the flag
			// stays false.
			if (!_garantizandoAddons || (!string.IsNullOrWhiteSpace(_cGrupo) && _cGrupo!=_cGrupoEmpresaActual))
            {

                if (!_lExternal_Entry)
                {
                    _garantizandoAddons = true;
                    // The work is done by constructing the object, which is not kept.
                    var loSetupAddons = new SetupAddons(true, false, false, true);
                }
            }

            // Recorded after the check, so the next call compares against the group used this
            // time.
            _cGrupo = _cGrupoEmpresaActual;

            LoadServices();


			return lbRetorno;
        }

        /// <summary>
        /// Takes the 4 characters at indexes 4 to 7 of DbComunes; for example, "ABCD1234XY" gives
        /// "1234". A name shorter than 8 characters makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string _cGrupoEmpresaActual => brinoria.db.DB.DbComunes.Substring(4, 4);

        /// <summary>
        /// Messages returned by _StateServiceForm are discarded, and the method always returns
        /// true.
        /// </summary>
        private static bool LoadServices()
        {
            string lcMessages = string.Empty;
            brinoria.functions.FUNCTIONS._StateServiceForm(ref lcMessages);
            return true;
        }


        /// <summary>
        /// Carga las librerías de informes (CallaBex.S50c.Reports*.dll) de la carpeta de librerías.
        /// Devuelve true si se ha cargado alguna.
        /// </summary>
        public static bool _Cargar_LibreriasReports()
        {
            bool lbRetorno = false;
            string lcPatron = "CallaBex.S50c.Reports";
            string lcDir = brinoria.functions.FUNCTIONS.GetSage50PathLibrerias();

            if (System.IO.Directory.Exists(lcDir))
            {
                System.IO.DirectoryInfo loDirectory = new System.IO.DirectoryInfo(lcDir);
                // Matches file names case-insensitively against the prefix, looking only at .dll
                // files directly in the folder.
                List<System.IO.FileInfo> loListaFile =
                    loDirectory.GetFiles("*.dll").Where(loFile => loFile.Name.ToLower().StartsWith(lcPatron.ToLower())).ToList();
                foreach (System.IO.FileInfo loFile in loListaFile)
                {
                    string lcFile = loFile.FullName;
                    System.Reflection.Assembly loAssembly = null;

                    try
                    {
                        // Carga sin bloqueo
                        loAssembly = System.AppDomain.CreateDomain(lcFile).Load(System.IO.File.ReadAllBytes(lcFile));
                    }
                    catch (Exception)
                    {
                        loAssembly = null;
                    }

                    // En caso de fallar la carga se hace la tradicional
                    if (loAssembly == null)
                    {
                        try
                        {
                            // Carga con bloqueo
                            loAssembly = System.Reflection.Assembly.LoadFrom(lcFile);
                        }
                        catch (Exception)
                        {
                            loAssembly = null;
                        }
                    }

                    if (loAssembly != null)
                    {

                        lbRetorno = true;
                    }
                }
            }

            return lbRetorno;
        }


        /// <summary>
        /// NOTIF :: Se recibe notificaciones generadas por licenciación
        /// </summary>
        public static void _RegisterNotifications()
        {

            // wc_ComunesPripal and wc_ComunesActual decide whether this terminal handles the
            // server's notifications. When the current name is not set, it is taken from the
            // COMUNES alias, stripping its brackets and ".dbo." suffix. For example, "[Foo].dbo."
            // becomes "FOO".
            var lcComunesPripal = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_ComunesPripal"));
            string lcComunesActual = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_ComunesActual"));
            if (string.IsNullOrWhiteSpace(lcComunesActual) && brinoria.db.DB._oAliasDB.TryGetValue("COMUNES", out lcComunesActual))
            {
                lcComunesActual = lcComunesActual.Replace("].dbo.", "").Replace("[", "").Trim().ToUpper();
            }

            if (!string.IsNullOrEmpty(lcComunesPripal.Trim()) && lcComunesActual != lcComunesPripal)
            {
                //Solo enviar una vez por servidor
                return;
            }

            // Notifications are read as XML files from LOGS\NOTIFICA under the server folder; when
            // the folder does not exist, nothing is done.
            string lcDir = brinoria.functions.FUNCTIONS._AddBS(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor")).Trim()) + "\\LOGS\\NOTIFICA";
            if (!System.IO.Directory.Exists(lcDir))
                return;

            var loDir = new System.IO.DirectoryInfo(lcDir);
            foreach (System.IO.FileInfo loFile in loDir.GetFiles("notifica*.xml"))
            {
                string lcFileXml = System.IO.Path.Combine(lcDir, loFile.Name);
                // A file that produced at least one notification is renamed with a leading
                // underscore, replacing any older renamed copy. The new name no longer matches
                // "notifica*.xml", so each file is processed once. Rename failures are logged and
                // the file stays for the next run.
                if (_RegisterNotificationXml(lcFileXml))
                {
                    string lcFileXmlNew = System.IO.Path.Combine(lcDir, "_" + loFile.Name);
                    try
                    {
                        if (System.IO.File.Exists(lcFileXmlNew))
                            System.IO.File.Delete(lcFileXmlNew);
                        System.IO.File.Move(lcFileXml, lcFileXmlNew);
                    }
                    catch (Exception loEx)
                    {
                        brinoria.db.DB.Registrar_Error(new Exception($"No se ha podido copiar fichero {lcFileXml} ({loEx.Message})."));
                    }
                }
            }
        }



        /// <summary>
        /// Converts the XML file into a DataTable and adds one notification per row whose categoria
        /// is non-blank, reading every other column only when it exists. The title is fixed for
        /// every row, whatever the nombre column holds. The method returns true if at least one
        /// notification was added, and false for a missing or unreadable file.
        /// </summary>
        private static bool _RegisterNotificationXml(string tcFile)
        {
            bool lbRetorno = false;
            bool lbRetorno1 = false;


            System.Data.DataTable loTable = new System.Data.DataTable();
            if (System.IO.File.Exists(tcFile))
            {
                lbRetorno = brinoria.functions.FUNCTIONS._Xml2Datatable(tcFile, ref loTable);
            }

            if (!lbRetorno || loTable == null)
                return false;

            foreach (System.Data.DataRow loRow in loTable.Rows)
            {
                string lcCategoria = "";
                string lcNombre = "";
                string lcDesc = "";
                string lcLib = "";
                string lcClase = "";
                string lcGeneraPermanente = "";
                bool lbPermanente = false;

                if (loTable.Columns.Contains("categoria"))
                {
                    lcCategoria = Convert.ToString(loRow["categoria"]);
                }

                if (loTable.Columns.Contains("nombre"))
                {
                    lcNombre = Convert.ToString(loRow["nombre"]);
                }

                if (loTable.Columns.Contains("descrip"))
                {
                    lcDesc = Convert.ToString(loRow["descrip"]);
                }

                if (loTable.Columns.Contains("libreria"))
                {
                    lcLib = Convert.ToString(loRow["libreria"]);
                }

                if (loTable.Columns.Contains("clase"))
                {
                    lcClase = Convert.ToString(loRow["clase"]);
                }

                if (loTable.Columns.Contains("permanente"))
                {
                    lcGeneraPermanente = Convert.ToString(loRow["permanente"]);
                    // Only the exact trimmed text "true", case-sensitive, makes the notification
                    // permanent.
                    if (!string.IsNullOrEmpty(lcGeneraPermanente.Trim()) && lcGeneraPermanente.Trim() == "true")
                        lbPermanente = true;
                }

                lcNombre = "Actualización de versión";
                string lcApp = string.Empty;
                string lcVersion = string.Empty;
                // Extracts the product and version from the description. For example, "...
                // actualización de Foo, versión 1.2" gives "Foo" and "1.2", and the description is
                // then rewritten in a standard form. If either part is missing, the original
                // description is kept.
                lcApp = RevisarLiveUpdateTexto(lcDesc, "actualización de ", ", versión");
                lcVersion = RevisarLiveUpdateTexto(lcDesc, ", versión ", "");

                if (!string.IsNullOrWhiteSpace(lcApp) && !string.IsNullOrWhiteSpace(lcVersion))
                    lcDesc = $"El servicio de Live Update ha detectado que existe la nueva versión {lcVersion.Trim()} de {lcApp.Trim()}.";

                if (!string.IsNullOrEmpty(lcCategoria.Trim()) && !string.IsNullOrEmpty(lcNombre.Trim()))
                {
                    brinoria.functions.Notifica._This._Add(lcCategoria, lcNombre, lcDesc, "", lcLib, lcClase, brinoria.functions.NotificaIconos.info, false, "", lbPermanente, false, "", false);
                    lbRetorno1 = true;
                }
            }

            return lbRetorno1;

        }


        /// <summary>
        /// Returns the text between the first occurrence of tcTextoIni and the first occurrence of
        /// tcTextoFin, or everything after tcTextoIni when tcTextoFin is blank. For example, with
        /// "actualización de Foo, versión 1.2" the start marker has length 17 and the end marker is
        /// at 20, so Substring(17, 3) gives "Foo". If the end marker comes first or a marker is
        /// absent, the result is empty.
        /// </summary>
        private static string RevisarLiveUpdateTexto(string tcTexto, string tcTextoIni, string tcTextoFin)
        {
            string lcRetorno = string.Empty;
            int lnIni = tcTexto.IndexOf(tcTextoIni);
            int lnFin = tcTexto.IndexOf(tcTextoFin);
			if (string.IsNullOrWhiteSpace(tcTextoFin))
			{
				if (lnIni >= 0) {
                    lcRetorno = tcTexto.Substring(lnIni + tcTextoIni.Length);
                }
            }
			else if (lnIni >= 0 && lnFin > lnIni)
            {
                var lnPos = lnIni + tcTextoIni.Length;
                var lnLen = lnFin - lnPos;
                lcRetorno = tcTexto.Substring(lnPos, lnLen);
            }

            return lcRetorno;
        }


        /// <summary>
        /// Revisa avisos pendientes de Live Update
        /// </summary>
        private static void RevisarLiveUpdate()
        {
            // The LiveUpdate object is built on the calling thread, and only _RevisarLiveUpdate
            // runs on the task, which is started and not awaited.
            var loLiveUpdate = new brinoria.ewbase.LiveUpdate(false);
            System.Threading.Tasks.Task loTask = new System.Threading.Tasks.Task(() =>
           {
               loLiveUpdate._RevisarLiveUpdate();
           });
            loTask.Start();
        }


        /// <summary>
        /// Inicia conexión sql. Es el entry point de conexión desde Store Procedure.
        /// </summary>
        /// <param name="tcPathEuroTerm"></param>
        /// <param name="tcUser"></param>
        /// <param name="tcPassword"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tlMuestraErrores"></param>
        /// <returns></returns>
        public static bool Connect(string tcPathEuroTerm, string tcUser, string tcPassword, string tcEmpresa = "", bool tlMuestraErrores = true)
        {
            // An existing connection string counts as already connected. The call returns true
            // without running start-up, optionally telling the user.
            if (!string.IsNullOrWhiteSpace(brinoria.db.DB.Conexion))
            {
                if (tlMuestraErrores)
                    brinoria.functions.FUNCTIONS._MessageBox($"Ya está conectado a {lcNameProd}.", $"Conexión a {lcNameProd}", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                return true;
            }

            bool lbRetorno = false;

            // A blank or missing terminal folder skips everything and falls through to the failure
            // handling with lbRetorno false.
            if (!string.IsNullOrWhiteSpace(tcPathEuroTerm) && System.IO.Directory.Exists(tcPathEuroTerm))
            {
                try
                {
                    _frmSplash = new Forms.frmSplash();
                    _cPathInicio = tcPathEuroTerm;

					// Runs the full interactive start-up for the given folder. Exceptions thrown
					// by ConnectSqlPass inside it are caught below and turned into _ErrorString.
					if (_main_Sage_50())
                    {

                        brinoria.db.DB._SetTimeCacheTo(0);
                        brinoria.usuario.Forms.frmLogin loFrmLogin = new brinoria.usuario.Forms.frmLogin();

                        // The company setter may not accept the code; reading it back and
                        // comparing detects that, and appends a message to _ErrorString.
                        if (!string.IsNullOrWhiteSpace(tcEmpresa))
                        {
                            loFrmLogin._Empresa = tcEmpresa;
                            if (loFrmLogin._Empresa != tcEmpresa)
                            {
                                _ErrorString = _ErrorString + $"No se ha podido asignar la empresa \"{tcEmpresa}\"." + Environment.NewLine + $"¿Puede ser que la empresa no exista?";
                            }
                        }

                        // Any text in _ErrorString, including one left by an earlier step, stops
                        // the login here, and that text is shown as the failure.
                        if (string.IsNullOrWhiteSpace(_ErrorString))
                        {
                            System.Windows.Forms.DialogResult loDr = System.Windows.Forms.DialogResult.Cancel;

                            // Without both a user and a password, the login form is shown
                            // interactively; otherwise _CheckLogin validates them without showing
                            // the form.
                            if (string.IsNullOrWhiteSpace(tcUser) || string.IsNullOrWhiteSpace(tcPassword))
                            {
                                loDr = loFrmLogin.ShowDialog();
                            }
                            else
                            {
                                loDr = loFrmLogin._CheckLogin(tcUser, tcPassword);
                            }

                            lbRetorno = (loDr == System.Windows.Forms.DialogResult.OK);
                        }
                    }

                }
                catch (Exception loEx)
                {
                    lbRetorno = false;
                    _ErrorString = loEx.Message;
                }

            }

            // On failure the connection string is cleared, so a later Connect call is not treated
            // as already connected.
            if (!lbRetorno)
            {
                brinoria.db.DB.Conexion = "";

                if (tlMuestraErrores)
                {
                    var lcErrorstr = _ErrorString;

                    if (string.IsNullOrWhiteSpace(lcErrorstr))
                        lcErrorstr = "Usuario o contraseña incorrectos.";

                    System.Windows.Forms.MessageBox.Show(lcErrorstr, $"Conexión a {lcNameProd}", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                brinoria.global.EW_GLOBAL._CodiPerfilCarregat = ".predet";
            }

            return lbRetorno;
        }

        /// <summary>
        /// Inicia conexión sql. Es el entry point de conexión desde Store Procedure.
        /// </summary>
        /// <param name="tcInstancia"></param>
        /// <param name="tcUser"></param>
        /// <param name="tcPassword"></param>
        /// <param name="tcBDComunes"></param>
        /// <param name="tcEmpresaGuid"></param>
        /// <param name="tlMuestraErrores"></param>
        /// <returns></returns>
        public static bool Connect(string tcInstancia, string tcUser, string tcPassword, string tcBDComunes, string tcEmpresaGuid, bool tlMuestraErrores = true)
        {
            // Cálculo del path de entrada
            System.UriBuilder lcCodeBase = new System.UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            // The terminal folder is the parent of the folder holding this assembly, with the URI
            // unescaped. For example, "<root>\bin\x.dll" gives "<root>\", and its config.ini
            // supplies the [SERVIDOR] folder.
            string lcPath = Uri.UnescapeDataString(lcCodeBase.Path);
            lcPath = System.IO.Path.GetDirectoryName(lcPath);

            string lcFolder = string.Empty;

            if (!string.IsNullOrWhiteSpace(lcPath))
            {
                lcPath = System.IO.Directory.GetParent(lcPath).FullName;

                if (!string.IsNullOrWhiteSpace(lcPath))
                {
                    lcPath = brinoria.functions.FUNCTIONS._AddBS(lcPath);
                    lcFolder = brinoria.functions.FUNCTIONS._AddBS(brinoria.functions.FUNCTIONS.LeerConfigIni("[SERVIDOR]", lcPath));
                }
            }

            // The fields are updated only when both paths were found; otherwise earlier values
            // stay.
            if (!string.IsNullOrWhiteSpace(lcPath) && !string.IsNullOrWhiteSpace(lcFolder))
            {
                _cPathInicio = lcPath;
                _cRutaServ = lcFolder;
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_pathinicio", _cPathInicio);
            }


            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", true);

            if (!string.IsNullOrWhiteSpace(brinoria.db.DB.Conexion))
            {
                if (tlMuestraErrores)
                    brinoria.functions.FUNCTIONS._MessageBox($"Ya está conectado a {lcNameProd}.", $"Conexión a {lcNameProd}", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                return true;
            }

            bool lbRetorno = false;

            // All four connection values are required. If any is blank, nothing is attempted,
            // lbRetorno stays false, and the call reports failure.
            if (!string.IsNullOrWhiteSpace(tcInstancia) && !string.IsNullOrWhiteSpace(tcUser) && !string.IsNullOrWhiteSpace(tcPassword) && !string.IsNullOrWhiteSpace(tcBDComunes))
            {
                // Credentials are used exactly as passed, with no cfgclisrv.xml lookup and no
                // password transform, and always with SQL authentication.
                _cComunes = tcBDComunes;
                _cUser = tcUser;
                _cPassword = tcPassword;
                _cIp = tcInstancia;

                try
                {
                    lbRetorno = ConnectSqlPass(_cComunes, false);
                }
                catch (Exception loEx)
                {
                    lbRetorno = false;
                    _ErrorString = $"No se ha podido conectar a la base de datos. " + loEx.Message;
                }


                if (lbRetorno)
                {
                    // The results of the licence load and validation are not checked here.
                    RegisterTypesDependencyInjector();

                    brinoria.ewbase.LICENCIAS._ObtenerLicenciaActual();
                    brinoria.ewbase.LICENCIAS._Validar_Licencia_Suscripcion(false);

                    string lcEmpresa = "";
                    System.Data.DataTable loEmpresas = new System.Data.DataTable();
                    // First searches for the company by GUID in the current EMPRESA database;
                    // SQLString formats the GUID as a SQL literal.
                    if (brinoria.db.DB.SQLExec($"SELECT codigo FROM {brinoria.db.DB.SQLDatabase("EMPRESA")} WHERE guid_id = {brinoria.db.DB.SQLString(tcEmpresaGuid, 0, ' ', false)}", ref loEmpresas) && loEmpresas.Rows.Count > 0 && !string.IsNullOrWhiteSpace(loEmpresas.Rows[0]["codigo"].ToString()))
                    {
                        lcEmpresa = loEmpresas.Rows[0]["codigo"].ToString();
                        lbRetorno = brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.CargarDiccionarios(lcEmpresa);
                        if (!lbRetorno)
                        {
                            _ErrorString = "No se han podido cargar los diccionario de variables globales.";
                        }
                    }
                    else
                    {
                        // If the company is not found, it tries each exercise year from newest to
                        // oldest. For each year it switches wc_any and the management database and
                        // reloads the dictionaries before repeating the search. It stops at the
                        // first year where the company is found and its dictionaries load.
                        string lcSql = $"SELECT [any] AS ano FROM {brinoria.db.DB.SQLDatabase("COMUNES", "ejercici")} ORDER BY [any] DESC ";
                        System.Data.DataTable loAnos = new System.Data.DataTable();
                        if (brinoria.db.DB.SQLExec(lcSql, ref loAnos) && loAnos.Rows.Count > 0)
                        {
                            lbRetorno = false;
                            foreach (System.Data.DataRow loRow in loAnos.Rows)
                            {
                                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", System.Convert.ToString(loRow["ano"]).Trim());
                                brinoria.db.DB.SQLPredeterminarGestion(System.Convert.ToString(loRow["ano"]).Trim());
                                brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.ReCargarDiccionarios();

                                if (brinoria.db.DB.SQLExec($"SELECT codigo FROM {brinoria.db.DB.SQLDatabase("EMPRESA")} WHERE guid_id = {brinoria.db.DB.SQLString(tcEmpresaGuid, 0, ' ', false)}", ref loEmpresas) && loEmpresas.Rows.Count > 0 && !string.IsNullOrWhiteSpace(loEmpresas.Rows[0]["codigo"].ToString()))
                                {
                                    lcEmpresa = loEmpresas.Rows[0]["codigo"].ToString();
                                    lbRetorno = brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.CargarDiccionarios(lcEmpresa);
                                    if (!lbRetorno)
                                    {
                                        _ErrorString = "No se han podido cargar los diccionario de variables globales.";
                                    }

                                    if (lbRetorno)
                                    {
                                        break;
                                    }
                                }
                            }

                            // When no year yields the company, the GUID message replaces any
                            // dictionary error set inside the loop.
                            if (!lbRetorno)
                            {
                                _ErrorString = $"No se ha encontrado ninguna empresa con el GUID \"{tcEmpresaGuid}\".";
                                lbRetorno = false;
                            }
                        }
                        else
                        {
                            _ErrorString = $"No se ha encontrado ninguna empresa con el GUID \"{tcEmpresaGuid}\".";
                            lbRetorno = false;
                        }
                    }


                    if (lbRetorno)
                    {
                        string lcAnyo = System.Convert.ToString(brinoria.db.DB.Ejercicio_EW).Trim();

                        if (!string.IsNullOrWhiteSpace(lcAnyo))
                        {
                            var lcAliasEjercicio = string.Empty;
                            lcAnyo = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));

                            if (!brinoria.db.DB._oAliasDB.TryGetValue(lcAnyo, out lcAliasEjercicio))
                                lcAnyo = System.Convert.ToString(brinoria.db.DB.Ejercicio_EW).Trim();


                            brinoria.db.DB.SQLPredeterminarGestion(Convert.ToString(lcAnyo));
                        }

                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_pathinicio", _cPathInicio);
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _cRutaServ);

                        // The user is always SUPERVISOR on this path, and the terminal-specific
                        // globals are set blank or false.
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SUPERVISOR");
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", lcEmpresa);
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_cajatpv", "");
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_concomunes", _cComunes);
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", lcAnyo);
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_operariotpv", "");
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_ewlicencia", "");
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usergraf", "");
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_sql_log", "");
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_prueva", false);
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("formvfp", "");
                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_EsEjecutable", _lEsEjecutable);

                        brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", true);


                        // A failure to load the module dictionary only records a message; the
                        // connection still counts as successful.
                        if (!brinoria.ewbase.LICENCIAS._CargarDiccionarioModulos(false))
                        {
                            _ErrorString = "No se ha podido cargar el diccionario de módulos.";
                        }

                        // The company object is rebuilt from wc_empresa, and _EmpresaAsignada is
                        // raised with it as the sender.
                        brinoria.global.EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")));
                        var loEmpresaAsignada = main_s50._EmpresaAsignada;
                        if (loEmpresaAsignada != null)
                        {
                            loEmpresaAsignada(brinoria.global.EW_GLOBAL._Empresa, null);
                        }

                    }

                }
            }


            if (!lbRetorno)
            {
                brinoria.db.DB.Conexion = "";

                if (tlMuestraErrores)
                {
                    var lcErrorstr = _ErrorString;

                    if (string.IsNullOrWhiteSpace(lcErrorstr))
                        lcErrorstr = "Error realizando conexión a base de datos.";

                    System.Windows.Forms.MessageBox.Show(lcErrorstr, $"Conexión a {lcNameProd}", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                brinoria.global.EW_GLOBAL._CodiPerfilCarregat = ".predet";
            }

            return lbRetorno;
        }

        /// <summary>
        /// Muestra ventana de escritorio de Sage50. Es el entry point de visualización.
        /// </summary>
        public static void _Show()
        {
            // The window is maximised unless it reports automatic mode. ShowDialog blocks the
            // caller until it is closed.
            Forms.frmPrincipal loFormPrin = new Forms.frmPrincipal(true);
            if (!loFormPrin._lFormAutomatico)
            {
                loFormPrin.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
            loFormPrin.Icon = brinoria.images.Properties.Resources.Callevanode;
            loFormPrin.ShowDialog();
        }


        /// <summary>
        /// Inicia carga de clases relacionadas con el DependencyInjector de Unity. Hay coordinación con los addOns, y es importante esa conexión genérica.
        /// </summary>
        public static void RegisterTypesDependencyInjector()
        {
            // A new registrar is built on every call. The method is called from _main_Sage_50,
            // from the external entry and from the second Connect overload.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
        }

        /// <summary>
        /// Uses tcEmpresa, or the [EMPRESA] key of config.ini when it is empty, and returns the
        /// code given by _ExisteEmpresa. When the input was blank or the code changed, [EMPRESA] is
        /// rewritten. For example, if config.ini has X and _ExisteEmpresa returns Y, Y is saved and
        /// returned.
        /// </summary>
        private static string ObtenerEmpresa(string tcEmpresa)
        {
            string lcEmpresa = "";
            if (string.IsNullOrEmpty(tcEmpresa))
            {
                lcEmpresa = brinoria.functions.FUNCTIONS.LeerConfigIni("[EMPRESA]");
            }
            else
            {
                lcEmpresa = tcEmpresa;
            }

            string lcEmpresaOld = lcEmpresa;
            string lcEmpresaNew = brinoria.functions.FUNCTIONS._ExisteEmpresa(lcEmpresa);

            if (string.IsNullOrWhiteSpace(lcEmpresa) || lcEmpresaOld != lcEmpresaNew)
            {
                brinoria.functions.FUNCTIONS._GuardarConfigIni("[EMPRESA]", lcEmpresaNew, _cPathInicio);
            }

            return lcEmpresaNew;
        }

        public delegate void _OnEmpresaAsignadaHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised with the current company object as the sender and null event args.
        /// </summary>
        public static event _OnEmpresaAsignadaHandler _EmpresaAsignada;
        /// <summary>
        /// Connects with the static credentials, returning true on the first success. A
        /// connection-type error sets _ErrorString and throws. An authentication error with SQL
        /// authentication, outside the external entry, opens the password form and retries with the
        /// new password; the retry's result is not checked, and true is returned. Any other error,
        /// or a cancelled form, returns false with a message.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private static bool ConnectSqlPass(string tcComunes, bool tlAuthWin, string tcAlias = "zallavia")
        {
            bool lbOK = true;
            brinoria.nortatro.ConexionSQL loConnSql = new brinoria.nortatro.ConexionSQL();
            loConnSql._cIp = _cIp;
            loConnSql._cUser = _cUser;
            loConnSql._cPassword = _cPassword;
            loConnSql._cComunes = tcComunes;
            loConnSql._lAuthWin = tlAuthWin;
            loConnSql._cAlias = tcAlias;
            loConnSql._lExternal_Entry = _lExternal_Entry;

            if (loConnSql.ConectarSQL())
            {
                return true;
            }

            lbOK = false;

            if (loConnSql._TipoError == brinoria.ewbase.TipoErrorConexion.Conexion)
            {

                _ErrorString = $"Hay un problema para conectar con la base de datos y no se puede entrar a Sage 50." + Environment.NewLine + Environment.NewLine +
                     $"Reinicia el servidor y el terminal desde el que estás accediendo para resolver la incidencia." + Environment.NewLine + Environment.NewLine +
                     $"Detalle error: " + loConnSql._MensajeError;


				throw new Exception(_ErrorString);
            }
            else if (loConnSql._TipoError == brinoria.ewbase.TipoErrorConexion.Autenticacion)
            {

                if (!_lExternal_Entry && !tlAuthWin)
                {
                    brinoria.formul.Clases.PasswordSql loPass = new brinoria.formul.Clases.PasswordSql(loConnSql, brinoria.formul.Clases.PasswordSql._ePasswordAction.Entrar);
                    // The connection string and common database are assigned from the failed
                    // attempt before the form opens, and they stay set even if the user cancels.
                    brinoria.db.DB.Conexion = loConnSql.BuildConnectionString();
                    brinoria.db.DB.DbComunes = tcComunes;

                    loPass._Show();
                    lbOK = loPass._Changed;

                    if (lbOK)
                    {
                        // The new password is kept in both the static field and the connection
                        // object, so the retry below and later connections use it.
                        _cPassword = loPass._PasswordNew;
                        loConnSql._cPassword = _cPassword;
                    }
                }
            }
            else
            {
                _ErrorString = $"No ha sido posible realizar la conexión con el servidor de datos." + Environment.NewLine + Environment.NewLine +
                    "Detalle error: " + loConnSql._MensajeError;

                return false;
            }

            if (!lbOK)
            {
                _ErrorString = $"No ha sido posible realizar la conexión con el servidor de datos.";
                return false;
            }

            loConnSql.ConectarSQL();
            return true;
        }

        #endregion
    }
}
