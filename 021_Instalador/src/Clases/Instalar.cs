/*
 * Runs a full installation, or an addon-only installation, on a background worker and reports
 * progress as it goes. Start picks the path. The application path runs a fixed chain of steps
 * joined by short-circuit ANDs: checks, download, unzip, locating the source, installing and
 * configuring SQL Server, server and terminal, services, and final tasks. The steps share state
 * through the instance fields and the static Params object. Several steps rely on paths set by
 * earlier ones, so their order matters. Every non-empty assignment to _TextStep advances the step
 * counter and reports a percentage. In automatic mode that percentage is also written to a result
 * file that external callers read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Net;
using System.Timers;
using Criptografia;
using Instalador.ClasesInstalar;
using Instalador.Properties;
using Instalador.Servicios;
using Microsoft.Win32;
using static Instalador.Clases.Functions;

namespace Instalador.Clases
{
    /// <summary>
    /// One instance runs one installation. Fields set by earlier steps (temp folder, source folder,
    /// install folder, log file) are read by later steps, so a new run should use a new instance or
    /// reset these fields.
    /// </summary>
    public class Instalar
    {
        #region Declaraciones
        /// <summary>
        /// Worker used for ReportProgress; it stays null until Start assigns it, and
        /// ActualizarBarraProgreso reports nothing while it is null.
        /// </summary>
        BackgroundWorker _oWorkerInstal;
        /// <summary>
        /// Denominator for the percentage in ActualizarBarraProgreso; InstalarAplicacion sets it to
        /// 26 and InstalarAddon sets it to 1.
        /// </summary>
        int _TotalSteps;
        /// <summary>
        /// Count of non-empty _TextStep assignments so far; because download, unzip and SQL
        /// callbacks also assign _TextStep, it can exceed _TotalSteps, which is why the percentage
        /// is capped at 100.
        /// </summary>
        int _StepActual;
        /// <summary>
        /// Name returned by _GetEjecutableName, filled in CreateLogFile and only written to the log
        /// here.
        /// </summary>
        string _FileExe = "";
        /// <summary>
        /// Full path of the downloaded archive, filled by reference in DownloadCd and then passed
        /// to the size check and to the decompressor.
        /// </summary>
        string _FileCd = "";
        /// <summary>
        /// Folder that holds the installation source; CheckPathCd, CheckFiles, DecompressCd and
        /// GetRutaCd each may set it, and GetRutaCd may move it one level down.
        /// </summary>
        string _FolderCd = "";
        /// <summary>
        /// Temporary working folder under the user temp path, recreated by CreateFolder; the
        /// archive, config.xml and, when no log folder is configured, the log live here.
        /// </summary>
        string _FolderTmp = "";
        /// <summary>
        /// Target installation folder chosen in GetRutaInstall, with the trailing separator added
        /// there; OpenApplication and the final steps build paths from it.
        /// </summary>
        string _FolderInstall = "";
        /// <summary>
        /// Marker file inside the temp folder; its age decides in CheckFiles whether an earlier
        /// download can be reused, and ProcesosFinales deletes it after a failed run.
        /// </summary>
        readonly string _FileConfig = "config.xml";
        /// <summary>
        /// Progress and result file under the common application data folder; it is deleted in
        /// CreateLogFile, rewritten on each step in automatic mode and written a last time in
        /// ProcesosFinales.
        /// </summary>
        readonly string _resultFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Sage", "Callevan", "instalar.xml");
        /// <summary>
        /// Edition code as the string form of the OpcionSabor number; GetFileCd overwrites it, and
        /// CheckFiles syncs it with Params._Sabor in one direction or the other.
        /// </summary>
        string _TipoSabor = Params._Sabor;
        /// <summary>
        /// Starts true; CheckPathCd or a reusable temp folder in CheckFiles clears it, and then
        /// DownloadCd and DecompressCd are skipped.
        /// </summary>
        bool _DownLoad = true;
        /// <summary>
        /// Used as the expected folder count when the unzip progress is estimated: 85 folders found
        /// gives 85 * 100 / 170 = 50 %.
        /// </summary>
        readonly int _TotalFolders = 170; // Total de subcarpetas en la carpeta Callevan
        /// <summary>
        /// Snapshot of text, step and total taken by GuardarProgreso, in that order, and read back
        /// by index in RestaurarProgreso.
        /// </summary>
        List<object> _lstProgreso = new List<object>();
        /// <summary>
        /// Set only when InstalarSqlserver actually runs the SQL installer; ConfigurarSqlserver
        /// uses it to decide the memory setup and skips that setup while it is null.
        /// </summary>
        Sqlserver _oSqlServer;

        /// <summary>
        /// Holds the last message passed to ShowMessageError; a later error replaces an earlier
        /// one, and ProcesosFinales logs it and writes it to the result file.
        /// </summary>
        public string _MsgError = "";
        string _cTextStep = "";
        /// <summary>
        /// Null or empty values are ignored entirely: they neither change the text nor advance the
        /// step counter. Any other value, even the same text again, advances the counter once and
        /// reports progress.
        /// </summary>
        public string _TextStep
        {
            get { return _cTextStep; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _cTextStep = value;
                    ActualizarBarraProgreso();
                }
            }
        }
        /// <summary>
        /// Path of the log file chosen in CreateLogFile; every _SaveLog call in this class writes
        /// to it.
        /// </summary>
        public string _logFile = "";
        /// <summary>
        /// Set only at the end of InstalarAplicacion, as the negation of the chain's result; the
        /// addon path leaves it untouched.
        /// </summary>
        public bool _ExisteError;
        public bool _Instalando;
        public string _FileExeVersion = string.Empty;
        #endregion

        #region Start
        /// <summary>
        /// Sets the update type to Total before any step runs, because InstalarServicios later
        /// passes Params._TipoActualizacion to VerificarInstalables. _Instalando is true only while
        /// the chosen path runs. The return value is the result of that path.
        /// </summary>
        public bool Start(BackgroundWorker toWorker)
        {
            bool lOk = false;

            _Instalando = true;
            _StepActual = 0;
            Params._TipoActualizacion = TipoActualizacion.Total;
            _oWorkerInstal = toWorker;

            if (Params._Modo != OpcionInstal.Addon)
                lOk = InstalarAplicacion();
            else
                lOk = InstalarAddon();
            
            _Instalando = false;
            return lOk;
        }
        /// <summary>
        /// Launches the terminal executable once an installation has chosen _FolderInstall. It
        /// returns false when no folder was chosen. In terminal mode the install folder is itself
        /// the terminal folder. In any other mode the executable is in the terminal subfolder.
        /// </summary>
        public bool OpenApplication()
        {
            string lcRuta = "";
            string lcFile = "";

            if (string.IsNullOrEmpty(_FolderInstall))
                return false;

            if (Params._Modo != OpcionInstal.Terminal)
                lcRuta = Path.Combine(_FolderInstall, Params._Carpetaterminal);
            else
                lcRuta = _FolderInstall;
            lcFile = Path.Combine(lcRuta, "sage50.exe");

            return _ExecuteAplication(lcRuta, lcFile);
        }
        #endregion

        #region Instalar App
        /// <summary>
        /// Runs the steps in a fixed order. Each step is joined with &amp;&amp;, so after the first
        /// failure none of the later steps run. ProcesosFinales always runs, and it receives the
        /// final result. The steps depend on each other: CheckFiles decides _DownLoad, GetRutaCd
        /// needs _FolderCd, and GetRutaInstall repoints Params._Rutainstall to the source folder.
        /// The SQL, library and native client steps read that repointed path.
        /// </summary>
        private bool InstalarAplicacion()
        {
            bool lOk = true;
            bool lExiste = false;

            // Counts the non-empty _TextStep assignments on the main path, so the bar runs from
            // 1/26 upwards. Callback updates push the count further, which is why
            // ActualizarBarraProgreso caps it.
            _TotalSteps = 26;
            // lExiste records whether the temp folder was already there before this run;
            // CheckFiles needs that to decide whether there is an earlier download to inspect.
            lOk = CreateFolder(out lExiste);
            lOk = lOk && CreateLogFile();

            // 1
            lOk = lOk && CheckUser();
            lOk = lOk && Requisits();
            lOk = lOk && CheckFramework();
            lOk = lOk && CheckPrograms();
            lOk = lOk && CheckFiles(lExiste);

            // A non-short-circuit & is used, but both operands are plain bools, so the result is
            // the same; the download and unzip run only when no local source or reusable temp copy
            // was found and all earlier checks passed.
            if (_DownLoad & lOk)
            {
                lOk = lOk && DownloadCd();
                lOk = lOk && DecompressCd();
            }

            lOk = lOk && GetRutaCd();
            lOk = lOk && GetRutaInstall();

            // 10
            lOk = lOk && InstalarSqlserver();
            lOk = lOk && ConfigurarSqlserver();

            lOk = lOk && InstalarServer();
            lOk = lOk && InstalarTerminal();
            lOk = lOk && InstalarServidorDemo();
            lOk = lOk && UpdateRelease();
            lOk = lOk && InstalarAfter();
            lOk = lOk && InstalarServicios();
            lOk = lOk && InstalarSqlNativeClient();
            lOk = lOk && LiveUpdate();

            // Runs whether or not the chain succeeded. It writes the final result file and cleans
            // up after a failure.
            ProcesosFinales(lOk);
            _ExisteError = !lOk;

            return lOk;
        }
        #endregion

        #region Instalar Addon
        /// <summary>
        /// The addon path skips every check and install step and hands the work to
        /// InstalarAddonsDirecto. Its result, and the errors and progress it reports, come back
        /// through the handlers hooked up by ClaseEventos. Logs go to a LOGS folder under the
        /// server route.
        /// </summary>
        private bool InstalarAddon()
        {
            bool lOk = true;

            // rutas
            _TotalSteps = 1;
            // The out value of CreateFolder lands in lOk, which is then not read; the addon result
            // comes only from _InstalarAddons.
            CreateFolder(out lOk);

            Params._RutaLogs = Path.Combine(Params._Rutaservidor, "LOGS");
            CreateLogFile();

            InstalarAddonsDirecto oClase = new InstalarAddonsDirecto();
            ClaseEventos(oClase);
            return oClase._InstalarAddons();
        }
        #endregion

        #region Instalar servidor
        /// <summary>
        /// Terminal-only installs have no server part, so the step counts as done. The progress
        /// state is saved before the server installer runs and restored after it. This keeps the
        /// main bar on its own count even though the installer reports its own percentages.
        /// </summary>
        private bool InstalarServer()
        {
            if (Params._Modo == OpcionInstal.Terminal)
                return true;

            // para asegurarnos que no saque mensajes del progreso
            GuardarProgreso();

            InstalarServer oClase = new InstalarServer();
            ClaseEventos(oClase);
            bool lOk = oClase._InstalServer();

            // por si hay actualizacion de los ficheros y pone las barras al 33 % otra vez
            RestaurarProgreso();
            return lOk;
        }
        #endregion

        #region Instalar terminal
        /// <summary>
        /// Runs in every mode. Errors and progress from InstalarTerminal reach this class through
        /// the ClaseEventos handlers.
        /// </summary>
        private bool InstalarTerminal()
        {
            InstalarTerminal oClase = new InstalarTerminal();
            ClaseEventos(oClase);
            return oClase._InstalarTerminal();
        }
        #endregion

        #region Empresa demo
        /// <summary>
        /// Installs the demo company only when it was requested and the mode is not terminal. After
        /// a successful demo install it connects again through the terminal route, and the step's
        /// result is the result of that connection.
        /// </summary>
        private bool InstalarServidorDemo()
        {
            if (!Params._EmpresaDemo)
                return true;
            if (Params._Modo == OpcionInstal.Terminal)
                return true;

            InstalarServerDemo oClase = new InstalarServerDemo();
            ClaseEventos(oClase);
            if (!oClase._InstalServerDemo())
                return false;

            // establecemos la cadena de conexion por si existe una actualizacion con cambios en el fichero sage50.exe
            return main_s50._Connect_Sage50(Params._Rutaterminal, "", "");
        }
        #endregion

        #region ClaseEventos
        /// <summary>
        /// Sends errors from a helper to ShowMessageError and the log, and sends its progress to
        /// the log and the bar, as each event's flags direct. Each call adds handlers to a freshly
        /// created helper, so no handler is attached twice.
        /// </summary>
        private void ClaseEventos(VerificarBase loClase)
        {
            loClase._Error += new VerificarBase.Delegar_Error(_Verificarbase__Error);
            loClase._Progreso += new VerificarBase.Delegar_Progreso(_Verificarbase__ProgresoLog);
        }
        #endregion

        #region Requisitos mínimos
        /// <summary>
        /// Fails the chain when the minimum requirements check for installation mode does not pass,
        /// and keeps the checker's message as _MsgError.
        /// </summary>
        private bool Requisits()
        {
            _TextStep = "Comprobando requisitos mínimos ...";
            _SaveLog(_logFile, _TextStep, false, true);
            MinRequirementsConsulta lo = new MinRequirementsConsulta();
            if (!lo._CheckRequisits(ModoUso.Instalacion))
            {
                ShowMessageError(lo._MsgError);
                return false;
            }

            return true;
        }
        #endregion

        #region CheckFramework
        /// <summary>
        /// Makes sure .NET Framework 3.5 is present and, if it is not, enables it as a Windows
        /// feature. If enabling needs a reboot, ActivarFramework returns false, which stops the
        /// chain with a message asking for a restart.
        /// </summary>
        private bool CheckFramework()
        {
            bool lOk = false;
            bool lInsFrameworkVersion = false;

            _TextStep = "Comprobando .NET Framework ...";
            _SaveLog(_logFile, _TextStep, false, true);

            // 3.5
            if (_CheckFramework("v3.5"))
            {
                _SaveLog(_logFile, ".NET Framework 3.5 está instalado", false, true);
            }
            else
            {
                _TextStep = "Instalando .NET Framework versión 3.5  ...";
                _SaveLog(_logFile, _TextStep, false, true);
                if (!ActivarFramework("NetFx3"))
                    return false;
            }

            // 4.8
            lOk = CheckFrameworkVersion();
            if (lInsFrameworkVersion)
            {
                _MsgError = "Se ha instalado .NET Framework versión 3.5. Es necesario reiniciar el ordenador y volver a ejecutar el proceso de instalación.";
                return false;
            }
            return lOk;
        }
        /// <summary>
        /// Writes that .NET Framework 4.8 is installed to the log and always returns true.
        /// </summary>
        private bool CheckFrameworkVersion()
        {
            _SaveLog(_logFile, ".NET Framework 4.8 está instalado", false, true);
            return true;
        }
        /// <summary>
        /// Enables an optional Windows feature through the Sqlserver helper, giving it the log file
        /// and the source folder; the helper's text progress is routed into _TextStep. A required
        /// reboot is treated as a failure so that the rest of the install waits for the restart.
        /// </summary>
        private bool ActivarFramework(string tcCar)
        {
            bool lRebootRequired = false;
            Sqlserver oSql = new Sqlserver(_oWorkerInstal);
            oSql._logFile = _logFile;
            oSql._RutaCd = _FolderCd;
            oSql._Mostrar_Progreso_Async += new Sqlserver._Mostrar_Progreso(LoSql__Mostrar_Progreso_Async);
            if (!oSql._ActivarCaracteristicaWindows(tcCar, out lRebootRequired))
            {
                ShowMessageError(oSql._MsgError);
                return false;
            }

            if (lRebootRequired)
                _MsgError = "Se ha instalado .NET Framework versión 3.5. Es necesario reiniciar el ordenador y volver a ejecutar el proceso de instalación.";
            return !lRebootRequired;
        }
        #endregion

        #region CheckPrograms
        /// <summary>
        /// If the named SQL Server component is found in the installed programs, it is uninstalled
        /// through its MSI and looked up again. The step fails, with instructions for the user,
        /// only if the component is still present after the uninstall.
        /// </summary>
        private bool CheckPrograms()
        {
            string lcKeyUninstal = string.Empty;
            string lcFileMSI = string.Empty;

            _TextStep = "Comprobando SQLSERVER ...";
            _SaveLog(_logFile, "Comprobando Microsoft SQL Server", false, true);

            // NOTA: la aplicación no instala un componente porque ha dado problemas cuando al instalar ponemos la ut de parámetros
            if (_GetProgramInstalled("Microsoft SQL Server Data-Tier Application Framework", ref lcKeyUninstal, ref lcFileMSI))
            {
                // desinstalamos el componente
                _SaveLog(_logFile, "Revisando componente Microsoft SQL Server", false, true);

                _UninstallMSI(lcFileMSI);

                // volvemos a comprobar si está instalado
                if (_GetProgramInstalled("Microsoft SQL Server Data-Tier Application Framework", ref lcKeyUninstal, ref lcFileMSI))
                {
                    string lMessage = "No se ha podido desinstalar el componente 'Microsoft SQL Server Data-Tier Application Framework (x86) - es-ES'" + Environment.NewLine +
                        "Para poder realizar la instalación debería desinstalar este componente y reiniciar el ordenador. Puede hacerlo desde el apartado 'Agregar o quitar programas' de Windows.";
                    ShowMessageError(lMessage);
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region CheckFiles
        /// <summary>
        /// Decides where the installation source will come from. First the edition is worked out.
        /// Then a local source folder (see CheckPathCd) wins outright. With no temp folder left
        /// from an earlier run there is nothing to check. Otherwise the age of config.xml decides
        /// whether the temp folder is wiped or its unpacked Callevan folder is reused without a new
        /// download. The method always returns true.
        /// </summary>
        private bool CheckFiles(bool tlExiste)
        {
            string lcFileCd = string.Empty;

            _TextStep = "Comprobando instalaciones anteriores ...";
            bool lbRemove = false;

            // Called only for its side effect of setting _TipoSabor from the detected edition; the
            // archive name and edition description are not used here.
            GetFileCd(out lcFileCd);

            // comprobamos lo que se instala
            if (_GetTypeInstal() == TipoInstal.Normal)
            {
                // In a normal install the edition already chosen in Params wins over what
                // GetFileCd just detected; in other install types the detected value is copied
                // into Params instead.
                _TipoSabor = Params._Sabor;
            }
            else
            {
                // en varios pasos obtenemos el sabor. Desde la descarga del fichero de configuración hasta aquí
                // al no llegar a este proceso cuando es automatico, quedaba el valor que se había descargado
                Params._Sabor = _TipoSabor;
            }

            if (CheckPathCd())
                return true;

            // no hay nada que revisar
            if (!tlExiste)
                return true;

            // comprobamos la version del fichero de configuración
            string lcFileVersion = Path.Combine(_FolderTmp, _FileConfig);
            // A missing config.xml means the earlier run did not leave a usable download. The file
            // is also removed after a failed run (see ProcesosFinales), so a failed run always
            // forces a fresh download.
            if (!File.Exists(lcFileVersion))
            {
                lbRemove = true;
            }
            else
            {
                DateTime ldFecha;
                ldFecha = File.GetLastWriteTime(lcFileVersion);
                // The copy is reused only if it is at most two hours old; for example, a
                // config.xml written 3 hours ago gives 3 > 2 and the temp folder is wiped.
                if ((DateTime.Now - ldFecha).TotalHours > 2)
                    lbRemove = true;
            }


            // eliminamos el directorio temporal y todo su contenido
            if (lbRemove)
            {
                // leemos el fichero log
                string lcLog = _ReadFile(_logFile);

                _EliminarCarpeta(_FolderTmp);

                // creamos la carpeta temporal de nuevo
                bool lExisteb = false;
                CreateFolder(out lExisteb);

                if (!string.IsNullOrWhiteSpace(lcLog))
                {
                    // The trailing "\n" is removed first and then the "\r", so a text that ends in
                    // "\r\n" loses the whole line break before it is saved again.
                    lcLog = lcLog.TrimEnd('\n');
                    lcLog = lcLog.TrimEnd('\r');
                    _SaveLog(_logFile, lcLog, false, false);
                }
            }
            else
            {
                // The earlier download is kept. The source is taken to be the Callevan folder it
                // was unpacked into, which is the same path DecompressCd uses.
                _DownLoad = false;
                _FolderCd = Path.Combine(_FolderTmp, "Callevan");
                _SaveLog(_logFile, "El proceso no volverá a descargar la instalación", false, true);
            }

            return true;
        }
        /// <summary>
        /// Reads the [rutacd] setting from the internal file and uses the current directory when
        /// the setting is blank. If that folder passes _EsRutaCd, it becomes the source folder and
        /// no download takes place.
        /// </summary>
        private bool CheckPathCd()
        {
            string lcRutaCd = LeerConfigIni("[rutacd]", "", Params._FileInterno);
            lcRutaCd = string.IsNullOrWhiteSpace(lcRutaCd) ? Environment.CurrentDirectory : lcRutaCd;

            if (!_EsRutaCd(lcRutaCd))
                return false;

            _DownLoad = false;
            _FolderCd = lcRutaCd;
            return true;
        }
        #endregion

        #region CheckUser
        /// <summary>
        /// Stops the install at the first check if the process is not running with administrator
        /// rights; later steps write to system folders and install MSIs.
        /// </summary>
        private bool CheckUser()
        {
            _TextStep = "Verificando permisos de usuario ...";
            _SaveLog(_logFile, _TextStep, false, true);
            if (!IsAdministrator())
            {
                ShowMessageError("Para realizar la instalación es necesario credenciales de administrador");
                return false;
            }

            return true;
        }
        #endregion

        #region CreateFolder Paths
        /// <summary>
        /// Recreates the temp folder under the user temp path. tlExiste reports whether the folder
        /// existed before this call, so it reflects the earlier run. It fails if _CreateFolderTemp
        /// returns nothing, or if the folder is still missing afterwards. A log folder that cannot
        /// be created is cleared, so that CreateLogFile falls back to the temp folder.
        /// </summary>
        private bool CreateFolder(out bool tlExiste)
        {
            string lcRuta = Path.Combine(Path.GetTempPath(), "Sage50Install");

            tlExiste = Directory.Exists(lcRuta);
            _FolderTmp = _CreateFolderTemp(lcRuta);
            if (string.IsNullOrEmpty(_FolderTmp))
            {
                ShowMessageError(Functions._MsgError);
                return false;
            }

            if (!Directory.Exists(_FolderTmp))
            {
                ShowMessageError("No existe la carpeta temporal");
                return false;
            }

            if (!string.IsNullOrWhiteSpace(Params._RutaLogs))
            {
                if (!Directory.Exists(Params._RutaLogs))
                    _CreateFolderTemp(Params._RutaLogs);

                if (!Directory.Exists(Params._RutaLogs))
                    Params._RutaLogs = "";
            }
            return true;
        }
        #endregion

        #region Log File
        /// <summary>
        /// Uses a log file passed in by parameter, but only if that file already exists. Otherwise
        /// it builds a new log file in the log folder, or in the temp folder when no log folder is
        /// set. It also publishes the log path in Params. The result file is deleted here, so that
        /// a file left over from an earlier run is not read as this run's state.
        /// </summary>
        private bool CreateLogFile(string tcLog = "")
        {
            if (!string.IsNullOrWhiteSpace(Params._LogFileParams) && File.Exists(Params._LogFileParams))
                _logFile = Params._LogFileParams;
            else
                _logFile = _GetFileLog(!string.IsNullOrWhiteSpace(Params._RutaLogs) ? Params._RutaLogs : _FolderTmp);
            Params._LogFile = _logFile;
            _FileExe = _GetEjecutableName(true);

            if (string.IsNullOrWhiteSpace(tcLog))
                _SaveLog(_logFile, "Nombre del fichero ejecutable " + _FileExe , false, true);
            else
                _SaveLog(_logFile, tcLog + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " : Nombre del fichero ejecutable " + _FileExe, false, false);
            _SaveLog(_logFile, "Carpeta temporal de descarga " + _FolderTmp, false, true);
            var lcEmpresaAlianza = ObtenerEmpresaAlianza();
            if (!String.IsNullOrEmpty(lcEmpresaAlianza))
            {
                _SaveLog(_logFile, "ID empresa alianza: " + lcEmpresaAlianza, false, true);
            }
            _CreateFolderTemp(Path.GetDirectoryName(_resultFile));
            _EliminarFichero(_resultFile);  // Limpiamos el fichero ya que si se ha ejecutado previamente async locked podría devolver error
            return true;
        }
        #endregion

        #region Descargar Cd
        /// <summary>
        /// Downloads the installation archive from the folder named by the [ftpcarpeta] setting
        /// into the temp folder; _FileCd receives the local path. Each progress event updates the
        /// bar text with the percentage. After the download, the size is checked against the remote
        /// file, and a failure at either stage stops the chain with the downloader's message.
        /// </summary>
        private bool DownloadCd()
        {
            _TextStep = "Descargando ficheros de instalación ...";
            _SaveLog(_logFile, _TextStep, false, true);

            Download oDown = new Download();
            oDown._Download_Progress_Even_Async += new Download._Donwload_Progress_Handler(LoDown__Download_Progress_Even_Async);
            string lcNombre = "";
            string lcNombreZip = GetFileCd(out lcNombre);
            
            _SaveLog(_logFile, "Se instalará la versión " + lcNombre, false, true);
            string lcRuta = LeerConfigIni("[ftpcarpeta]", "", Params._FileInterno);
            _FileCd = "";

            if (!oDown._DownloadFileAsync(lcRuta, lcNombreZip, _FolderTmp, ref _FileCd, true))
            {
                ShowMessageError(oDown._MsgError);
                return false;
            }

            if (!oDown._CheckFileSize(lcRuta, lcNombreZip, _FileCd))
            {
                ShowMessageError(oDown._MsgError);
                return false;
            }

            return true;
        }
        /// <summary>
        /// The archive name is always Params._NombreSage50Zip, whatever the edition. The edition
        /// only sets the descriptive name and _TipoSabor, for example as the string form of
        /// Premium's numeric value. An undetected edition (No) is treated as Premium.
        /// </summary>
        private string GetFileCd(out string tcNombre)
        {
            string lcNombre = Params._NombreSage50Zip;

            // quitamos el control de instalaciones Premium en el sabor
            OpcionSabor lnSabor = _GetSaborInstal();
            if (lnSabor == OpcionSabor.No)
                lnSabor = OpcionSabor.Premium;

            tcNombre = _GetEnumDescription(lnSabor);
            _TipoSabor = Convert.ToString((int)lnSabor);

            return lcNombre;
        }
        #endregion

        #region Descomprimir Cd
        /// <summary>
        /// Runs a one-second timer during the unzip. On each tick, EventoIntervalo estimates
        /// progress by counting the folders already created. The timer is disabled on both exits so
        /// that it stops moving the bar. The unzip target is the same Callevan folder that
        /// CheckFiles reuses on a later run.
        /// </summary>
        private bool DecompressCd()
        {
            _TextStep = "Descomprimiendo ficheros de instalación ...";
            _SaveLog(_logFile, _TextStep, false, true);

            Timer loTimer = new Timer();
            loTimer.Interval = 1000;
            loTimer.Elapsed += new ElapsedEventHandler(EventoIntervalo);
            loTimer.Enabled = true;

            // Set after the timer has been started, but its first tick comes one second later; if
            // the folder does not exist yet, the tick's exception is caught and it reports 0 %.
            _FolderCd=Path.Combine(_FolderTmp, "Callevan");
            if (!_Decompress_IC(_FolderTmp, _FileCd, _FolderCd))
            {
                ShowMessageError(Functions._MsgError);
                loTimer.Enabled = false;
                return false;
            }

            loTimer.Enabled = false;
            _TextStep = "Descomprimiendo ficheros de instalación (100 %) ...";
            // Forces the bar to 100 % once the unzip ends; the _TextStep assignment just above has
            // already advanced the step count.
            _oWorkerInstal.ReportProgress(100);
            return true;
        }
        #endregion

        #region GetRutaCd
        /// <summary>
        /// Checks the source folder and finds the installer executable there. If the executable is
        /// not at the top level, the first subfolder that holds it becomes the source. The version
        /// of the terminal executable in that folder is then read and stored as the version being
        /// installed.
        /// </summary>
        private bool GetRutaCd()
        {
            bool lbOk = false;

            _TextStep = "Comprobando ficheros de instalación ...";
            _SaveLog(_logFile, _TextStep, false, true);

            if (string.IsNullOrEmpty(_FolderCd))
            {
                ShowMessageError("El directorio de instalación es incorrecto.");
                return false;
            }

            if (!Directory.Exists(_FolderCd))
            {
                ShowMessageError("No existe directorio de instalación.");
                return false;
            }

            if (File.Exists(Path.Combine(_FolderCd, Params._FicheroInstalarExe)))
                lbOk = true;

            if (!lbOk)
            {
                foreach (string lcDirectorio in Directory.GetDirectories(_FolderCd))
                {
                    // When _FolderCd is absolute, GetDirectories returns full paths. Path.Combine
                    // then returns the second, rooted argument unchanged, so the inner combine
                    // gives the subfolder path itself.
                    if (File.Exists( Path.Combine(_FolderCd, Path.Combine(lcDirectorio, Params._FicheroInstalarExe))))
                    {
                        _FolderCd = Path.Combine(_FolderCd, lcDirectorio);
                        lbOk = true;
                        break;
                    }
                }
            }

            if (lbOk)
            {
                Params._versionCd = _GetFileVersion(Path.Combine(_FolderCd, "terminal\\" + Params._NombreSage50Exe));
                _SaveLog(_logFile, "Versión: " + Params._versionCd, false, true);
                return true;
            }

            ShowMessageError("No se ha encontrado el fichero '" + Params._FicheroInstalarExe + "' para iniciar la instalación");
            return false;
        }
        #endregion

        #region GetRutaInstall
        /// <summary>
        /// Chooses an empty target folder, based on the terminal route in terminal mode and on the
        /// install route otherwise. It publishes the terminal and server routes that are derived
        /// from it. Then it points Params._Rutainstall at the source folder, and later steps read
        /// libraries and installers from there. A failure to unblock the files is logged and
        /// reported, but the step does not fail.
        /// </summary>
        private bool GetRutaInstall()
        {
            _TextStep = "Generando directorio de instalación ...";
            _SaveLog(_logFile, _TextStep, false, true);

            // si la instalación es alianza obtenemos la ruta
            if (Params._Modo != OpcionInstal.Terminal && !Params._ClassAlliance._CheckRutaInstall())
            {
                ShowMessageError(Params._ClassAlliance._MsgError);
                return false;
            }

            // cogemos la correspondiente a la instalación            
            string lcRuta = Params._Modo == OpcionInstal.Terminal ? Params._Rutaterminal : Params._Rutainstall;
            lcRuta = _AddRemoveBar(lcRuta);

            // _GetEmptyFolder returns the folder to use, or an empty value when none can be
            // obtained.
            _FolderInstall = _GetEmptyFolder(lcRuta);
            if (string.IsNullOrEmpty(_FolderInstall))
            {
                ShowMessageError("No se ha podido obtener una ruta de instalación.");
                return false;
            }
            // The trailing separator is added here, so later Path.Combine calls on _FolderInstall
            // work either way.
            _FolderInstall= _AddRemoveBar(_FolderInstall, true);

            // modificamos las rutas con la ruta obtenida
            if (Params._Modo == OpcionInstal.Terminal)
            {
                Params._Rutaterminal = _FolderInstall;
            }
            else
            {
                Params._Rutaservidor = Path.Combine(_FolderInstall, Params._Carpetaservidor);
                if (!GetRutaTerminal())
                    return false;
            }

            // ponemos la ruta del directorio de instalacion original
            Params._Rutainstall = _FolderCd;

            // desbloqueamos los ficheros
            if (!_Powershell(Params._Rutainstall))
            {
                _Verificarbase__Error(new Exception("Se ha producido un error al desbloquear los ficheros (" + Functions._MsgError + ")"));
            }

            return true;
        }
        /// <summary>
        /// Sets the terminal route to the terminal subfolder of the install folder, then lets the
        /// alliance helper configure it; the step fails with the helper's message if that
        /// configuration fails.
        /// </summary>
        private bool GetRutaTerminal()
        {
            Params._Rutaterminal = Path.Combine(_FolderInstall, Params._Carpetaterminal);
            if (!Params._ClassAlliance._ConfigRutaTerminal(_FolderInstall))
            {
                ShowMessageError(Params._ClassAlliance._MsgError);
                return false;
            }
            return true;
        }
        #endregion

        #region InstalarSqlserver
        /// <summary>
        /// Installs SQL Server only when it is needed. The terminal mode never needs it. The
        /// advanced mode skips it unless this is a trial installation. An instance and password
        /// already present in the internal settings are reused without running the installer.
        /// Otherwise the installer runs, and its instance and password are copied into Params for
        /// ConfigurarSqlserver.
        /// </summary>
        private bool InstalarSqlserver()
        {
            if (Params._Modo == OpcionInstal.Terminal)
                return true;

            bool lInstance = _EsInstalacionTrial();

            // obtenemos las propiedades por si ya se ha instalado el componente
            string lcSqlInstancia = LeerConfigIni("[sqlinstancia]", "", Params._FileInterno);
            string lcSqlPassword = LeerConfigIni("[sqlpassword]", "", Params._FileInterno);

            if (!lInstance && Params._Modo == OpcionInstal.Avanzado)
                return true;

            // si estan rellenas no llamamos a la clase de instalacion
            if (!string.IsNullOrEmpty(lcSqlInstancia) && !string.IsNullOrEmpty(lcSqlPassword))
            {
                Params._SqlInstancia = lcSqlInstancia;
                Params._SqlPassword = lcSqlPassword;
                return true;
            }

            _TextStep = "Instalación SQLSERVER" ;
            // Kept in a field because ConfigurarSqlserver asks this same object whether to
            // configure memory and how much to use.
            _oSqlServer = new Sqlserver();     // se instancia a nivel de clase porque se necesita luego
            _VersionSqlserverSO(ref _oSqlServer);
            _oSqlServer._logFile = _logFile;
            _oSqlServer._RutaCd = _FolderCd;
            _oSqlServer._Mostrar_Progreso_Async += new Sqlserver._Mostrar_Progreso(LoSql__Mostrar_Progreso_Async);
            if (!_oSqlServer._Instal(_oWorkerInstal))
            {
                ShowMessageError(_oSqlServer._MsgError);
                return false;
            }

            Params._SqlInstancia = _oSqlServer._Params._SqlInstancia;
            Params._SqlPassword = _oSqlServer._Params._SqlPassword;

            return true;
        }
        /// <summary>
        /// Copies the SQL library into the system directory and into SysWOW64; the copy results are
        /// not checked. It then connects as sa to master with the stored instance and password,
        /// creates the application's SQL user, and applies the server configuration. Memory is set
        /// only when the installer ran in this session and asked for it. Any database failure stops
        /// the chain and includes the DB error text.
        /// </summary>
        private bool ConfigurarSqlserver()
        {
            if (Params._Modo == OpcionInstal.Terminal)
                return true;

            _TextStep = "Configurando SQLSERVER ...";
            _SaveLog(_logFile, _TextStep, false, true);

            string lcLib= "torvitix.dll";
            string lcRuta = Path.Combine(Params._Rutainstall, "librerias", lcLib);
            string lcDestino = Path.Combine(Environment.SystemDirectory, lcLib);
            _CopyFile(lcRuta, lcDestino, true);
            lcDestino = Path.Combine(@"C:\Windows\SysWOW64", lcLib);
            _CopyFile(lcRuta, lcDestino, true);

            if (!DB.SQLConnect(Params._SqlInstancia, "sa", Params._SqlPassword, "", "master"))
            {
                ShowMessageError("No se ha podido conectar al servidor de datos (" + DB.Error_Message + ")");
                return false;
            }

            // creamos usuario
            if (!DB._CrearUsuarioSql("Sage50", Params._SqlPassword))
            {
                ShowMessageError("No se ha podido crear el usuario 'Sage50' (" + DB.Error_Message + ")");
                return false;
            }

            // configuramos sql
            if (!DB._ConfigurarSql(lcLib))
            {
                ShowMessageError("No se ha podido configurar SQLSERVER (" + DB.Error_Message + ")");
                return false;
            }

            // configuramos la memoria
            if (_oSqlServer != null)
            {
                if (_oSqlServer._ConfigurarMemoria)
                {
                    if (!DB._ConfigurarMemoriaSql(_oSqlServer._ObtenerMemoriaSql()))
                    {
                        ShowMessageError("No se ha podido configurar la memória de SQLSERVER (" + DB.Error_Message + ")");
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region UpdateRelease
        /// <summary>
        /// Not run in terminal mode. It applies any pending update from the source folder to the
        /// server and terminal routes. The result of _Execute is ignored, so this step always
        /// succeeds.
        /// </summary>
        private bool UpdateRelease()
        {
            if (Params._Modo == OpcionInstal.Terminal)
                return true;

            _TextStep = "Comprobando actualizaciones ...";
            _SaveLog(_logFile, _TextStep, false, true);
            UpdateRelease oVer = new UpdateRelease(_FolderCd, Params._Rutaservidor, Params._Rutaterminal);
            oVer._Execute();

            return true;
        }
        #endregion

        #region InstalarAfter
        /// <summary>
        /// Writes the alliance settings into every company group database, but only when alliance
        /// information exists. A failed connection, or finding no company groups, is logged and
        /// treated as success, so neither stops the install.
        /// </summary>
        private bool InstalarAfter()
        {
            // actualizamos las carpetas del estudio            
            string lcUsuario = string.Empty;
            string lcPassword = string.Empty;

            if (Params._AllianceInfo==null)
                return true;

            Criptografia.Criptografia oCrip = new Criptografia.Criptografia();
            string lcClave = Criptografia.Criptografia._GenerateDefaultKey(Params._Licencia, "#WCURL").ToLower();

            _TextStep = "Finalizando instalación " + Params._NombreProducto + " ...";

            if (!main_s50._Connect_Sage50(Path.Combine( _FolderInstall, Params._Carpetaterminal), "", ""))
            {
                string lcMsg = !string.IsNullOrWhiteSpace(main_s50._ErrorString) ? " (" + main_s50._ErrorString + ")" : "";
                _SaveLog(_logFile, "No se ha podido conectar a la aplicación" + lcMsg + ".", false, true);
                return true;
            }

            // obtenemos los grupos de empresa
            string lcGrupoEmpresa;
            string lcCodigoEmpresa;
            List<string> lcCodigoGrupos;

            if (DB._Obtener_Numero_Grupos(out lcGrupoEmpresa, out lcCodigoEmpresa, out lcCodigoGrupos) == 0)
            {
                string lcMsg = !string.IsNullOrWhiteSpace(DB.Error_Message) ? " (" + DB.Error_Message + ")" : "";
                _SaveLog(_logFile, "No se han encontrado grupos de empresa" + lcMsg + ".", false, true);
                return true;
            }

            // encriptamos el fichero con propiedades de alianza
            string lcValor = string.Empty;
            // The alliance JSON is encrypted once and the same value is saved in each group; when
            // there is no JSON, no PARTNER variable is written.
            if (!string.IsNullOrEmpty(Params._AllianceJson)) lcValor = oCrip.EncriptaSimetricaAES(Params._AllianceJson); 

            // lo guardamos en las carpetas COMUXXXXX
            foreach (string lcGrupo in lcCodigoGrupos)
            {
                _SaveLog(_logFile, "Actualizando grupo de empresa " + lcGrupo + ".", false, true);

                // Each company group's database name is "COMU" followed by the group code returned
                // by _Obtener_Numero_Grupos.
                string lcBdName = "COMU" + lcGrupo;
                // guardamos la variable donde corresponda
                if (!string.IsNullOrEmpty(lcValor)) DB._SaveDbVariable("PARTNER", lcValor, "C", lcBdName);

                string lcSql = "select max(tipo) as tipo from " + DB.SQLDatabase(lcBdName, "SOCIAL365") + " where empresa=''";
                DataTable loTable = new DataTable();
                bool lOk = DB.SQLExec(lcSql, ref loTable);
                int lnTipo = 0;
                if (lOk && loTable.Rows.Count > 0 && loTable.Rows[0]["tipo"] != DBNull.Value) {
                    lnTipo = Convert.ToInt32(loTable.Rows[0]["tipo"]);
                }
                // New access rows are numbered above max(200, current maximum). If the highest
                // tipo is 150 or there is none, the rows get 201, 202 and so on. If it is 250,
                // they start at 251. This keeps alliance rows above 200 and unique within each
                // group.
                int lnTipoAsignar = (lnTipo < 200 ? 200 : lnTipo); lnTipo = lnTipoAsignar;
                foreach (AccesoAJson loAlianza in Params._AllianceInfo.accesoa)
                {
                    lnTipo++;
                    lcUsuario = loAlianza.usuario;
                    lcPassword = loAlianza.password;
                    // actualizamos la coneccion sql
                    DB.SQLExec("insert into " + DB.SQLDatabase(lcBdName, "SOCIAL365") + " (empresa, password, tipo, url, usuario, opcionmnu, pers) VALUES(" + DB.SQLString("", 0, ' ') + "," + DB.SQLString(lcPassword, 0, ' ') + "," + DB.SQLString(lnTipo, 0, ' ') + ", " + DB.SQLString(loAlianza.urlaccesoa, 0, ' ') + ", " + DB.SQLString(lcUsuario, 0, ' ') + ", " + DB.SQLString(loAlianza.opcionmnu, 0, ' ') + ", " + DB.SQLTrue() + ")");
                }
            }
            return true;
        }
        #endregion

        #region InstalarServicios
        /// <summary>
        /// Installs or updates the services and system components using the update type set in
        /// Start, then deletes temporary library files. The bar state is saved and restored around
        /// the work, because VerificarInstalables reports its own progress. The step always
        /// succeeds.
        /// </summary>
        private bool InstalarServicios()
        {
            _TextStep = "Instalando servicios ...";
            _SaveLog(_logFile, _TextStep, false, true);

            // para asegurarnos que no saque mensajes del progreso
            GuardarProgreso();

            VerificarInstalables oClase=new VerificarInstalables(Params._TipoActualizacion);
            ClaseEventos(oClase);
            oClase._Instalar();
            oClase._UpdateSageSYS();

            _EliminarTemporalesLibrerias();

            RestaurarProgreso();
            return true;
        }
        #endregion

        #region Sql Native Client
        /// <summary>
        /// Installs all three Native Client MSIs for the machine's architecture, in list order.
        /// Each one comes from the source's "librerias" folder, or is downloaded when it is missing
        /// there. The 11 and 12 packages also get the property that accepts their licence. A failed
        /// install only records the error message, and the step always returns true.
        /// </summary>
        private bool InstalarSqlNativeClient()
        {
            _TextStep = "Instalando Sql Native Client ...";
            _SaveLog(_logFile, _TextStep, false, true);

            string lcRutaInstall = string.Empty;
            string lcRuta = Path.Combine(Params._Rutainstall, "librerias");
            // Silent install with no restart; both /qb and /qn are passed, followed by any
            // package-specific property added below.
            string lcParams = " /qb /norestart /qn";
            string lcAdicional = string.Empty;

            List<string> lcFicheros = null;
            if (_GetWindows64bits())
            {
                lcFicheros = new List<string>() { "sqlnclient12_x64.msi", "sqlnclient11_x64.msi", "sqlncli_x64.msi" };
            }
            else
            {
                lcFicheros = new List<string>() { "sqlnclient12_x86.msi", "sqlnclient11_x86.msi", "sqlncli2005.msi" };
            }

            foreach (string lcFichero in lcFicheros)
            {
                lcRutaInstall = string.Empty;
                if (CheckSqlNativeClient(lcRuta, lcFichero, ref lcRutaInstall))
                {
                    lcAdicional = lcParams;
                    if (lcFichero.StartsWith("sqlnclient11"))
                    {
                        lcAdicional = lcAdicional + "  IACCEPTMSODBCSQLLICENSETERMS=YES";
                    }
                    if (lcFichero.StartsWith("sqlnclient12"))
                    {
                        lcAdicional = lcAdicional + "  IACCEPTSQLNCLILICENSETERMS=YES";
                    }
                    if (!_Execute(lcRutaInstall, lcFichero, lcAdicional, 0))
                    {
                        ShowMessageError(Functions._MsgError);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Returns the folder that holds the MSI: the local folder if the file is there, otherwise
        /// the folder of the copy downloaded from the "sqlserver" location into the temp folder. It
        /// returns false, and records an error, only when the download fails or no file results.
        /// </summary>
        private bool CheckSqlNativeClient(string tcRuta, string tcFile, ref string tcRutaInstall)
        {
            if (File.Exists(Path.Combine(tcRuta, tcFile)))
            {
                tcRutaInstall = tcRuta;
                return true;
            }

            Download oDown = new Download();
            string lcRuta = "";
            if (!oDown._DownloadFile("sqlserver", tcFile, _FolderTmp, ref lcRuta, false))
            {
                ShowMessageError(oDown._MsgError);
                return false;
            }
            if (!String.IsNullOrWhiteSpace(lcRuta) && File.Exists(Path.Combine(lcRuta)))
            {
                tcRutaInstall = Path.GetDirectoryName(Path.Combine(lcRuta));
                return true;
            }

            return false;
        }
        #endregion

        #region Live Update
        /// <summary>
        /// Installs or checks the Live Update service; errors and progress arrive through the
        /// ClaseEventos handlers, and the step itself always returns true.
        /// </summary>
        private bool LiveUpdate()
        {
            _TextStep = "Revisando servicio Live Update ...";
            _SaveLog(_logFile, _TextStep, false, true);

            Servicios.LiveUpdate loEasUpdate = new Servicios.LiveUpdate();
            ClaseEventos(loEasUpdate);
            loEasUpdate._Instalar();

            return true;
        }
        #endregion

        #region Procesos finales
        /// <summary>
        /// Finishes the run whatever the result. A failure deletes config.xml, so that the next
        /// run's CheckFiles downloads again, and logs the error. A success runs the management
        /// processes, records the last installation (except in terminal mode), updates data when a
        /// licence is present, and stores the notification choice. Finally the bar is set to 100 %
        /// and the result file is written with code 0 for success or 1 for failure.
        /// </summary>
        private bool ProcesosFinales(bool tlOk)
        {
            _TextStep = "Finalizando instalación " + Params._NombreProducto + " ...";
            _SaveLog(_logFile, _TextStep, false, true);

            // si ha ido mal eliminamos el fichero de config
            if (!tlOk)
            {
                _EliminarFichero(Path.Combine(_FolderTmp, _FileConfig));
                if (!string.IsNullOrEmpty(_MsgError))
                    _SaveLog(_logFile, _MsgError, true, true);
            }

            // ejecutamos el proceso de gestion una vez realizado todo
            if (tlOk)
            {
                // Runs only after a fully successful chain, because it may depend on everything
                // installed before it.
                Params._GestionProcesos._Execute();

                string lcFolderServer = Path.Combine(_FolderInstall, Params._Carpetaservidor);
                string lcFolderTerminal= Path.Combine(_FolderInstall, Params._Carpetaterminal);
                if (Params._Modo != OpcionInstal.Terminal)
                    _CreateLastInstallation(lcFolderServer, lcFolderTerminal, Params._Instalar._BdComunes);

                // A failed data update here is only logged; it does not change the overall result.
                if (!string.IsNullOrWhiteSpace(Params._Licencia))
                {
                    // iniciamos aplicación
                    if (!main_s50._ActualizarDatos(lcFolderTerminal, Params._Instalar._BdComunes, Params._Instalar._Empresa))
                    {
                        string lcKey = main_s50._ErrorString;
                        _SaveLog(_logFile, "Se ha producido una incidencia en los procesos finales (" + lcKey + ") .", false, true);
                    }
                }

                // las notificaciones
                GuardarNotificaciones();
            }

            // Set one below the total, because the next _TextStep assignment adds one: with 26
            // steps the count reaches 26 and the bar shows 26 * 100 / 26 = 100 %.
            _StepActual = _TotalSteps - 1;
            _TextStep = "Proceso finalizado" + (!tlOk ? " con incidencias" : "");
            _SaveLog(_logFile, _TextStep, false, true);

            // fichero para el modo automatico
            _CrearFicheroResultado(_resultFile, _TextStep, "100", tlOk ? "0" : "1", _MsgError);

            return true;
        }

        /// <summary>
        /// Saves the notification preference in the common database, and is skipped in terminal
        /// mode. An accepted choice is saved as its numeric value. If the preference was not
        /// accepted and the variable does not exist yet, it is created with "1".
        /// </summary>
        private void GuardarNotificaciones()
        {
            // solo estando en grupo de empresa
            Object loValor="";
            if (Params._Modo != OpcionInstal.Terminal)
            {
                if (Params._Notificaciones != eTipoNotificaciones.NoAceptado)
                {
                    DB._SaveDbVariable(Params._VariableNotificaciones, Convert.ToString((int)Params._Notificaciones), "I", Params._Instalar._BdComunes);
                }
                else
                {
                    // si no existe ponemos uno a false, de lo contrario en cualquier instalación posterior, o instalación de sql server, no existe
                    // y con el servicio seguiría apareciendo
                    if (!DB._GetDbVariable(Params._VariableNotificaciones, ref loValor, Params._Instalar._BdComunes))
                        DB._SaveDbVariable(Params._VariableNotificaciones, "1", "I", Params._Instalar._BdComunes);
                }
            }
        }
        #endregion

        #region ActualizarBarraProgreso
        /// <summary>
        /// Called on every non-empty _TextStep assignment: it advances the step and reports step *
        /// 100 / total in integer arithmetic. For example, 13 of 26 gives 50, and 30 of 26 gives
        /// 115, which is capped at 100. In automatic mode it also rewrites the result file with the
        /// current text and percentage, so that an outside process can follow the run.
        /// </summary>
        private void ActualizarBarraProgreso()
        {
            if (_oWorkerInstal != null && _TotalSteps > 0)
            {
                _StepActual++;
                int lnResult = _StepActual * 100 / _TotalSteps;
                if (lnResult > 100)
                    lnResult = 100;
                _oWorkerInstal.ReportProgress(lnResult);
                if (Params._Automatic)
                    _CrearFicheroResultado(_resultFile, _TextStep, Convert.ToString(lnResult), "");
            }
        }
        #endregion

        #region ActualizarBarraInstalacion
        /// <summary>
        /// Reads the "proceso" text and "porcentage" value from the result file and shows them on
        /// the bar. It does nothing when the file is empty or either label is missing. The
        /// percentage must parse as a 16-bit integer.
        /// </summary>
        private void ActualizarBarraInstal()
        {
            string lcValor = string.Empty;
            string lcTexto = string.Empty;
            string lcPorcen = string.Empty;

            lcValor = _ReadFile(_resultFile);
            if (string.IsNullOrEmpty(lcValor))
                return;

            lcTexto = _GetFileLabel(lcValor, "proceso");
            lcPorcen = _GetFileLabel(lcValor, "porcentage");

            if (!string.IsNullOrEmpty(lcTexto) && !string.IsNullOrEmpty(lcPorcen))
            {
                _TextStep = lcTexto;
                _oWorkerInstal.ReportProgress(Convert.ToInt16(lcPorcen));
            }
        }
        #endregion

        #region Funciones Generales
        /// <summary>
        /// The dialog appears only when a debugger is attached; in normal runs the message is only
        /// stored in _MsgError, where ProcesosFinales logs it and writes it to the result file.
        /// </summary>
        private void ShowMessageError(string tcMessage)
        {
            if (System.Diagnostics.Debugger.IsAttached)
                _MessageBox(tcMessage);
            _MsgError = tcMessage;
        }
        /// <summary>
        /// Handles errors raised by helper classes: the message becomes the current error and is
        /// logged as an error entry. The helpers' own step result still decides whether the chain
        /// goes on.
        /// </summary>
        private void _Verificarbase__Error(Exception exception)
        {
            ShowMessageError(exception.Message?.ToString());
            _SaveLog(_logFile, exception.Message, true, true);
        }
        private void _Verificarbase__Progreso(ProgresoEventArgs progreso)
        {
            _SaveLog(_logFile, progreso._Progreso, progreso._Error, true);
        }
        /// <summary>
        /// The event's two flags pick the outputs: the log, the bar, both or neither.
        /// </summary>
        private void _Verificarbase__ProgresoLog(ProgresoEventArgs progreso)
        {
            if (progreso._GuardarLog)
                _Verificarbase__Progreso(progreso);
            if (progreso._MostrarBarra)
                _Verificarbase__ProgresoBarra(progreso);
        }
        /// <summary>
        /// Exceptions from reporting progress are swallowed so that progress display problems
        /// cannot break the install.
        /// </summary>
        private void _Verificarbase__ProgresoBarra(ProgresoEventArgs progreso)
        {
            try
            {
                _TextStep = progreso._Progreso;
                _oWorkerInstal.ReportProgress(progreso._Porcentaje);
            }
            catch (Exception)
            {
                // No produce mensajes ni ocasiona problemas en el cliente
            }
        }
        /// <summary>
        /// Each download progress event changes the text and reports the download percentage.
        /// Because the text changes, it also advances the step counter.
        /// </summary>
        private void LoDown__Download_Progress_Even_Async(DownloadProgressChangedEventArgs evento)
        {
            try
            {
                _TextStep = "Descargando ficheros de instalación (" + evento.ProgressPercentage.ToString() + " %) ...";
                _oWorkerInstal.ReportProgress(evento.ProgressPercentage);
            }
            catch (Exception)
            {
                // No produce mensajes ni ocasiona problemas en el cliente
            }
        }
        /// <summary>
        /// Runs on each timer tick during the unzip. It counts every folder created so far under
        /// the source folder, caps the count at _TotalFolders, and reports it as a percentage. For
        /// example, 170 or more folders give 100 %, and 34 folders give 34 * 100 / 170 = 20 %. Any
        /// error while counting reports 0 %.
        /// </summary>
        private void EventoIntervalo(object source, ElapsedEventArgs evento)
        {
            // hacemos la barra infinita con las carpetas que estan creadas
            int lnFolder = 0;
            try
            {
                lnFolder = Directory.GetDirectories(_FolderCd, "*", SearchOption.AllDirectories).Length;
            }
            catch (Exception)
            {
                lnFolder = 0;
            }

            lnFolder = lnFolder > _TotalFolders ? _TotalFolders : lnFolder;
            int lnPerce = lnFolder * 100 / _TotalFolders;
            _TextStep = " Preparando estructuras (" + lnPerce.ToString() + " %) ...";
            _oWorkerInstal.ReportProgress(lnPerce);
        }
        /// <summary>
        /// Shows text progress from the SQL helper. Assigning _TextStep also advances the step
        /// counter.
        /// </summary>
        private void LoSql__Mostrar_Progreso_Async(string message)
        {
            _TextStep = message;
        }

        /// <summary>
        /// Installs a framework package only when the given program is not found. The installer is
        /// downloaded into a "Framework" subfolder of the temp folder and run with no restart and
        /// no user interface. Success means the program is detected afterwards, not merely that the
        /// installer ran.
        /// </summary>
        private bool InstalarFramework(string tcProgram, string tcFile)
        {
            // devolvemos true
            if (_GetFrameworkInstalled(tcProgram))
                return true;

            _CreateFolderTemp( Path.Combine(_FolderTmp, "Framework"));

            Download oDown = new Download();
            string lcRuta = "";
            if (!oDown._DownloadFile("Librerias/Framework", tcFile, Path.Combine(_FolderTmp, "Framework"), ref lcRuta, false))
                return false;

            if (!_LaunchInstal(lcRuta, "/norestart /q"))
                return false;

            if (_GetFrameworkInstalled(tcProgram))
                return true;

            return false;
        }

        #endregion

        #region Guardar progreso
        /// <summary>
        /// Takes a new snapshot each time, and earlier snapshots are discarded. The order must
        /// match the indexes RestaurarProgreso reads: text, step, then total.
        /// </summary>
        void GuardarProgreso()
        {
            _lstProgreso = new List<object>();

            try
            {
                _lstProgreso.Add(_TextStep);
                _lstProgreso.Add(_StepActual);
                _lstProgreso.Add(_TotalSteps);
            }
            catch
            {
                // No produce mensajes ni ocasiona problemas en el cliente
            }
        }
        /// <summary>
        /// Restores the step and total before the text. Assigning the text then advances the
        /// restored step by one and reports it. The bar therefore moves on one step from where it
        /// was saved, instead of keeping the helper's percentage. If the snapshot is incomplete,
        /// the restore is silently skipped.
        /// </summary>
        void RestaurarProgreso()
        {
            if (_lstProgreso != null)
            {
                try
                {
                    _StepActual = Convert.ToInt32(_lstProgreso[1]);
                    _TotalSteps = Convert.ToInt32(_lstProgreso[2]);
                    _TextStep = Convert.ToString(_lstProgreso[0]);
                }
                catch
                {
                    // para nada
                }
            }

        }

        /// <summary>
        /// Obtenemos una descripcion si existen los codigos en licencias
        /// </summary>
        /// <returns>String</returns>
        private string NombreEmpresa()
        {
            // With a licence, the edition name comes from its first two characters, in either
            // case: "SW..." gives the product name plus " Standard". Without a licence, the
            // numeric edition code in _TipoSabor is used instead. Any other prefix or code gives
            // the bare product name.
            if (!string.IsNullOrWhiteSpace(Params._Licencia))
            {
                switch (Params._Licencia.Substring(0, 2).ToUpper())
                {
                    case "SZ":
                        return Params._NombreProducto + " Premium";
                    case "SW":
                        return Params._NombreProducto + " Standard";
                    case "SV":
                        return Params._NombreProducto + " Essential";
                    case "SY":
                        return Params._NombreProducto + " Asesor Contable";
                    default:
                        return Params._NombreProducto;
                }
            }
            else
            {
                switch (_TipoSabor)
                {
                    case "1":
                        return Params._NombreProducto + " Premium";
                    case "2":
                        return Params._NombreProducto + " Standard";
                    case "3":
                        return Params._NombreProducto + " Essential";
                    case "4":
                        return Params._NombreProducto + " Asesor Contable";
                    default:
                        return Params._NombreProducto;
                }
            }
        }
        #endregion

    }
}
