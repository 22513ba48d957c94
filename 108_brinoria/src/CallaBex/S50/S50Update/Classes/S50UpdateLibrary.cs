/*
 * Keeps a workstation folder in step with a shared server folder, and refreshes the server folder
 * itself from remote downloads. On a workstation, Update resolves both roots, stops if the server
 * is mid-update, and asks AreFilesToCopy whether anything differs. _Execute then copies either the
 * newest version folder or the flat librerias folder, and _OnComplete launches the program once.
 * On the server, UpdateServer gates on a once-a-day database flag and a remote permission check,
 * then updates files, applies MIDP patches and runs release hooks. Both sides coordinate through
 * timestamped marker files and through the NotAllowedPaths list, which must be filled before any
 * compare or copy.
 */
#region Using

using CallaBex.S50.Addons;
using CallaBex.S50.Update;
using CallaBex.S50.Update.Classes;
using sage._50;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ProcessBar = brinoria.formul.Classes.ProcessBar;

#endregion Using

namespace CallaBex.S50.S50Update.Classes
{
    /// <summary>
    /// Clase controladora de actualizaciones, copia ficheros al terminal al abrir la aplicación
    /// </summary>
    public class S50UpdateLibrary : UpdateLibrary, IDisposable
    {
        #region Atributos y propiedades

        /// <summary>
        /// Created on the first read of Log. Methods that use _Log directly (ChangePathLog,
        /// _Execute, CheckMIDP, UpdateFilesTerminalProces) run only after Log has been read once,
        /// and that first read is what creates it.
        /// </summary>
        IUpdateLog _Log;

        /// <summary>
        /// Set to true by ExecuteSage50UpdateRelease when any release step asks for a restart;
        /// nothing in this class sets it back to false.
        /// </summary>
        bool _bReboot = false;
        /// <summary>
        /// Guards _OnComplete so the executable is launched at most once per instance. _Execute
        /// also sets it from ErrorSOFramework, where true means an incompatible OS or framework was
        /// reported, so the later _OnComplete skips the launch.
        /// </summary>
        bool _bCompleted = false;
        /// <summary>
        /// Last folder name computed by GetDirectoryVersion. When that method finds no executable,
        /// it returns this cached value, which may still be null.
        /// </summary>
        string _DirectoryVersionName = null;

        /// <summary>
        /// Product display name taken from a global variable, with a fixed default when the
        /// variable is empty. It feeds Title and every user-facing message.
        /// </summary>
        string _cNameProd = String.IsNullOrEmpty(Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"))) ? "Sage 50" :
        Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));


        /// <summary>
        /// Lazily filled caches: _pathTerminal by PathTerminal, _pathServer by PathServer,
        /// _pathVersion by PathVersion. The constructors can preset them, and
        /// UpdateTerminalLibrerias clears _pathVersion to force a fresh lookup.
        /// </summary>
        string _pathServer = string.Empty;
        string _pathTerminal = string.Empty;
        string _pathVersion = string.Empty;
        /// <summary>
        /// Progress window, created only by Update in interactive sessions and null otherwise,
        /// which is why every use goes through the null-conditional operator.
        /// </summary>
        ProcessBar _oProcessBar;

        string _cArgumentsToLaunch = string.Empty;

        /// <summary>
        /// File version of the executable, read at the start of UpdateServer. ExecuteAfterCopyFiles
        /// reports it as the version being upgraded from.
        /// </summary>
        string _cVersionInicial = string.Empty;

        /// <summary>
        /// Control argument that the _ArgumentsToLaunch getter appends to every launch argument
        /// string.
        /// </summary>
        const string _cParamControl = "CONTROLS50";

        bool _bMustValidateDate = true;

        public static String ParamControl { get { return _cParamControl; } }

        /// <summary>
        /// Staging pairs. The *Update fields name where files are actually written: a numbered
        /// _update folder or the final folder itself. The others name the final version folder.
        /// UpdateFilesTerminal and CopyFilesFTP rename the staging folder onto the final one only
        /// when the two differ.
        /// </summary>
        string _pathTerminalFolderUpdate = string.Empty;
        string _pathTerminalFolder = string.Empty;
        string _pathServerFolder = string.Empty;
        string _pathServerFolderUpdate = string.Empty;

        /// <summary>
        /// Marker files whose last write time means an update is still running. _cFileUpdating
        /// lives inside a server version folder while it is being built and counts as busy for 30
        /// minutes. _cFileUpdatingServer sits in the server root during CopyFilesFTP (15 minutes).
        /// _cFileUpdatingTerminal sits in the terminal root during a terminal copy (10 minutes).
        /// </summary>
        const string _cFileUpdating = "_actualizando.txt";
        const string _cFileUpdatingServer = "_actualizando_servidor.txt";
        const string _cFileUpdatingTerminal = "_actualizando_terminal.txt";

        /// <summary>
        /// False when DirectoryNameVersion found no version folder on the server and fell back to
        /// the flat librerias layout. This switch selects between the two update modes throughout
        /// the class.
        /// </summary>
        bool IsVersion
        {
            get { return PathVersion != "librerias"; }
        }

        string PathVersion
        {
            get
            {
                // Computed once from the server folder and then reused, so a version folder added
                // later in the same run is not seen unless _pathVersion is cleared.
                if (String.IsNullOrEmpty(_pathVersion)) _pathVersion = DirectoryNameVersion(PathServer);
                return _pathVersion;
            }
        }

        /// <summary>
        /// Si debe comprobar la fecha de última actualización, la comprueba si la Db está configurada. A false la Db se configura después.
        /// </summary>
        public bool MustValidateDate
        {
            get { return _bMustValidateDate; }
            set { _bMustValidateDate = value; }
        }

        public override string TypeLibraryPath { get { return System.Reflection.Assembly.GetExecutingAssembly().Location; } }

        /// <summary>
        /// Log de progreso de actualización
        /// </summary>
        public override IUpdateLog Log
        {
            get
            {
                // Built on first access inside PathTerminal's log folder, so reading Log also
                // resolves PathTerminal. ChangePathLog can later move the file under another root.
                if (_Log == null)
                {
                    _Log = new S50UpdateLog();
                    _Log.LogFile = Path.Combine(PathTerminal, @"LOGS\Sage50Releases", _Log.LogFile);
                    _Log.Configure(Title);
                }

                return _Log;
            }
        }

        /// <summary>
        /// Indica si la actualización requiere reiniciar aplicación
        /// </summary>
        public bool Reeboot { get { return _bReboot; } }

        public override string Title
        {
            // The trailing space lets callers append text directly: String.Format("... de {0}en
            // ...", Title) yields "... de <name> en ...".
            get { return _cNameProd + " "; }
        }

        /// <summary>
        /// Archivo a ejecutar
        /// </summary>
        public override string LaunchExe
        {
            // The launched executable is the one in the terminal's newest version folder, not the
            // server copy.
            get { return ExecutableFile; }
        }

        /// <summary>
        /// El Log está activo
        /// </summary>
        public override bool LogActive { get { return true; } }

        /// <summary>
        /// Indica si se actualiza el terminal
        /// </summary>
        public override bool UpdateTerminal { get { return true; } }

        /// <summary>
        /// Debe mostrar barra de progreso
        /// </summary>
        public override bool ShowProcessBar { get { return false; } }

        /// <summary>
        /// Módulo a actualizar, para actualizar estructura de ficheros
        /// </summary>
        public override string Modulo { get { return "s50"; } }

        /// <summary>
        /// Fecha de actualización
        /// </summary>
        public override DateTime UpdateDate { get { return DateTime.Now; } }

        /// <summary>
        /// Comprueba que no se haya actualizado el mismo día, registra la ejecución en la tabla VARIABLE (Variable ACTUA_LIBRERIAS)
        /// </summary>
        /// <returns>Indica si hay que proseguir actualización (true) o ya se ha comprobado anteriormente hoy (false)</returns>
        public override bool ValidateDate()
        {
            // With MustValidateDate false the method returns true without touching the database,
            // so callers that configure the database later still run the update.
            if (this.MustValidateDate)
            {
                // A missing connection is logged but still returns true. The once-a-day guard
                // blocks only when it can read a stored date of today.
                if (!string.IsNullOrEmpty(DB.Conexion))
                {
                    string lcGrupo = GrupoEmpresa._DbComunesRealGrupoPripal();
                    string lcVARIABLE = DB.SQLDatabaseReal(lcGrupo, "VARIABLE");
                    // Today at midnight, written in EW_GLOBAL._CustomFormatDate so
                    // DateTime.TryParse can read it back on the next run.
                    DateTime loFechaHoy = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    String lcFechaHoy = loFechaHoy.ToString(EW_GLOBAL._CustomFormatDate);

                    DataTable loDataTable = new DataTable();
                    // TryParse overwrites this with DateTime.MinValue when VALOR is not a date,
                    // and the third condition below detects exactly that. The MaxValue start value
                    // is never compared.
                    DateTime loFechaEjecucionDate = DateTime.MaxValue;

                    if (DB.SQLExec("SELECT VALOR FROM " + lcVARIABLE + " WHERE VARIABLE = 'ACTUA_LIBRERIAS' ", ref loDataTable, 0))
                    {
                        // A stored date earlier than today, or a value that is not a date, means
                        // this is the first check today: the row is overwritten with today and the
                        // method goes on to return true. A stored date of today or later returns
                        // false. Example: VALOR holds yesterday → UPDATE, true; VALOR holds today
                        // → false.
                        if (loDataTable.Rows.Count > 0)
                        {
                            // Existe valor en variable control
                            if ((DateTime.TryParse(Convert.ToString(loDataTable.Rows[0]["VALOR"]), out loFechaEjecucionDate) // Valor es una fecha
                                && loFechaEjecucionDate < loFechaHoy) // Hoy es una fecha mayor que la de ejecución
                                || loFechaEjecucionDate == DateTime.MinValue) // Valor no es una fecha)
                            {
                                // Actualizar fecha en variable ACTUA_LIBRERIAS
                                if (!DB.SQLExec("UPDATE " + lcVARIABLE + " SET VALOR = '" + lcFechaHoy + "' WHERE VARIABLE = 'ACTUA_LIBRERIAS' "))
                                {
                                    // A failed UPDATE is only logged; the method still returns
                                    // true and the update goes ahead.
                                    SaveError(DB.Error_Message, null);
                                }
                                else
                                {
                                    SaveInfo("Se ha actualizado ACTUA_LIBRERIAS con fecha " + lcFechaHoy + " en " + lcGrupo);
                                }
                            }
                            else
                            {
                                // Ya se ha realizado la comprobación de actualizaciones hoy
                                SaveInfo("El día " + lcFechaHoy + " ya se ha comprobado la actualización en " + lcGrupo);
                                return false;
                            }
                        }
                        else
                        {
                            // Si no existe la variable en la DB, la crea
                            if (!DB.SQLExec("INSERT INTO " + lcVARIABLE + " (VALOR, VARIABLE, TIPO) VALUES ('" + lcFechaHoy + "', 'ACTUA_LIBRERIAS', 'L') "))
                            {
                                // A failed INSERT is only logged as well, so the update still
                                // proceeds; the next run simply finds no row again.
                                SaveError(DB.Error_Message, null);
                            }
                            else
                            {
                                SaveInfo("Se ha creado la variable ACTUA_LIBRERIAS con fecha " + lcFechaHoy + " en " + lcGrupo);
                            }
                        }
                    }
                    else // Error en la query a buscar la variable
                    {
                        // Query failures are logged and fall through to true, so an unreadable
                        // flag never blocks updating.
                        SaveError(DB.Error_Message, null);
                    }
                }
                else
                {
                    SaveError("No se ha podido conectar a la DB", null);
                }
            }

            return true;
        }

        /// <summary>
        /// Crea el fichero librerias\error_update_files.txt del terminal
        /// </summary>
        private void CreateFileMessage()
        {
            // Flag file that IsInitialMessage reads on a later start, to tell the user that
            // running processes blocked the library copy. It is created only when absent; an
            // existing flag is left as is.
            String lcErrorFilePath = Path.Combine(PathTerminal, "librerias", "error_update_files.txt");
            if (!File.Exists(lcErrorFilePath))
            {
                File.Create(lcErrorFilePath).Close();
            }
        }
        /// <summary>
        /// Crea el fichero de control para indicar que se está actualizando
        /// </summary>
        /// <param name="tcFolderDest">Carpeta para crear el fichero de control</param>
        /// <param name="tcFile">Fichero de control</param>
        private void CreateFileUpdating(string tcFolderDest, string tcFile)
        {
            // Deleting first and then creating gives the marker a fresh timestamp, which is what
            // ValidaFolderServer, TerminalActualizando and ServerActualizando measure. Errors are
            // logged as info and swallowed, so the update continues without a marker.
            string lcFileDest = Path.Combine(tcFolderDest, tcFile);
            try
            {
                ManageFiles.DeleteFile(lcFileDest);
                if (!File.Exists(lcFileDest))
                {
                    File.Create(lcFileDest).Close();
                    SaveInfo("Se ha creado el fichero " + lcFileDest);
                }
            }
            catch (Exception toException)
            {
                SaveInfo("Se ha producido error al crear el fichero " + lcFileDest + ", mensaje: " + toException.Message);
            }
        }

        /// <summary>
        /// Borra el fichero de control
        /// </summary>
        /// <param name="tcFolderDest">Carpeta del fichero de control</param>
        /// <param name="tcFile">Fichero de control</param>
        private void DeleteFileUpdating(string tcFolderDest, string tcFile)
        {
            string lcFileDest = Path.Combine(tcFolderDest, tcFile);
            try
            {
                // Failure is logged and swallowed; a leftover marker is ignored by its readers
                // once it is older than their time limit.
                ManageFiles.DeleteFile(lcFileDest);
                SaveInfo("Se ha eliminado el fichero " + lcFileDest);
            }
            catch (Exception toException)
            {
                SaveInfo("Se ha producido error al eliminar el fichero " + lcFileDest + ", mensaje: " + toException.Message);
            }
        }
        /// <summary>
        /// Removes .inf from old versions 
        /// </summary>
        /// <param name="tcVersion">Version to remove</param>
        /// <param name="path">Path to remove files</param>
        private bool RemoveControlFiles(string tcVersion, string path)
        {
            
            // Deletes control files whose embedded version number is below the target. Example:
            // tcVersion "50.7810.3" gives 7810; a file yielding 7800 is deleted, one yielding 7810
            // or more stays, and one whose number reads as 0 stays. Returns false when the target
            // cannot be read, or when a delete fails, stopping at that file. A missing folder
            // returns true.
            if (Directory.Exists(path))
            {
                int versionNumberRemmove = GetNumVersion(tcVersion);
                if (versionNumberRemmove == 0) return false;
                foreach (string lcFileAct in Directory.GetFiles(path, "s50_actua_*.inf"))
                {
                    try
                    {
                        int fileNameNum = GetNumVersionFile(lcFileAct);
                        if (versionNumberRemmove > 0 && fileNameNum > 0 && fileNameNum < versionNumberRemmove) 
                        {
                            ManageFiles.ChangeFileAttributes(lcFileAct);
                            File.Delete(lcFileAct);
                            SaveInfo("Se ha eliminado el fichero " + lcFileAct);
                        }

                    }
                    catch (Exception ex)
                    {
                        SaveError($"No se ha podido eliminar el fichero de control {lcFileAct}", ex);
                        return false;
                    }
                }
            }
            return true;
        }

       /// <summary>
       /// Reads four digits after removing "50.", so both naming styles work: "50.7810.3" →
       /// "7810.3" → 7810, and "2024.1.5" → 2024. Input that is too short or not numeric there
       /// yields 0, which callers treat as unknown.
       /// </summary>
       private int GetNumVersion(string tcVersion)
        {
            int versionNumberRemmove = 0;
            try
            {
                // Replace removes every occurrence of "50.", not only the leading one.
                tcVersion = tcVersion.Replace("50.", "");
                versionNumberRemmove = Convert.ToInt32(tcVersion.Substring(0, 4));
            }
            catch
            {
                versionNumberRemmove = 0;
            }
            return versionNumberRemmove;
        }
        /// <summary>
        /// Strips the control-file prefix in either letter case and reads the next four characters
        /// as a number. Example: "s50_actua_507800.inf" becomes "7800.inf" and yields 7800; names
        /// that do not fit give 0.
        /// </summary>
        private int GetNumVersionFile(string tcFile)
        {
            int fileNameNum = 0;
            try
            {
                tcFile = Path.GetFileName(tcFile);
                tcFile = tcFile.Replace("S50_ACTUA_50", "").Replace("s50_actua_50", "");
                fileNameNum = Convert.ToInt32(tcFile.Substring(0, 4));
            }
            catch
            {
                fileNameNum = 0;
            }
            return fileNameNum;
        }
        /// <summary>
        /// Reports a failed library copy from an earlier run. When the flag written by
        /// CreateFileMessage exists, it posts an error notification pointing at the log and returns
        /// true. It then removes the flag, or moves it aside through S50ManageFiles when it cannot
        /// be deleted, so the notice appears once.
        /// </summary>
        public bool IsInitialMessage()
        {
            String lcErrorFilePath = Path.Combine(PathTerminal, "librerias", "error_update_files.txt");
            if (File.Exists(lcErrorFilePath))
            {
                Notifica._This._Add("Actualización " + _cNameProd, "No se pueden actualizar las librerías del terminal por que hay procesos en ejecución y no se han podido liberar.",
                                     "Para más información consulte el fichero " + string.Format("{0}", Log.LogFile), "", "", "", NotificaIconos.error,
                                     false, "", true, false, "", false, "", false
                );

                if (!ManageFiles.DeleteFile(lcErrorFilePath))
                {
                    if(ManageFiles is S50ManageFiles) ((S50ManageFiles)ManageFiles).MoveToTmp(lcErrorFilePath);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Valida la licencia
        /// </summary>
        /// <returns>Informa si la aplicación está licenciada</returns>
        public override bool ValidateLicense()
        {
            // No licence check happens here, so in UpdateServer the combined condition is decided
            // by ValidateDate alone.
            return true;
        }

        /// <summary>
        /// Ruta de archivo ejecutable
        /// </summary>
        public override string ExecutableFile
        {
            // Resolved against the terminal's newest version folder, or against its librerias
            // folder when no version folder exists.
            get { return Path.Combine(DirectoryFullNameVersion(PathTerminal), ExecutableFileName); }
        }

        private string ExecutableFileName { get { return "sage.50.exe"; } }
        /// <summary>
        /// Calcula y devuelve la ruta de los archivos del servidor
        /// </summary>
        public override string PathServer
        {
            get
            {
                if (String.IsNullOrEmpty(_pathServer))
                {
                    // Reads the [SERVIDOR] entry from the configuration under PathTerminal. When
                    // it is empty the terminal is its own server, IsTerminal becomes false, and
                    // Update only launches the program.
                    _pathServer = Utils.LeerConfigIni("[SERVIDOR]", PathTerminal);

                    // Si no existe la ruta de servidor en la configuración, utilizamos la propia actual
                    if (String.IsNullOrEmpty(_pathServer))
                    {
                        _pathServer = PathTerminal;
                    }
                }
                return _pathServer;
            }
        }

        /// <summary>
        /// Devuelve la versión del servidor
        /// </summary>
        public override string Version // sage.50.exe
        {
            get
            {
                // Major.minor of the server executable as built by _GetVersion; the ManageFiles
                // property passes it to the backup helper when creating it.
                return _GetVersion(Path.Combine(DirectoryFullNameVersion(PathServer), ExecutableFileName));
            }
        }

        /// <summary>
        /// Calcula y devuelve la ruta de los terminales
        /// </summary>
        public override string PathTerminal
        {
            get
            {
                if (String.IsNullOrEmpty(_pathTerminal))
                {
                    // The terminal root is the parent of the current directory: a process started
                    // in <root>\<version> gets <root>.
                    _pathTerminal = Directory.GetParent(Directory.GetCurrentDirectory()).FullName;
                }
                return _pathTerminal;
            }
        }

        /// <summary>
        /// Decides whether Update copies files (terminal root differs from server root) or only
        /// launches the program.
        /// </summary>
        private bool IsTerminal { get { return PathTerminal != PathServer; } }

        /// <summary>
        /// Argumentos para ejecutar la aplicación
        /// </summary>
        public override string _ArgumentsToLaunch
        {
            // Example: after setting "-x", the getter returns "-x CONTROLS50"; with nothing set it
            // returns " CONTROLS50".
            get { return _cArgumentsToLaunch + " " + ParamControl; }
            set { _cArgumentsToLaunch = value; }
        }
        protected override IManageFiles ManageFiles
        {
            get
            {
                // Built on first use with the shared log, a backup helper rooted at the current
                // directory, and the server Version. The constructors touch this property, so
                // PathServer, PathTerminal and Log are resolved while the instance is built.
                // Dispose clears the inherited _oManageFiles field.
                if (_oManageFiles == null)
                {
                    _oManageFiles = new S50ManageFiles(Log);
                    _oManageFiles.BackupFiles = new S50BackupFiles(Log, Directory.GetCurrentDirectory(), _oManageFiles);
                    _oManageFiles.BackupFiles.Version = this.Version;
                }
                return _oManageFiles;
            }
        }

        /// <summary>
        /// Módulo de test
        /// </summary>
        public override string TestModul
        {
            get
            {
                // A non-empty [FTP_LIBRERIAS] entry switches ComprobarVersionRelease to the PRE
                // environment and is handed to ConfigureConnection for downloads.
                return Utils.LeerConfigIni("[FTP_LIBRERIAS]", PathTerminal);
            }
        }

        /// <summary>
        /// Indica si la actualizacion está en modo pruebas
        /// </summary>
        public bool InTestMode
        {
            get
            {
                bool result;
                // Test mode is on when the [PRUEVAS] entry is SI or PERMANENTE in any letter case;
                // it only controls whether _ShowMessage opens dialogs.
                string lcTESTMODE = CallaBex.S50.Update.Classes.Utils.LeerConfigIni("[PRUEVAS]", PathTerminal).ToUpper();
                result = lcTESTMODE == "SI" || lcTESTMODE == "PERMANENTE";
                return result;
            }
        }

        protected override string FTPId { get { return "1"; } }

        #endregion Atributos y propiedades

        /// <summary>
        /// Cambia la ruta del Log
        /// </summary>
        /// <param name="path"></param>
        private void ChangePathLog(String path)
        {
            // Moves the log under the given root while keeping its file name, and skips the move
            // when the log already lives there (case-insensitive prefix test). A path that already
            // ends in the log subfolder is used as is; otherwise the subfolder is appended.
            // Configure runs again so the new file takes effect.
            if (!Log.LogFile.ToLower().StartsWith(path.ToLower()))
            {
                String lcLogFile;
                FileInfo loFileInfo = new FileInfo(Log.LogFile);
                if (path.EndsWith(@"LOGS\Sage50Releases"))
                    lcLogFile = Path.Combine(path, loFileInfo.Name);
                else
                    lcLogFile = Path.Combine(path, @"LOGS\Sage50Releases", loFileInfo.Name);

                _Log.LogFile = lcLogFile;
                _Log.Configure(Title);
            }
        }

        /// <summary>
        /// Actualiza el terminal
        /// </summary>
        public override bool Update()
        {

            // lbResult records whether the copy succeeded and only selects the cleanup further
            // down. lbSalida is never reassigned, so Update returns true on every path.
            bool lbResult = false;
            bool lbSalida = true;

            // Helper executables come from the server's "terminal" folder; program files come from
            // the newest server version folder, or from librerias.
            string lcPathServTerminal = Path.Combine(PathServer, "terminal");
            string lcPathServerFiles = DirectoryFullNameVersion(PathServer);
            ChangePathLog(Path.Combine(PathTerminal, @"LOGS\Sage50Releases"));

            SaveInfo("Comprobando actualizaciones del terminal " + PathTerminal);

            if (!IsUpdating())
            {
                if (IsTerminal)
                {
                    // Exclusions must be registered before AreFilesToCopy and the copy, because
                    // both consult NotAllowedPaths. In version mode the server librerias folder is
                    // excluded too, since _Execute synchronises it separately.
                    _SetNotAllowedPaths(lcPathServerFiles);
                    if (IsVersion)
                    {
                        _SetNotAllowedPaths(Path.Combine(PathServer, "librerias"));
                    }

                    // Zip libraries already present on the terminal are never overwritten from the
                    // server.
                    _NoCopyExist(Path.Combine(PathTerminal, "librerias"), Path.Combine(PathServer, "librerias"),
                        new List<string>() { "Ionic.Zip.dll", "Sage.Zip.dll", "ICSharpCode.SharpZipLib.dll", "ProDotNetZip.dll" });

                    string pathVersion = DirectoryNameVersion(PathServer);
                    if (AreFilesToCopy())
                    {
                        // Interactive sessions run _Execute inside the progress bar's work
                        // delegate and read the outcome back from _Result after _Start.
                        // Non-interactive hosts run it directly.
                        if (Environment.UserInteractive)
                        {
                            Application.EnableVisualStyles(); //se hace antes de crear el form para que se cree el form con estilos ya aplicados.-
                            _oProcessBar = new ProcessBar(true, "Actualizando Sage 50");
                            _oProcessBar._CancelationAllowed = false;
                            _oProcessBar._MostrarContador = false;
                            _oProcessBar._Delegar_Work += delegate ()
                            {
                                _oProcessBar._Result = _Execute(pathVersion, lcPathServTerminal);
                            };
                            // Both the bar's completion callback and the direct call below go to
                            // _OnComplete; its _bCompleted flag keeps the program from launching
                            // twice.
                            _oProcessBar._Delegar_OnCompleteWork += delegate ()
                            {
                                _OnComplete();
                            };

                            _oProcessBar._HideOnCompleteWork = false;
                            _oProcessBar._Start();
                            lbResult = Convert.ToBoolean(_oProcessBar._Result);

                        }
                        else
                        {
                            lbResult = _Execute(pathVersion, lcPathServTerminal);
                        }
                    }
                    else
                    {
                        SaveInfo($"No hay ficheros que actualizar para el terminal {PathTerminal}");
                    }

                    // Runs on every terminal path, including when nothing needed copying, so the
                    // program is launched in all those cases unless ErrorSOFramework set
                    // _bCompleted.
                    _OnComplete();

                    // Library mode prunes backups from the terminal librerias folder. Version mode
                    // removes older version folders only after a successful copy.
                    if (!IsVersion && ManageFiles.BackupFiles is S50BackupFiles)
                    {
                        ((S50BackupFiles)ManageFiles.BackupFiles).RemoveBackupFiles(Path.Combine(PathTerminal, @"librerias"));
                    }
                    else if (IsVersion && lbResult && ManageFiles.BackupFiles is S50BackupFiles)
                    {
                        ((S50BackupFiles)ManageFiles.BackupFiles).RemoveVersions(PathTerminal);
                    }
                }
                else
                {
                    // Running on the server itself: there is nothing to copy, so the program is
                    // launched directly.
                    LaunchProgram();
                }
                SaveInfo($"Fin actualización de {Title}");
            }
            else
            {
                MessageBox.Show("El servidor se está actualizando en estos momentos. No es posible iniciar la aplicación hasta que el proceso haya finalizado. Por favor, espere unos minutos y vuelva a intentarlo.", 
                    "Actualización en curso", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            // Closes the log4net appenders, so this is the last logging step of the run.
            log4net.LogManager.Shutdown();
            return lbSalida;
        }

        /// <summary>
        /// Launches the program on the first call. When a progress bar exists, it waits five
        /// seconds before closing the bar, keeping the window visible while the program starts.
        /// Later calls only close the bar.
        /// </summary>
        void _OnComplete()
        {
            if (!_bCompleted)
            {
                _bCompleted = true;
                this.LaunchProgram();
                if (_oProcessBar != null)
                {
                    System.Threading.Thread.Sleep(5000);
                }
            }
            _oProcessBar?.Close();
        }

        /// <summary>
        /// Copies the server files to the terminal and reports success. WarningSOFramework first
        /// warns about an incompatible OS or framework. Library mode then needs ValidaProcesos to
        /// clear running instances; version mode needs enough free disk space. The gauge moves
        /// through 0, 10, 50, 60 and 100 percent. ErrorSOFramework finally sets _bCompleted, which
        /// suppresses the launch on machines that cannot run the new version.
        /// </summary>
        bool _Execute(string pathVersion, string lcPathServTerminal)
        {
            string lcMessage;
            bool lbResult = false;
            bool lbSalida = true;
            bool llSaveError = true;

            FileComparer loFileComparer = new FileComparer();

            _oProcessBar?.InitGauge(0, 100, "");

            WarningSOFramework(pathVersion);

            if (((!IsVersion && ValidaProcesos(PathTerminal))) || (IsVersion && ValidaEspacioEnDisco()))
            {
                lcMessage = "Actualizando a la versión " + pathVersion;
                _oProcessBar?.InitGauge(10, 100, lcMessage + " (10%)");
                // UpdateFilesTerminal clears llSaveError when another update of this terminal is
                // already running, so that case is logged once as info instead of as an error.
                if (UpdateFilesTerminal(PathServer, PathTerminal, ref llSaveError))
                {
                    _oProcessBar?.InitGauge(50, 100, lcMessage + " (50%)");
                    // In library mode the result is true only for version names that IsMaster
                    // accepts. In version mode the value is overwritten below.
                    lbResult = IsMaster(pathVersion);
                    // The helper executables are copied only after the main folder copy has
                    // succeeded.
                    ManageFiles.CopyFile(Path.Combine(lcPathServTerminal, "Config.exe"), Path.Combine(PathTerminal, "Config.exe"), loFileComparer);
                    ManageFiles.CopyFile(Path.Combine(lcPathServTerminal, "Sage50.exe"), Path.Combine(PathTerminal, "Sage50.exe"), loFileComparer);
                    ManageFiles.CopyFile(Path.Combine(lcPathServTerminal, "ActualizarSage50.exe"), Path.Combine(PathTerminal, "ActualizarSage50.exe"), loFileComparer);
                    ManageFiles.CopyFile(Path.Combine(lcPathServTerminal, "importador_asientos.exe"), Path.Combine(PathTerminal, "importador_asientos.exe"), loFileComparer);
                }
                else
                {
                    if (llSaveError)
                    {
                        SaveError("Se ha producido un error al actualizar el del terminal", null);
                    }
                    lbSalida = false;
                }

                // In version mode the terminal librerias folder is also refreshed: older control
                // files are pruned first, then CopyFilesNoBreak copies the differing files.
                // lbResult becomes true whether or not that copy was needed, so in this mode it
                // matches the folder copy's success.
                if (IsVersion && lbSalida)
                {
                    string lcPathServLibrerias = Path.Combine(PathServer, "librerias");
                    string lcPathTermLibrerias = Path.Combine(PathTerminal, "librerias");
                    RemoveControlFiles(pathVersion, lcPathTermLibrerias);
                    if (Directory.Exists(lcPathServLibrerias) && AreFilesToCopy(lcPathServLibrerias, lcPathTermLibrerias, new FileComparer()))
                    {
                        _oProcessBar?.InitGauge(60, 100, lcMessage + " (60%)");
                        _Log.SaveInfo("Actualizando directorio " + lcPathTermLibrerias);
                        ((S50ManageFiles)ManageFiles).CopyFilesNoBreak(lcPathServLibrerias, lcPathTermLibrerias, new FileComparer());
                        _Log.SaveInfo("Directorio " + lcPathTermLibrerias + " actualizado.");
                    }
                    lbResult = true;
                }
                _oProcessBar?.InitGauge(100, 100, lcMessage + " (100%)");
                _bCompleted = ErrorSOFramework(pathVersion);
            }
            return lbResult;
        }

        /// <summary>
        /// For versions at or above the cut (see CuttingVersion), reports an incompatible OS or a
        /// missing framework as an error and returns true. The caller stores this in _bCompleted to
        /// block the launch. ValidateSOFramework replaces the XXX placeholder with the current
        /// build number.
        /// </summary>
        bool ErrorSOFramework(string tcVersion)
        {
            if (CuttingVersion(tcVersion))
            {
                string errorSO;
                string errorFW;
                errorSO = errorFW = "No es posible acceder a Sage 50.";
                errorSO += Environment.NewLine + Environment.NewLine + "La versión de Windows de este ordenador (XXX) no es compatible con " + _cNameProd + ".";
                errorSO += Environment.NewLine + Environment.NewLine + "Solo es posible acceder a " + _cNameProd +
                    " desde ordenadores con una versión de Windows igual o superior a Windows 10 o Windows Server 2016.";

                errorFW += Environment.NewLine + Environment.NewLine + "El ordenador no tiene instalado Framework.NET 4.8.";
                errorFW += Environment.NewLine + Environment.NewLine + "Solo es posible acceder a " + _cNameProd +
                    " si el ordenador tiene instalado el Framework.NET 4.8";

                return ValidateSOFramework(errorSO, errorFW, MessageBoxIcon.Error);
            }
            return false;
        }
        /// <summary>
        /// Same checks as ErrorSOFramework, shown as a warning before copying so the user knows the
        /// program will not start afterwards. Returns true for versions below the cut; _Execute
        /// ignores the result.
        /// </summary>
        bool WarningSOFramework(string tcVersion)
        {
            if (CuttingVersion(tcVersion))
            {
                string warningSO = "La versión de Windows de este ordenador (XXX) no es compatible con la versión 50." + tcVersion + "." +
                    Environment.NewLine + Environment.NewLine + "Una vez finalice la actualización no podrá acceder a " + _cNameProd +
                    " hasta que actualice la versión de Windows.";

                string warningFW = "El ordenador no tiene Framework .NET 4.8 instalado." +
                    Environment.NewLine + Environment.NewLine + "Una vez finalice la actualización no podrá acceder a " + _cNameProd +
                    " hasta que instale Framework .NET 4.8.";

                warningSO += Environment.NewLine + Environment.NewLine +
                    "IMPORTANTE: Pueden existir tareas programadas como copias de seguridad u otras que no se ejecutarán.";
                warningFW += Environment.NewLine + Environment.NewLine +
                    "IMPORTANTE: Pueden existir tareas programadas como copias de seguridad u otras que no se ejecutarán.";

                return ValidateSOFramework(warningSO, warningFW, MessageBoxIcon.Warning);
            }
            return true;
        }

        /// <summary>
        /// True when the version folder name parses as a System.Version at or above 50.7810.0.
        /// Examples: "50.7810.3" → true; "50.7800.1" → false; "2024.1.0" → true, because major 2024
        /// exceeds 50. "librerias", empty or unparsable names give false.
        /// </summary>
        bool CuttingVersion(string tcVersion)
        {
            try
            {
                if (!string.IsNullOrEmpty(tcVersion) && tcVersion != "librerias")
                {
                    Version loVersion = new Version(tcVersion);
                    Version loMinVersion = new Version(50, 7810, 0);
                    return loVersion >= loMinVersion;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// An incompatible OS takes precedence over a missing framework, so only one message is
        /// shown. It is logged on a single line and shown in a dialog only in interactive sessions,
        /// owned by the progress window when there is one. Returns true when either problem was
        /// found.
        /// </summary>
        bool ValidateSOFramework(string tcErrorSO, string tcErrorFW, MessageBoxIcon toIcon)
        {
            String lcError = "";
            if (ValidaFramework48.SOIncompatible)
            {
                lcError = Regex.Replace(tcErrorSO, "XXX", ValidaFramework48.GetCurrentBuildNumber.ToString());
            }
            else if (!ValidaFramework48.CheckFrameWork48())
            {
                lcError = tcErrorFW;
            }
            if (!String.IsNullOrEmpty(lcError))
            {
                SaveInfo(lcError.Replace(Environment.NewLine, " "));
                if (Environment.UserInteractive)
                {
                    if (_oProcessBar?._FormProcessBar == null)
                    {
                        MessageBox.Show(lcError, "Atención", MessageBoxButtons.OK, toIcon);
                    }
                    else
                    {
                        MessageBox.Show(_oProcessBar?._FormProcessBar, lcError, "Atención", MessageBoxButtons.OK, toIcon);
                    }
                }
                return true;
            }
            return false;
        }

        void _SetNotAllowedPaths(string tcPathServLibrerias)
        {
            // Staging, log and release-library entries under the given server folder, kept out of
            // every terminal copy.
            ManageFiles.NotAllowedPaths.Add(Path.Combine(tcPathServLibrerias, "update.backup."));
            ManageFiles.NotAllowedPaths.Add(Path.Combine(tcPathServLibrerias, "tmp.update"));
            ManageFiles.NotAllowedPaths.Add(Path.Combine(tcPathServLibrerias, "update.log"));
            ManageFiles.NotAllowedPaths.Add(Path.Combine(tcPathServLibrerias, "CallaBex.S50.UpdateRelease.dll"));
        }

        bool IsMaster(string pathVersion)
        {
            // Matches names starting with "50." plus four digits and ".0", or four digits, one
            // digit and ".0". Examples: "50.7810.0" and "2024.1.0" match; "2024.1.5" does not.
            return Regex.IsMatch(pathVersion, @"^50\.[0-9]{4}\.0") || Regex.IsMatch(pathVersion, @"^[0-9]{4}\.[0-9]{1}\.0");
        }
        /// <summary>
        /// Comprueba si hay espacio en disco para copiar ficheros
        /// </summary>
        /// <returns>bool</returns>
        bool ValidaEspacioEnDisco()
        {
            // Compares the full size of the server version folder with the free space on the drive
            // that holds this assembly. Example: a 500 MB folder with 400 MB free logs an error
            // and returns false. Equal sizes also return false, without the log line.
            var directory = new DirectoryInfo(DirectoryFullNameVersion(PathServer));

            long directorySize = DirSize(directory);
            long driveSize = DriveSize();

            if (driveSize < directorySize)
            {
                SaveError($"Espacio necesario para la copia insuficiente {directorySize}, espacio disponible {driveSize}", null);
            }

            return driveSize > directorySize;
        }

        /// <summary>
        /// Tamaño de espacio libre en disco donde se ejecuta la app
        /// </summary>
        long DriveSize()
        {
            // CodeBase is a file URI, so it is unescaped and reduced to its directory before the
            // drive root is taken.
            var uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            var directory = new FileInfo(Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path)));
            var drive = new DriveInfo(directory.Directory.Root.FullName);
            return drive.AvailableFreeSpace;
        }

        /// <summary>
        /// Calcular tamaño de directorio en bytes
        /// </summary>
        /// <param name="d"></param>
        long DirSize(DirectoryInfo d)
        {
            // Recursive sum of all file lengths in the folder and its subfolders.
            return d.GetFiles().Sum(file => file.Length) + d.GetDirectories().Sum(file => DirSize(file));
        }

        /// <summary>
        /// Comprueba si está actualizandose el servidor
        /// </summary>
        bool IsUpdating()
        {
            // The server-wide control file lives in the server TEMP folder; its content is judged
            // by FileControlUpdate.
            String lcFile = Path.Combine(PathServer, "TEMP", "update.inf");
            if (File.Exists(lcFile) && FileControlUpdate(lcFile))
            {
                SaveInfo(String.Format("Se ha detectado que hay una actualización en curso ({0}). No se puede lanzar la aplicación {1} {2} ", lcFile, LaunchExe, _ArgumentsToLaunch));
                return true;
            }
            return false;
        }
        /// <summary>
        /// Indica si existe el fichero de control (true) y la última modificación del fichero aún está activa (update.backup), por defecto si no se encuentra update.backup (false).
        /// </summary>
        /// <param name="tcFileControl"></param>
        bool FileControlUpdate(string tcFileControl)
        {
            // The control file holds a path, optionally with a (RutaServidor) token for the server
            // root. Empty or unreadable content counts as an update in progress, and a path that
            // no longer exists counts as finished. Otherwise the update is live while that path
            // was written within the last 15 minutes. Example: written 20 minutes ago → the
            // control file is removed and false returned.
            string lcFolderBackup = ReadFile(tcFileControl);
            if (string.IsNullOrWhiteSpace(lcFolderBackup))
                return true;

            // _pathServer is used directly here; it is already filled because IsUpdating read
            // PathServer first.
            lcFolderBackup = lcFolderBackup.Trim().Replace("(RutaServidor)", _pathServer);
            if (!File.Exists(lcFolderBackup) && !Directory.Exists(lcFolderBackup))
                return false;

            double llMinutes = 0;
            DateTime ldDateFile = DateTime.Now;
            try
            {
                ldDateFile = File.GetLastWriteTime(lcFolderBackup);
                llMinutes = (DateTime.Now - ldDateFile).TotalMinutes;
            }
            catch
            {
                // A failure reading the timestamp leaves 0 minutes, which is treated as still in
                // progress.
                llMinutes = 0;
            }
            if (llMinutes > 15)
            {
                EliminarFichero(tcFileControl);
                SaveInfo("Se ha detectado que la última ejecución del proceso de actualización no ha finalizado correctamente. Se recomienda realizar el proceso de actualización manualmente.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns an empty string on any read error, and FileControlUpdate treats that as an
        /// update in progress.
        /// </summary>
        String ReadFile(String tcFile)
        {
            String lcResult = "";
            try
            {
                lcResult = File.ReadAllText(tcFile, Encoding.Default);
            }
            catch (Exception)
            {
                return "";
            }
            return lcResult;
        }
        /// <summary>
        /// Delete errors are ignored, so the stale control file may be found again on the next run.
        /// </summary>
        void EliminarFichero(String tcFile)
        {
            try
            {
                if (File.Exists(tcFile))
                {
                    File.Delete(tcFile);
                }
            }
            catch { }
        }
        /// <summary>
        /// Comprueba si ha alguno de los ficheros de la lista en el terminal, en ese caso no lo copia del servidor
        /// </summary>
        /// <param name="tcPathTermLibrerias">Ruta de libreria terminal</param>
        /// <param name="tcPathServLibrerias">Ruta de libreria servidor</param>
        /// <param name="toList">Lista de fichero</param>
        void _NoCopyExist(string tcPathTermLibrerias, string tcPathServLibrerias, List<string> toList)
        {
            // Both the listed spelling and its lower-case form are excluded.
            foreach (string lcFile in toList)
            {
                if (File.Exists(Path.Combine(tcPathTermLibrerias, lcFile)))
                {
                    ManageFiles.NotAllowedPaths.Add(Path.Combine(tcPathServLibrerias, lcFile));
                    ManageFiles.NotAllowedPaths.Add(Path.Combine(tcPathServLibrerias, lcFile.ToLower()));
                }
            }
        }

        /// <summary>
        /// Comprueba si hay ficheros a copiar
        /// </summary>
        public bool AreFilesToCopy()
        {
            // Decides whether the terminal needs anything from the server, stopping at the first
            // difference. Library mode compares the two librerias folders after ValidaLastUpdates
            // finds no recent update.temp or update.zip; a missing server librerias folder returns
            // false. Version mode also rejects a server folder still being built, and returns true
            // at once when the newest version names differ. Both modes check the four helper
            // executables before the recursive folder compare.
            string lcPathOrig, lcPathDestino;
            string lcPathServTerminal = Path.Combine(PathServer, "terminal");
            FileComparer loFileComparer = new FileComparer();
            if (!IsVersion)
            {
                lcPathOrig = Path.Combine(PathServer, "librerias");
                lcPathDestino = Path.Combine(PathTerminal, "librerias");

                // Exclusions are registered before the compare so staging files are not reported
                // as differences.
                _CreateNotAllowedPaths(lcPathOrig);

                SaveInfo("Comparando estructuras de ficheros " + lcPathOrig + " => " + lcPathDestino);
                if (Directory.Exists(lcPathOrig) && ValidaLastUpdates(lcPathOrig))
                {
                    if (IsFileToCopy(Path.Combine(lcPathServTerminal, "Config.exe"), Path.Combine(PathTerminal, "Config.exe"), loFileComparer))
                        return true;

                    if (IsFileToCopy(Path.Combine(lcPathServTerminal, "Sage50.exe"), Path.Combine(PathTerminal, "Sage50.exe"), loFileComparer))
                        return true;

                    if (IsFileToCopy(Path.Combine(lcPathServTerminal, "importador_asientos.exe"), Path.Combine(PathTerminal, "importador_asientos.exe"), loFileComparer))
                        return true;

                    if (IsFileToCopy(Path.Combine(lcPathServTerminal, "ActualizarSage50.exe"), Path.Combine(PathTerminal, "ActualizarSage50.exe"), loFileComparer))
                        return true;

                    return AreFilesToCopy(lcPathOrig, lcPathDestino, new FileComparer());
                }
            }
            else if (ValidaLastUpdates(PathServer))
            {
                lcPathOrig = DirectoryFullNameVersion(PathServer);
                lcPathDestino = DirectoryFullNameVersion(PathTerminal);
                if (!ValidaFolderServer(lcPathOrig))
                {
                    return false;
                }

                SaveInfo("Comparando estructuras de ficheros " + lcPathOrig + " => " + lcPathDestino);

                _CreateNotAllowedPaths(lcPathOrig);

                // Example: newest server folder "2024.1.5" against newest terminal folder
                // "2024.1.4" returns true without comparing any files.
                if (DirectoryNameVersion(PathServer) != DirectoryNameVersion(PathTerminal))
                {
                    return true;
                }

                if (IsFileToCopy(Path.Combine(lcPathServTerminal, "Config.exe"), Path.Combine(PathTerminal, "Config.exe"), loFileComparer))
                    return true;

                if (IsFileToCopy(Path.Combine(lcPathServTerminal, "Sage50.exe"), Path.Combine(PathTerminal, "Sage50.exe"), loFileComparer))
                    return true;

                if (IsFileToCopy(Path.Combine(lcPathServTerminal, "importador_asientos.exe"), Path.Combine(PathTerminal, "importador_asientos.exe"), loFileComparer))
                    return true;

                if (IsFileToCopy(Path.Combine(lcPathServTerminal, "ActualizarSage50.exe"), Path.Combine(PathTerminal, "ActualizarSage50.exe"), loFileComparer))
                    return true;

                return AreFilesToCopy(lcPathOrig, lcPathDestino, new FileComparer());
            }
            return false;
        }
        /// <summary>
        /// The _cFileUpdating marker inside the version folder means the server is still building
        /// it. A marker written within the last 30 minutes returns false. Older markers, no marker,
        /// or an error while checking return true. ExecuteAfterCopyFiles removes the marker once
        /// the post-copy steps finish.
        /// </summary>
        bool ValidaFolderServer(string tcPath)
        {
            try
            {
                SaveInfo("Comprobando la carpeta " + tcPath);

                string lcFile = Path.Combine(tcPath, _cFileUpdating);

                if (!File.Exists(lcFile))
                {
                    SaveInfo("La carpeta " + tcPath + " es correcta");
                    return true;
                }
                else
                {
                    FileInfo loFileInfo = new FileInfo(lcFile);
                    DateTime ldDateFile = loFileInfo.LastWriteTime;

                    //Identificar si el fichero es anterior a 30 minutos
                    if ((DateTime.Now - ldDateFile).TotalMinutes > 30)
                    {
                        SaveInfo("Se ha encontrado el fichero " + lcFile + " pero es anterior, la carpeta " + tcPath + " es correcta");
                        return true;
                    }
                    else
                    {
                        SaveInfo("Existe el fichero " + lcFile + ", se está actualizando el servidor " + tcPath);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                SaveInfo("No se ha comprobado la carpeta del servidor " + tcPath + " (" + ex.Message + ")");
            }
            return true;
        }

        /// <summary>
        /// True while another update of this terminal is running: the marker exists, was written
        /// today, and is at most 10 minutes old. A marker from an earlier day counts as stale even
        /// when younger, e.g. written at 23:58 and checked at 00:03. Any error while checking
        /// returns true, so uncertainty blocks the update.
        /// </summary>
        bool TerminalActualizando(string tcPath)
        {
            try
            {
                string lcFile = Path.Combine(tcPath, _cFileUpdatingTerminal);

                SaveInfo("Comprobando el fichero " + lcFile);

                if (!File.Exists(lcFile))
                {
                    SaveInfo("El fichero no existe, se puede actualizar");
                    return false;
                }
                else
                {
                    FileInfo loFileInfo = new FileInfo(lcFile);
                    DateTime ldDateFile = loFileInfo.LastWriteTime;

                    //Identificar si el fichero tiene más de 10 minutos
                    if (DateTime.Now.Date != ldDateFile.Date || (DateTime.Now - ldDateFile).TotalMinutes > 10)
                    {
                        SaveInfo("Se ha encontrado el fichero " + lcFile + " pero es anterior, se puede actualizar");
                        return false;
                    }
                    else
                    {
                        SaveInfo("Existe el fichero " + lcFile + ", se está actualizando el terminal " + tcPath);
                    }
                }
            }
            catch (Exception ex)
            {
                SaveInfo("Se ha producido un error al comprobar el terminal " + tcPath + " (" + ex.Message + ")");
            }
            return true;
        }

        /// <summary>
        /// Same rule as TerminalActualizando, applied to the server-root marker with a 15-minute
        /// limit.
        /// </summary>
        bool ServerActualizando(string tcPath)
        {
            try
            {
                string lcFile = Path.Combine(tcPath, _cFileUpdatingServer);

                SaveInfo("Comprobando el fichero " + lcFile);

                if (!File.Exists(lcFile))
                {
                    SaveInfo("El fichero no existe, se puede actualizar");
                    return false;
                }
                else
                {
                    FileInfo loFileInfo = new FileInfo(lcFile);
                    DateTime ldDateFile = loFileInfo.LastWriteTime;

                    //Identificar si el fichero tiene más de 15 minutos
                    if (DateTime.Now.Date != ldDateFile.Date || (DateTime.Now - ldDateFile).TotalMinutes > 15)
                    {
                        SaveInfo("Se ha encontrado el fichero " + lcFile + " pero es anterior, se puede actualizar");
                        return false;
                    }
                    else
                    {
                        SaveInfo("Existe el fichero " + lcFile + ", se está actualizando el servidor " + tcPath);
                    }
                }
            }
            catch (Exception ex)
            {
                SaveInfo("Se ha producido un error al comprobar el servidor " + tcPath + " (" + ex.Message + ")");
            }
            return true;
        }

        void _CreateNotAllowedPaths(string pathOrig)
        {
            // Staging, download and log entries plus the building marker of the origin folder;
            // registered before any compare so none of them count as a difference.
            ManageFiles.NotAllowedPaths.Add(Path.Combine(pathOrig, "tmp.update"));
            ManageFiles.NotAllowedPaths.Add(Path.Combine(pathOrig, "update.temp"));
            ManageFiles.NotAllowedPaths.Add(Path.Combine(pathOrig, "update.zip"));
            ManageFiles.NotAllowedPaths.Add(Path.Combine(pathOrig, "update.backup."));                
            ManageFiles.NotAllowedPaths.Add(Path.Combine(pathOrig, "update.log"));
            ManageFiles.NotAllowedPaths.Add(Path.Combine(pathOrig, "CallaBex.S50.UpdateRelease.dll"));
            ManageFiles.NotAllowedPaths.Add(Path.Combine(pathOrig, _cFileUpdating));
        }

        /// <summary>
        /// Recursive check that stops at the first difference. An empty origin returns false; a
        /// non-empty origin with no destination folder returns true. Subfolders that ManageFiles
        /// does not allow are skipped. Example: origin holds subfolder "x" but the destination
        /// lacks it → the recursive call sees no destination and returns true.
        /// </summary>
        bool AreFilesToCopy(string pathOrig, string pathDest, IComparer<FileInfo> fileComparer = null)
        {
            string lcPath;
            FileInfo loFileInfoOrig;
            string[] lcFiles = Directory.GetFiles(pathOrig);
            string[] lcDirs = Directory.GetDirectories(pathOrig);

            if (lcFiles.Count() > 0 || lcDirs.Count() > 0)
            {
                if (!Directory.Exists(pathDest))
                {
                    return true;
                }

                foreach (var lcDir in lcDirs)
                {
                    if (IsAllowedPath(lcDir))
                    {
                        var loDirInfo = new DirectoryInfo(lcDir);
                        lcPath = Path.Combine(pathDest, loDirInfo.Name);
                        // Path.Combine returns lcDir itself here, because GetDirectories yields
                        // full paths and a rooted second argument replaces the first.
                        if (AreFilesToCopy(Path.Combine(pathOrig, lcDir), lcPath, fileComparer))
                        {
                            return true;
                        }
                    }

                }
                foreach (var lcFileAct in lcFiles)
                {
                    loFileInfoOrig = new FileInfo(lcFileAct);
                    lcPath = Path.Combine(pathDest, loFileInfoOrig.Name);
                    if (IsFileToCopy(lcFileAct, lcPath, fileComparer))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        bool IsFileToCopy(string pathFileOrig, string lcPathDestino, IComparer<FileInfo> fileComparer)
        {
            FileInfo loFileInfoOrig = new FileInfo(pathFileOrig);
            FileInfo loFileInfoDest = new FileInfo(lcPathDestino);
            // A missing or disallowed origin file is never copied. Otherwise a null comparer means
            // always copy, and a non-zero comparison means the files differ.
            if (loFileInfoOrig.Exists && IsAllowedPath(pathFileOrig))
            {
                if (fileComparer == null || fileComparer.Compare(loFileInfoOrig, loFileInfoDest) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        bool IsAllowedPath(string tcPath)
        {
            // Relies on ManageFiles being the S50ManageFiles built by the ManageFiles property.
            return ((S50ManageFiles)ManageFiles).IsAllowedPath(tcPath);
        }

        /// <summary>
        /// Makes sure no running instance of the launch executable from this exact path would lock
        /// the files. Visible instances stop the update with a message asking the user to close
        /// them. Hidden instances are killed when accessible; if any is inaccessible or cannot be
        /// killed, a flag file is written for IsInitialMessage. Any failure shows a dialog and
        /// returns false; otherwise, or when the executable is absent, it returns true.
        /// </summary>
        bool ValidaProcesos(string pathTerminal)
        {
            FileInfo loFileExe;
            bool lbCopiarLibrerias = true;
            //Comprobación con la ruta actual
            if (File.Exists(LaunchExe))
            {
                loFileExe = new FileInfo(LaunchExe); //sage.50.exe
                // The process name is the file name without its extension, which is the form
                // Process.GetProcessesByName expects.
                string executableName = loFileExe.Name.Replace(loFileExe.Extension, "");
                try
                {
                    // Obtener los procesos de la aplicación
                    var processList = new List<ProcessInfo>();
                    foreach (var process in Process.GetProcessesByName(executableName))
                    {
                        // Every same-named process is wrapped first; the filter on the next
                        // statement narrows the list by path.
                        processList.Add(new ProcessInfo(process));
                    }
                    // Comprobar si los procesos en ejecución son del directorio que se pretende actualizar
                    processList = processList.Where(loProcess => loProcess.ExecutablePath == loFileExe.FullName).ToList();
                    // Only instances started from the same full path remain, so instances running
                    // from other folders do not block this terminal.
                    if (processList.Count > 0)
                    {
                        // Ventana que no se ve (hay que forzar la finalización)
                        var processNoMainWindow = processList.Where(loProcess => loProcess.NoMainWindow == true).ToList();
                        // Ventana visible
                        var processMainWindow = processList.Where(loProcess => loProcess.NoMainWindow == false).ToList();
                        // Ventana que no se ve (hay que forzar la finalización) y no es admin
                        var processNoAccess = processNoMainWindow.Where(loProcess => loProcess.CanAccess == false).ToList();
                        // Ventana que no se ve (hay que forzar la finalización) y es admin
                        var processAccess = processNoMainWindow.Where(loProcess => loProcess.CanAccess == true).ToList();
                        if (processList.Count > 0)
                        {
                            SaveInfo(string.Format("Se han detectado {0} procesos de {1} ({2}) en ejecución", processList.Count, _cNameProd, loFileExe.FullName));

                            // Hay procesos ejecutándose con ventana activa
                            if (processMainWindow.Count > 0)
                            {
                                SaveInfo(string.Format("No se puede actualizar las librerías de {0} porque hay {1} procesos en ejecución", pathTerminal, processMainWindow.Count));
                                // The false argument keeps the catch block below from writing the
                                // flag file, because the user is expected to close the window.
                                throw new ProcessException(string.Format("No se pueden actualizar las librerías. Se ha detectado que hay otro{1} de {0}. Cierre{2}.", _cNameProd, (processMainWindow.Count > 1) ? "s procesos en ejecución " : " proceso en ejecución ", (processMainWindow.Count > 1) ? " la aplicación de cada uno de los terminales" : " la aplicación del terminal"), false);
                            }

                            // Hay procesos ejecutándose bloqueados
                            if (processNoMainWindow.Count > 0)
                            {
                                // Hay procesos ejecutándose bloqueados y sin permiso
                                if (processNoAccess.Count > 0)
                                {
                                    SaveInfo(string.Format("No se puede actualizar las librerías de {0} porque hay {1} procesos en ejecución", pathTerminal, processNoAccess.Count));
                                    throw new ProcessException(true);
                                }
                                // Hay procesos ejecutándose bloqueados y con permisos
                                else if (processAccess.Count > 0)
                                {
                                    foreach (var pro in processAccess)
                                    {
                                        // Kills stop at the first failure, which raises the
                                        // exception that writes the flag file.
                                        if (!pro.Kill())
                                        {
                                            SaveError(string.Format("No se ha podido finalizar el proceso en ejecución de {0} para permitir su actualización: {1}", _cNameProd, pro.ErrorMessage), null);
                                            throw new ProcessException(true);
                                        }
                                    }
                                    SaveInfo(string.Format("Se han finalizado {0} procesos en ejecución de {1}", processAccess.Count(), _cNameProd));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Si las condiciones de error vienen condicionadas o provocadas por nosotros
                    string lcMensajeError = string.Format("Se han actualizado algunos componentes de {0} y no se han podido copiar en el terminal. Para poder actualizar estos componentes debe reiniciar el equipo.", _cNameProd);
                    // The flag file is written for ProcessException instances that ask for it and
                    // for any other exception. A ProcessException with a message replaces the
                    // default text shown in the dialog.
                    if (ex is ProcessException && ((ProcessException)ex).CreateFile || !(ex is ProcessException))
                    {
                        CreateFileMessage();
                    }
                    if (ex is ProcessException && !string.IsNullOrEmpty(((ProcessException)ex).Message))
                    {
                        lcMensajeError = ((ProcessException)ex).Message;
                    }
                    else if (!(ex is ProcessException))
                    {
                        SaveError(string.Format("Error al forzar la detención de procesos de {0} para su actualización",
                            _cNameProd), ex);
                    }
                    MessageBox.Show(lcMensajeError, "Actualización librerías", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    lbCopiarLibrerias = false;
                }
            }
            return lbCopiarLibrerias;
        }

        /// <summary>
        /// Builds a short version string from the file version. Examples: 50.7810.x.x → "50.7810";
        /// 0.7810 → "7810"; 0.0.5 → "5". A missing file, or zero major, minor and build parts,
        /// gives an empty string.
        /// </summary>
        String _GetVersion(string pathFile)
        {
            string result = string.Empty;
            if (File.Exists(pathFile))
            {
                FileVersionInfo fileVersion = GetFileVersion(pathFile);
                if (fileVersion != null)
                {
                    if (fileVersion.FileMajorPart > 0 && fileVersion.FileMinorPart > 0)
                    {
                        result = string.Format("{0}.{1}", fileVersion.FileMajorPart, fileVersion.FileMinorPart);
                    }
                    else if (fileVersion.FileMinorPart > 0)
                    {
                        result = Convert.ToString(fileVersion.FileMinorPart);
                    }
                    else if (fileVersion.FileBuildPart > 0)
                    {
                        result = Convert.ToString(fileVersion.FileBuildPart);
                    }
                }
            }
            return result;
        }
        String _GetFullVersion(string pathFile)
        {
            string result = string.Empty;
            if (File.Exists(pathFile))
            {
                // Returns the full FileVersion string, or an empty string when the file does not
                // exist.
                result = FileVersionInfo.GetVersionInfo(pathFile).FileVersion;
            }
            return result;
        }

        protected override bool ValidateControlFile(String fileName)
        {
            // Replaces the last extension with .inf and looks for that file in the server's
            // version folder. Examples: "update.zip" → "update.inf"; "a.b.zip" → "a.b.inf"; "name"
            // → "name.inf".
            String lcVersion = DirectoryFullNameVersion(PathServer);

            if (fileName.Contains("."))
            {
                fileName = fileName.Substring(0, fileName.LastIndexOf("."));
            }

            fileName = String.Format("{0}.inf", fileName);

            return File.Exists(Path.Combine(lcVersion, fileName));
        }

        String DirectoryNameVersion(string path)
        {
            // Picks the newest subfolder that holds the main executable, ordered by
            // FUNCTIONS._ConvertVersionToNumber. Year-style names (four digits, one digit, one to
            // three digits, e.g. "2024.1.5") are tried first, and "50."-style names (e.g.
            // "50.7810.3") only when none qualifies. With neither, the result is "librerias",
            // which puts the class in library mode.
            String lcVersion = "";

            var lcLocations = Directory.GetDirectories(path, "*.*");

            if (lcLocations.Length > 0)
            {
                lcVersion = (from lcDirName in lcLocations select new DirectoryInfo(lcDirName) into x orderby FUNCTIONS._ConvertVersionToNumber(x.Name) descending select x).ToList().Where(loDir => Regex.IsMatch(loDir.Name, @"^[0-9]{4}\.[0-9]{1}\.[0-9]{1,3}$") && File.Exists(Path.Combine(loDir.FullName, ExecutableFileName))).Select(loDir => loDir.Name).FirstOrDefault();
            }

            if (String.IsNullOrEmpty(lcVersion))
            {
                lcLocations = Directory.GetDirectories(path, "50.*");

                if (lcLocations.Length > 0)
                {
                    lcVersion = (from lcDirName in lcLocations select new DirectoryInfo(lcDirName) into x orderby FUNCTIONS._ConvertVersionToNumber(x.Name) descending select x).ToList().Where(loDir => Regex.IsMatch(loDir.Name, @"^50\.[0-9]{4}\.[0-9]{1,3}$") && File.Exists(Path.Combine(loDir.FullName, ExecutableFileName))).Select(loDir => loDir.Name).FirstOrDefault();
                }
            }

            if (String.IsNullOrEmpty(lcVersion))
            {
                lcVersion = "librerias";
            }

            return lcVersion;
        }
        /// <summary>
        /// Devuelve path directorio actual + directorio versión
        /// </summary>
        /// <param name="path"></param>
        string DirectoryFullNameVersion(string path)
        {
            // Rescans the folder on every call, unlike the cached PathVersion.
            return Path.Combine(path, DirectoryNameVersion(path));
        }

        /// <summary>
        /// Copia LorriTia.exe desde directorio version servidor -> terminal
        /// </summary>
        public bool UpdateLorriTia()
        {
            // Copies LorriTia.exe between the newest version folders on each side and returns the
            // copy result.
            string lcPathServer = DirectoryFullNameVersion(PathServer);
            string lcPathTerminal = DirectoryFullNameVersion(PathTerminal);
            String lcPathSource = Path.Combine(lcPathServer, "LorriTia.exe");
            String lcPathDest = Path.Combine(lcPathTerminal, "LorriTia.exe");
            Log.SaveInfo("Actualizando fichero " + lcPathSource + "->" + lcPathDest);
            return ManageFiles.CopyFile(lcPathSource, lcPathDest, new FileComparer());
        }

        /// <summary>
        /// Actualiza las librerías del servidor, descaraga fichero de web de sage y comprueba si se ha actualizado el mismo día.
        /// </summary>
        public bool UpdateServer()
        {
            // lbSalida is never reassigned, so the method returns true on every path; outcomes are
            // reported through the log and notifications.
            bool lbSalida = true;

            ChangePathLog(Path.Combine(PathServer, @"LOGS\Sage50Releases"));

            // When the server is already being updated nothing runs, including the backup cleanup
            // at the end.
            bool lbUpdating = IsUpdating();
            if (!lbUpdating) // actualizando -> update.inf
            {
                // ValidateDate writes today's date, so a second call on the same day stops here.
                if (ValidateDate() && ValidateLicense())
                {

                    // The version comes from the terminal-side executable (ExecutableFile) and is
                    // sent to the remote check as the current version.
                    FileVersionInfo loVersionInfo = GetFileVersion(ExecutableFile);
                    _cVersionInicial = loVersionInfo.FileVersion;

                    SaveInfo("Inicializando actualización de " + Title);

                    string lcErrorVersionRelease;

                    if (ComprobarVersionRelease(_cVersionInicial, out lcErrorVersionRelease))
                    {
                        SaveInfo("Carpeta de descarga: " + CombinedModuloVersion);

                        // UpdateFiles is inherited; its result chooses between the MIDP step and a
                        // failure notification.
                        if (UpdateFiles(PathServer))
                        {

                            CheckMIDP(PathServer);

                            SaveInfo("El proceso de actualización ha finalizado correctamente");

                            // This is the inherited ProcessBar property, not the terminal's
                            // _oProcessBar.
                            ProcessBar.Close();
                        }
                        else
                        {
                            Notifica._This._Add("Actualización " + _cNameProd, "Actualización fallida de librerías de " + _cNameProd,
                                                 "Para más información consulte el fichero " + string.Format("{0}", _Log.LogFile), "", "", "", NotificaIconos.error,
                                                 false, "", true, false, "", false, "", false
                            );
                        }
                    }
                    else
                    {
                        SaveError(lcErrorVersionRelease, null);
                    }

                    // These steps run after the release check whether or not the update succeeded.
                    // The release hooks run only when the release library is present; add-ons and
                    // listings need a database connection. Older control files in the current
                    // version folder are pruned last.
                    ExecuteAfterCopyFilesCondicional();
                    _ActualizarAddons();
                    _ActualizarListados();
                    string lcVersion = DirectoryNameVersion(PathServer);

                    RemoveControlFiles(lcVersion, Path.Combine(PathServer, lcVersion));
                }
            }
            // Backup and old-version cleanup on the server run only when this call was not blocked
            // by a running update.
            if (!lbUpdating && ManageFiles.BackupFiles is S50BackupFiles)
            {
                SaveInfo("Eliminar copias de ficheros de " + PathServer);
                ((S50BackupFiles)ManageFiles.BackupFiles).RemoveBackupFiles(Path.Combine(PathServer, "librerias"));

                SaveInfo("Eliminar versiones anteriores de " + PathServer);
                ((S50BackupFiles)ManageFiles.BackupFiles).RemoveVersions(PathServer);
            }

            SaveInfo("Fin actualización de " + Title);
            log4net.LogManager.Shutdown();
            return lbSalida;
        }

        /// <summary>
        /// Asks the configured web service whether version tcVersion may update, using the PRE
        /// environment when TestModul is set. Returns false with a message when the request throws
        /// and there is no database connection, or when the reply carries a Code above zero. A
        /// non-empty lcMessage, set by the request or by a JSON parse failure, lets the update
        /// proceed without a message.
        /// </summary>
        [ExcludeFromCodeCoverage]
        bool ComprobarVersionRelease(string tcVersion, out string tcErrorVersionRelease)
        {
            ResultadoRequest loResultado = new ResultadoRequest();
            String lcMessage = "";
            string lcEntorno = "PRO";
            if (!string.IsNullOrWhiteSpace(TestModul)) lcEntorno = "PRE";
            // Protocol settings are applied before the request is built and sent.
            FUNCTIONS.EstablecerProtocoloTLS();
            string lcUrl = ServicesBaseUrl + "configCanUpdate/1/?entorno=" + lcEntorno + "&version=" + tcVersion;
            string lcResponse = string.Empty;
            string lcException = string.Empty;
            try
            {
                lcResponse = FUNCTIONS.Realizar_Peticion_Web(lcUrl, ref lcMessage);
            }
            catch (Exception loExceptionRequest)
            {
                lcException = loExceptionRequest.Message;
            }

            // A request exception is tolerated when a database connection exists; the parse below
            // then sees no response.
            if (!string.IsNullOrWhiteSpace(lcException) && string.IsNullOrWhiteSpace(DB.Conexion))
            {
                tcErrorVersionRelease = "Error al realizar la petición Web (" + lcException + ")";
                return false;
            }

            try
            {
                if (!string.IsNullOrWhiteSpace(lcResponse))
                {
                    loResultado = new JavaScriptSerializer().Deserialize<ResultadoRequest>(lcResponse);
                }
            }
            catch (Exception ex)
            {
                lcMessage = ex.Message;
            }

            if (!string.IsNullOrWhiteSpace(lcMessage))
            {
                tcErrorVersionRelease = "";
                return true;
            }

            // A Code above zero means this version must not update; MsgError is handed back for
            // logging.
            if (loResultado.Code > 0)
            {
                tcErrorVersionRelease = loResultado.MsgError;
                return false;
            }
            tcErrorVersionRelease = "";
            return true;
        }

        /// <summary>
        /// Applies patch libraries to the server's current version. The file version is cut at its
        /// last dot ("50.7810.3.0" → "50.7810.3"), and each listed library must carry that plus its
        /// own patch number, e.g. "50.7810.3.2". If any listed file differs or is missing, the
        /// patch zip is downloaded into update.zip, extracted to update.temp and copied over the
        /// version folder under a backup. An exception restores the backup; the finally block
        /// removes both folders and the backup.
        /// </summary>
        void CheckMIDP(string pathServer)
        {
            string pathFiles;
            string fileVersion;
            List<MIDP> loMIDPList;
            FileVersionInfo loFileVersion;
            String lcPathFilesZip = Path.Combine(pathServer, "update.zip");
            String lcPathTemp = Path.Combine(pathServer, "update.temp");

            try
            {
                pathFiles = DirectoryFullNameVersion(pathServer);
                loFileVersion = GetFileVersion(Path.Combine(pathFiles, ExecutableFileName));
                if (loFileVersion != null)
                {
                    fileVersion = loFileVersion.FileVersion;
                    fileVersion = fileVersion.Substring(0, fileVersion.LastIndexOf("."));
                    String lcPathServerLibrerias = Path.Combine(PathServer, "librerias");

                    SaveInfo("Comprobando actualizaciones MIDP de la versión " + fileVersion);

                    loMIDPList = GetMIDP(fileVersion);

                    if (loMIDPList.Count > 0)
                    {
                        SaveInfo(String.Format("Encontrada{0} {1} actualizacion{2} MIDP para la versión {3}", (loMIDPList.Count > 1 ? "s" : ""), loMIDPList.Count, (loMIDPList.Count > 1 ? "es" : ""), fileVersion));

                        if (loMIDPList.Where(f => !_ComprobarVersionFichero(Path.Combine(pathFiles, f.Libreria), fileVersion + "." + f.Version)).Any())
                        {
                            // Leftover folders from an earlier run are removed first; if either
                            // cannot be removed the patch is skipped without a message.
                            if (ManageFiles.DeleteDirectory(lcPathFilesZip) && ManageFiles.DeleteDirectory(lcPathTemp))
                            {
                                var loFilesDownloads = DownLoadFile(lcPathFilesZip, CombinedModuloVersion + "/MIDP/" + fileVersion + ".midp.zip");

                                if (loFilesDownloads.Count > 0)
                                {
                                    if (UnzipFiles(lcPathTemp, loFilesDownloads))
                                    {

                                        // The backup is taken before any copy so that
                                        // RestoreBackup in the catch can undo a partial patch.
                                        ManageFiles.BackupFiles.BackupActive = true;
                                        ManageFiles.BackupFiles.Path = pathFiles;
                                        ManageFiles.BackupFiles.CreateBackup();
                                        ((S50UpdateLog)_Log).OnInfoMessageBefore += Log_OnInfoMessageBefore;
                                        // During these copies the log handler appends file
                                        // versions to each copy message; it is detached after the
                                        // copies.
                                        if (!CopyFolders(lcPathTemp, pathFiles))
                                        {
                                            throw new Exception("Error al copiar " + lcPathTemp + " -> " + pathFiles);
                                        }
                                        if (!ManageFiles.CopyFiles(lcPathTemp, pathFiles, new FileComparer()))
                                        {
                                            throw new Exception("Error al copiar " + lcPathTemp + " -> " + pathFiles);
                                        }
                                        // The same patch files also go to the server librerias
                                        // folder, unless the version folder is librerias itself.
                                        if (Directory.Exists(lcPathServerLibrerias) && !pathFiles.EndsWith("librerias"))
                                        {
                                            ((S50ManageFiles)ManageFiles).CopyFilesNoBreak(lcPathTemp, lcPathServerLibrerias, new FileComparer());
                                        }
                                        ((S50UpdateLog)_Log).OnInfoMessageBefore -= Log_OnInfoMessageBefore;
                                        // The applied list is stored in the database as the record
                                        // of which patches are installed for this version.
                                        SaveMIDP(fileVersion, loMIDPList);

                                        SaveInfo("Se han actualizado los ficheros MIDP de la versión " + fileVersion + ".");
                                    }
                                    else
                                    {
                                        SaveError("Se ha producido un error al descomprimir los ficheros", null);
                                    }
                                }
                                else
                                {
                                    SaveError("No hay ficheros MIDP para actualizar en " + Title + " ", null);
                                }
                            }
                        }
                        else
                        {
                            SaveInfo("Todos los ficheros MIDP de la versión " + fileVersion + " están actualizados.");
                        }
                    }
                    else
                    {
                        SaveInfo("No se han encontrado actualizaciones MIDP para la versión " + fileVersion);
                    }
                }
                else
                {
                    SaveError("No se ha podido comprobar la versión del fichero " + Path.Combine(pathFiles, ExecutableFileName) + " ", null);
                }
            }
            catch (Exception loException)
            {
                //restaurar backup
                ManageFiles.BackupFiles.RestoreBackup();
                SaveError("Error al actualizar MIDP", loException);
            }
            finally
            {
                ManageFiles.DeleteDirectory(lcPathFilesZip);
                ManageFiles.DeleteDirectory(lcPathTemp);
                ManageFiles.BackupFiles.RemoveBackup();
                ManageFiles.BackupFiles.BackupActive = false;
            }
        }

        void Log_OnInfoMessageBefore(ref string tcMessage)
        {
            if (tcMessage.StartsWith("Copiando fichero") && tcMessage.Contains("->"))
            {
                int llLenFile = "Copiando fichero".Length;
                tcMessage = ChangePathByPathVersion(tcMessage.Substring(llLenFile, tcMessage.IndexOf("->") - llLenFile), tcMessage);
                tcMessage = ChangePathByPathVersion(tcMessage.Substring(tcMessage.IndexOf("->") + 2), tcMessage);
            }
        }

        string ChangePathByPathVersion(string tcFile, string tcMessage)
        {
            // Leaves the message unchanged when the file does not exist or has no version
            // information.
            tcFile = tcFile.Trim();
            if (File.Exists(tcFile))
            {
                FileVersionInfo loVerFile = GetFileVersion(tcFile.Trim());
                if (loVerFile != null)
                {
                    tcMessage = tcMessage.Replace(tcFile, tcFile + " (" + loVerFile.FileVersion + ")");
                }
            }
            return tcMessage;
        }

        /// <summary>
        /// Stores {Version, Content} as JSON in the VARIABLE row named MIDP of the main group's
        /// common database, updating the row when it exists and inserting it otherwise. Errors are
        /// logged and not rethrown, so a failed save does not undo the copied files.
        /// </summary>
        void SaveMIDP(string fileVersion, List<MIDP> listMIDP)
        {
            string lcMIDP;
            string lcVARIABLE;
            string lcComunes;
            MIDPManager loMIDPManager = new MIDPManager();
            DataTable loDataTable = new DataTable();
            try
            {
                loMIDPManager.Version = fileVersion;
                loMIDPManager.Content = listMIDP;
                lcMIDP = new JavaScriptSerializer().Serialize(loMIDPManager);

                lcComunes = GrupoEmpresa._DbComunesRealGrupoPripal();
                lcVARIABLE = DB.SQLDatabaseReal(lcComunes, "VARIABLE");

                if (!string.IsNullOrEmpty(DB.Conexion))
                {

                    if (DB.SQLExec(String.Format("SELECT VALOR FROM {0} WHERE VARIABLE = 'MIDP' ", lcVARIABLE), ref loDataTable, 0))
                    {
                        if (loDataTable.Rows.Count > 0)
                        {
                            if (DB.SQLExec("UPDATE " + lcVARIABLE + " SET VALOR = " + DB.SQLString(lcMIDP) + " WHERE VARIABLE = 'MIDP' "))
                            {
                                SaveInfo("Se ha actualizado la variable MIDP en " + DB.DbComunes);
                            }
                            else
                            {
                                SaveError(DB.Error_Message, null);
                            }
                        }
                        else
                        {
                            if (DB.SQLExec("INSERT INTO " + lcVARIABLE + " (VALOR, VARIABLE, TIPO) VALUES (" + DB.SQLString(lcMIDP) + ", 'MIDP', 'L') "))
                            {
                                SaveInfo("Se ha creado la variable MIDP en " + lcComunes);
                            }
                            else
                            {
                                throw new Exception(DB.Error_Message);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception(DB.Error_Message);
                    }
                }
                else
                {
                    throw new Exception("No se ha podido conectar a la DB");
                }
            }
            catch (Exception loError)
            {
                SaveError("Error al guardar la variable MIDP", loError);
            }
        }
        bool _ComprobarVersionFichero(String tcPathFichero, String tcVersion)
        {
            FileVersionInfo loFileVersionInfoFichero = null;
            if (File.Exists(tcPathFichero))
            {
                loFileVersionInfoFichero = FileVersionInfo.GetVersionInfo(tcPathFichero);
            }
            // For a missing file, null is compared with the expected version, so the file counts
            // as out of date.
            return loFileVersionInfoFichero?.FileVersion == tcVersion;
        }
        /// <summary>
        /// Returns an empty list when the service replies with nothing or when MIDPManager.New
        /// yields null.
        /// </summary>
        [ExcludeFromCodeCoverage]
        List<MIDP> GetMIDP(string tcVersion)
        {
            MIDPManager loMIDPManager = null;
            String lcResponse;
            String lcErrorRequest = "";
            FUNCTIONS.EstablecerProtocoloTLS();
            lcResponse = FUNCTIONS.Realizar_Peticion_Web(ServicesBaseUrl + "midps/librerias.php?release=" + tcVersion, ref lcErrorRequest);

            if (!string.IsNullOrEmpty(lcResponse))
            {
                loMIDPManager = MIDPManager.New(lcResponse);
            }

            if (loMIDPManager == null)
            {
                return new List<MIDP>();
            }
            return loMIDPManager.Content;
        }

        /// <summary>
        /// Creates pathTempFolder as a folder, downloads the remote file into it under the file's
        /// last path segment, and returns a list holding that local path, or an empty list on
        /// failure. Example: "x/MIDP/50.7810.3.midp.zip" is saved as "50.7810.3.midp.zip". A
        /// connection error that mentions "servidor" is logged as an unreachable server; any other
        /// as nothing to download.
        /// </summary>
        List<String> DownLoadFile(string pathTempFolder, string pathFile)
        {
            String lcPathDest, lcFileName;
            List<String> loList = new List<String>();
            IStorageConnection loStorageConnection = ConfigureConnection(TestModul);
            loStorageConnection.ProcessBar = this.ProcessBar;

            if (loStorageConnection.Connect())
            {
                Directory.CreateDirectory(pathTempFolder);
                lcFileName = pathFile.Substring(pathFile.LastIndexOf("/") + 1);
                lcPathDest = Path.Combine(pathTempFolder, lcFileName);

                SaveInfo(String.Format("Descargando fichero {0} en {1}", pathFile, lcPathDest));
                if (loStorageConnection.DownLoadFile(pathFile, lcPathDest))
                {
                    loList.Add(lcPathDest);
                }
                else
                {
                    SaveError(loStorageConnection.LastError, null);
                }
            }
            else
            {
                if (loStorageConnection.LastError.Contains("servidor"))
                {
                    SaveInfo("No se podido conectar servidor, inténtelo más tarde.");
                }
                else
                {
                    SaveInfo("No se han encontrado actualizaciones en " + pathFile);
                }
            }
            return loList;
        }

        public bool UpdateTerminalLibrerias()
        {
            // Clears the cached version so PathVersion is recomputed, then calls the inherited
            // overload that takes a comparer; the null literal cannot bind to this class's ref
            // bool overload.
            _pathVersion = string.Empty;
            return UpdateFilesTerminal(Path.Combine(_pathServer, "Librerias"), Path.Combine(_pathTerminal, "Librerias"), null);
        }

        /// <summary>
        /// Stages a downloaded version (pathOrig) as a new server version folder named after the
        /// downloaded executable. Older downloads are refused and an equal version is treated as
        /// done. It also stops when another server update holds the root marker or when the target
        /// folder already exists. The new folder is built in a numbered staging folder, verified
        /// with AreFilesToCopy, then renamed onto the final name.
        /// </summary>
        protected override bool CopyFilesFTP(string pathOrig, string pathDest, IComparer<FileInfo> fileComparer = null)
        {
            //Comprobar si existe la versión en pathOrig.
            string lcPathTo, lcVersion, lcPathServerLibrerias;
            bool llSalir = false;

            // Example: a downloaded executable with file version 50.7810.3.0 gives "50.7810.3".
            lcVersion = GetDirectoryVersion(pathOrig);

            if (!String.IsNullOrEmpty(lcVersion))
            {

                lcPathTo = Path.Combine(pathDest, lcVersion);
                lcPathServerLibrerias = Path.Combine(PathServer, "librerias");

                string lcPathVersionServer = DirectoryFullNameVersion(PathServer);


                // A download of the same version sets llSalir and returns success without copying.
                if (_ValidaVersionS50(pathOrig, lcPathVersionServer, ref llSalir))
                {
                    if (llSalir)
                    {
                        return true;
                    }

                    if (!ServerActualizando(PathServer))
                    {
                        // An existing target folder is never overwritten; that case is logged as
                        // an error after this block.
                        if (!Directory.Exists(lcPathTo))
                        {
                            try
                            {
                                // The root marker is written first, so concurrent server runs see
                                // ServerActualizando as busy while staging.
                                CreateFileUpdating(PathServer, _cFileUpdatingServer);

                                GetPathServerUpdate(lcPathTo);

                                Directory.CreateDirectory(_pathServerFolderUpdate);
                                SaveInfo("Se ha creado el directorio de versión " + _pathServerFolderUpdate);

                                RemoveControlFiles(lcVersion, lcPathVersionServer);
                                RemoveControlFiles(lcVersion, lcPathServerLibrerias);
                                

                                // Añadir archivo a excluir cuando se copie del servidor al terminal
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, "update.backup."));
                                // These staging and release files of the current version folder
                                // are kept out of the copies into the new folder.
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, "update.log"));
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, "CallaBex.S50.UpdateRelease.dll"));
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, @"version\sql"));
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, @"version\actexes.json"));
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, @"version\actfiles.json"));
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, @"version\actlongitud.json"));
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, @"version\actprocesos.json"));
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, @"version\acttables.json"));
                                ManageFiles.NotAllowedPaths.Add(Path.Combine(lcPathVersionServer, @"version\addons.json"));

                                // Fichero de control
                                CreateFileUpdating(_pathServerFolderUpdate, _cFileUpdating);

                                // The building marker created just above travels with the rename,
                                // so ValidaFolderServer keeps terminals off the new version until
                                // ExecuteAfterCopyFiles deletes it or 30 minutes pass.
                                SaveInfo("Copiar los directorios que empiezan por _");
                                //Copiar los directorios que empiezan por _
                                if (!CopyFolders(pathOrig, pathDest))
                                {
                                    // Underscore folders are copied into pathDest, the server root
                                    // passed in, not into the staging folder.
                                    throw new Exception("Error al copiar " + pathOrig + " -> " + pathDest);
                                }
                                SaveInfo("Copiar las carpetas y ficheros de " + lcPathVersionServer + " a " + _pathServerFolderUpdate);
                                // The current version is copied first and the download on top of
                                // it, so files present only in the current version are carried
                                // into the new one.
                                if (!ManageFiles.CopyFiles(lcPathVersionServer, _pathServerFolderUpdate))
                                {
                                    throw new Exception("Error al copiar " + lcPathVersionServer + " -> " + _pathServerFolderUpdate);
                                }
                                // A second compare after each copy catches files CopyFiles did not
                                // write; any remaining difference aborts the staging.
                                if (AreFilesToCopy(lcPathVersionServer, _pathServerFolderUpdate, new FileComparer()))
                                {
                                    throw new Exception("No se han copiado todos los ficheros de " + lcPathVersionServer + " -> " + _pathServerFolderUpdate);
                                }
                                SaveInfo("Copiar las carpetas y ficheros de " + pathOrig + " a " + _pathServerFolderUpdate);
                                if (!ManageFiles.CopyFiles(pathOrig, _pathServerFolderUpdate))
                                {
                                    throw new Exception("Error al copiar " + pathOrig + " -> " + _pathServerFolderUpdate);
                                }
                                if (AreFilesToCopy(pathOrig, _pathServerFolderUpdate, new FileComparer()))
                                {
                                    throw new Exception("No se han copiado todos los ficheros de " + pathOrig + " -> " + _pathServerFolderUpdate);
                                }
                                // New files also go to the server librerias folder when it exists,
                                // with the release library excluded.
                                if (Directory.Exists(lcPathServerLibrerias) && !lcPathTo.EndsWith("librerias"))
                                {
                                    SaveInfo("Copiar los ficheros nuevos de " + pathOrig + " a " + Path.Combine(PathServer, "librerias"));
                                    ManageFiles.NotAllowedPaths.Add(Path.Combine(pathOrig, "CallaBex.S50.UpdateRelease.dll"));

                                    ((S50ManageFiles)ManageFiles).CopyFilesNoBreak(pathOrig, Path.Combine(PathServer, "librerias"), new FileComparer());
                                }
                                // When every staging name was taken, GetPathServerUpdate returned
                                // the final path itself and no rename is needed.
                                if (_pathServerFolderUpdate != lcPathTo && !FolderRename(_pathServerFolderUpdate, lcPathTo))
                                {
                                    throw new Exception("No se ha podido renombrar la carpeta " + _pathServerFolderUpdate + " -> " + lcPathTo);
                                }

                                _RemoveServerBackups(PathServer);

                                RemoveFoldersUpdate(PathServer);

                                DeleteFileUpdating(PathServer, _cFileUpdatingServer);

                            }
                            catch (Exception ex)
                            {
                                // The catch returns directly, so the staging-folder cleanup and
                                // root-marker removal at the end of the method run only on the
                                // other failure paths. A stale root marker stops blocking after 15
                                // minutes.
                                SaveError(ex.Message, null);
                                if (Directory.Exists(lcPathTo))
                                {
                                    if (ManageFiles.DeleteDirectory(lcPathTo))
                                    {
                                        SaveInfo("Se ha eliminado el directorio de versión " + lcPathTo);
                                    }
                                    else
                                    {
                                        SaveError("No se ha podido eliminar " + lcPathTo, null);
                                    }
                                }
                                return false;
                            }
                            return true;
                        }
                        SaveError("Ya existe el directorio de versión " + lcPathTo, null);
                    }
                    else
                    {
                        SaveError("El servidor se está actualizando " + PathServer, null);
                    }
                }
            }
            else
            {
                SaveError("No se ha podido calcular la versión del fichero " + ExecutableFileName + " descargado", null);
            }
            RemoveFoldersUpdate(PathServer);

            DeleteFileUpdating(PathServer, _cFileUpdatingServer);

            return false;
        }

        void _RemoveServerBackups(string pathServer)
        {
            // Every server-root folder named backup_50.* is deleted once a new version folder is
            // in place; individual delete results are not examined.
            List<string> lcBackupsForceLibreria = Directory.GetDirectories(pathServer, "backup_50.*").ToList();

            if (lcBackupsForceLibreria.Count > 0)
            {
                SaveInfo("Eliminando backups forzado librerías");

                lcBackupsForceLibreria.ForEach(f =>
                {
                    ManageFiles.DeleteDirectory(f);
                });

                SaveInfo("Backups forzado librerias eliminados");
            }
        }

        /// <summary>
        /// Major.minor.build of the executable in path, e.g. file version 2024.1.5.0 → "2024.1.5".
        /// The result is also cached, and an empty path or a missing executable returns the
        /// previous cached value (null on first use).
        /// </summary>
        string GetDirectoryVersion(string path = "")
        {
            if (!string.IsNullOrEmpty(path))
            {
                String lcExeFile = Path.Combine(path, ExecutableFileName); //sage.50.exe
                FileVersionInfo loFileVersion;

                if (File.Exists(lcExeFile))
                {
                    loFileVersion = GetFileVersion(lcExeFile);
                    if (loFileVersion != null)
                    {
                        _DirectoryVersionName = string.Format("{0}.{1}.{2}", loFileVersion.FileMajorPart, loFileVersion.FileMinorPart, loFileVersion.FileBuildPart);
                    }
                }
            }
            return _DirectoryVersionName;
        }

        /// <summary>
        /// Copia las carpetas que empiezan por _
        /// </summary>
        /// <param name="pathOrig"></param>
        /// <param name="pathDest"></param>
        bool CopyFolders(string pathOrig, string pathDest)
        {
            // Folders in pathOrig whose name starts with "_" are copied to pathDest without the
            // underscore (e.g. "_ActiveX" → pathDest\ActiveX), and the source folder is deleted.
            // "_PRGS_ERR" in any case goes through ForcePrgsCopyFiles instead. Each handled folder
            // is added to NotAllowedPaths so later copies of pathOrig skip it. A failed copy
            // returns false at once, leaving that folder and later ones in place.
            var dirInfoDest = new DirectoryInfo(pathDest);

            // Recuperar las carpetas que empiezan por _
            string[] loDirInfoComplementos = Directory.GetDirectories(pathOrig, "_*");
            if (loDirInfoComplementos.Count() > 0)
            {
                foreach (var loDirInfoAct in loDirInfoComplementos)
                {
                    var loDirInfo = new DirectoryInfo(loDirInfoAct);
                    var lcPathTo = Path.Combine(pathDest, loDirInfo.Name.Substring(1));
                    if (loDirInfo.Name.ToUpper() == "_PRGS_ERR")
                    {
                        ((S50ManageFiles)ManageFiles).ForcePrgsCopyFiles(loDirInfoAct, lcPathTo);
                        ManageFiles.DeleteDirectory(loDirInfoAct);
                    }
                    else if (ManageFiles.CopyFiles(loDirInfoAct, lcPathTo))
                    {
                        ManageFiles.DeleteDirectory(loDirInfoAct);
                    }
                    else
                    {
                        return false;
                    }
                    ManageFiles.NotAllowedPaths.Add(loDirInfoAct);
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts only a strictly newer download. An equal file version sets llSalir and returns
        /// true, so the caller reports success without copying; an older one logs an error and
        /// returns false.
        /// </summary>
        bool _ValidaVersionS50(string pathDownload, string pathApplication, ref bool llSalir)
        {
            llSalir = false;
            FileVersionInfo loVersionInfoDescarga = GetFileVersion(Path.Combine(pathDownload, ExecutableFileName));
            FileVersionInfo loVersionInfoAplicacion = GetFileVersion(Path.Combine(pathApplication, ExecutableFileName));
            if (!CompareVersion(loVersionInfoDescarga, loVersionInfoAplicacion))
            {
                if (loVersionInfoAplicacion.FileVersion == loVersionInfoDescarga.FileVersion)
                {
                    // no actualizamos la libreria pero le decimos a librerias que si y no hacemos nada, para indicar update
                    llSalir = true;
                    return true;
                }
                SaveError("No se actualizará " + _cNameProd + ""
                    + " ya que la versión instalada (" + loVersionInfoAplicacion.FileVersion + ") es " + ((loVersionInfoAplicacion.FileVersion == loVersionInfoDescarga.FileVersion) ? "igual" : "superior")
                    + " a la descargada (" + loVersionInfoDescarga.FileVersion + ")", null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only when the download is newer, comparing major, minor, build and private parts in
        /// that order. Example: 50.7810.3.0 against 50.7800.9.9 → minor 7810 &gt; 7800 → true.
        /// Equal versions, or a null on either side, give false.
        /// </summary>
        bool CompareVersion(FileVersionInfo toFileVersionDownload, FileVersionInfo toFileVersionApplication)
        {
            if (toFileVersionDownload != null & toFileVersionApplication != null)
            {
                if (toFileVersionDownload.FileMajorPart.CompareTo(toFileVersionApplication.FileMajorPart) != 0)
                {
                    return toFileVersionDownload.FileMajorPart > toFileVersionApplication.FileMajorPart;
                }
                else if (toFileVersionDownload.FileMinorPart.CompareTo(toFileVersionApplication.FileMinorPart) != 0)
                {
                    return toFileVersionDownload.FileMinorPart > toFileVersionApplication.FileMinorPart;
                }
                else if (toFileVersionDownload.FileBuildPart.CompareTo(toFileVersionApplication.FileBuildPart) != 0)
                {
                    return toFileVersionDownload.FileBuildPart > toFileVersionApplication.FileBuildPart;
                }
                else if (toFileVersionDownload.FilePrivatePart.CompareTo(toFileVersionApplication.FilePrivatePart) != 0)
                {
                    return toFileVersionDownload.FilePrivatePart > toFileVersionApplication.FilePrivatePart;
                }
            }
            return false;
        }

        /// <summary>
        /// Post-copy steps for a new server version. With a database connection it posts a
        /// notification, runs the add-on release hooks and the release library, and then
        /// synchronises the licence; without one these steps are left for later. In both cases the
        /// building marker in the version folder is removed, releasing that folder to terminals.
        /// </summary>
        protected override bool ExecuteAfterCopyFiles()
        {
            string lcMessage = string.Empty;
            String lcDirVersion = DirectoryFullNameVersion(PathServer);
            FileVersionInfo loVersionInfo = GetFileVersion(Path.Combine(lcDirVersion, ExecutableFileName));
            // _cVersionInicial stays empty unless UpdateServer ran first on this instance, e.g.
            // when called through TestExecuteAfterCopyFiles.
            lcMessage = string.Format("Se han actualizado las librerías de " + _cNameProd + " de la versión {0} a la versión {1}.",
                _cVersionInicial, loVersionInfo.FileVersion);

            SaveInfo(string.Format("Ejecutando procesos de {0}", lcMessage.ToLower()));
            if (!string.IsNullOrWhiteSpace(DB.Conexion))
            {
                Notifica._This._Add("Actualización " + _cNameProd, "Actualización de versión",
                                     lcMessage, "", "", "", NotificaIconos.info,
                                     false, "", true, false, "", false, "", false
                );
                // Actualizar licencia en cada release, se actualiza despues de las comprobaciones de version
                ExecuteAddonsUpdateRelease();
                ExecuteSage50UpdateRelease();
                LICENCIAS._SincronizarLicencia(TipoProducto.NoAsignado);
            }
            else
            {
                SaveInfo(String.Format("No existe conexión a la base de datos, se realizarán procesos adicionales al entrar.", Array.Empty<Object>()));
            }

            DeleteFileUpdating(lcDirVersion, _cFileUpdating);
            SaveInfo(string.Format("Fin ejecución procesos de {0}", lcMessage.ToLower()));

            return true;
        }

        void ExecuteAfterCopyFilesCondicional()
        {
            // Post-copy steps run only when the release library is in the version folder.
            // ExecuteSage50UpdateRelease deletes it afterwards, so they run once per delivered
            // library.
            String lcFileLibrary = Path.Combine(DirectoryFullNameVersion(PathServer), "CallaBex.S50.UpdateRelease.dll");
            if (File.Exists(lcFileLibrary))
            {
                ExecuteAfterCopyFiles();
            }
        }

        bool ExecuteAddonsUpdateRelease()
        {
            try
            {
                // Handlers are attached only for the duration of the call, so add-on results land
                // in this log.
                CallaBex.S50.Addons.AddonsController.Instance.Methods.OnEndInvokeCommandAddons += Addons_OnEndInvokeMethodAddons;
                CallaBex.S50.Addons.AddonsController.Instance.Methods.OnErrorInvokeCommandAddons += Addons_OnErrorInvokeMethodsAddons;
                CallaBex.S50.Addons.AddonsController.Instance.Methods.UpdateRelease(DirectoryFullNameVersion(PathServer));
                CallaBex.S50.Addons.AddonsController.Instance.Methods.OnEndInvokeCommandAddons -= Addons_OnEndInvokeMethodAddons;
                CallaBex.S50.Addons.AddonsController.Instance.Methods.OnErrorInvokeCommandAddons -= Addons_OnErrorInvokeMethodsAddons;

                return true;
            }
            catch (Exception ex)
            {
                SaveError("Se ha producido un error en ExecuteAddonsUpdateRelease", ex);
                return false;
            }
        }

        void Addons_OnErrorInvokeMethodsAddons(object sender, CallaBex.S50.Addons.CommandErrorEventArgs e)
        {
            SaveError(e.MessageError, null);
        }

        void Addons_OnEndInvokeMethodAddons(object sender, CallaBex.S50.Addons.CommandEventArgs e)
        {
            SaveInfo(String.Format("Ejecutado correctamente _UpdateRelease addon {0}", e.AddonsNane));
        }


        /// <summary>
        /// Hace lo mismo que el metodo interno ExecuteAfterCopyFiles. Creado para Unit testing.
        /// </summary>
        public bool TestExecuteAfterCopyFiles()
        {
            return ExecuteAfterCopyFiles();
        }

        /// <summary>
        /// Runs every type in the release library that implements the release interface. Each
        /// instance receives the log and both roots before _UpdateRelease is called. A failure in
        /// one type is logged and the remaining types still run; the result is false if any failed.
        /// A restart request from any type sets _bReboot. The library is then deleted, or moved to
        /// the temp folder under a ticks-stamped name.
        /// </summary>
        bool ExecuteSage50UpdateRelease()
        {
            string lcFileDll;
            bool lbSalida = true;
            lcFileDll = Path.Combine(DirectoryFullNameVersion(PathServer), "CallaBex.S50.UpdateRelease.dll");
            try
            {
                if (File.Exists(lcFileDll))
                {
                    SaveInfo(String.Format("Versión libreria 'CallaBex.S50.UpdateRelease.dll' : {0}", _GetFullVersion(lcFileDll)));

                    SaveInfo(String.Format("Inicio ejecución procesos adicionales ", Array.Empty<Object>()));
                    // Loading from a byte array leaves the file itself free, so it can be deleted
                    // below.
                    var loAssemblyUpdateRelease = Assembly.Load(File.ReadAllBytes(lcFileDll));
                    var types = loAssemblyUpdateRelease.GetTypes();
                    foreach (var typeAct in types)
                    {
                        try
                        {
                            if (typeAct.GetInterface("ISage50UpdateRelease") != null)
                            {
                                ISage50UpdateRelease SageServer = (ISage50UpdateRelease)Activator.CreateInstance(typeAct);
                                SageServer._Log = _Log;
                                SageServer._RutaServidor = PathServer;
                                SageServer._RutaTerminal = PathTerminal;

                                SaveInfo(String.Format("Inicio ejecución _UpdateRelease {0}", SageServer._Descripcion));
                                // The non-short-circuit & means that once lbSalida is false it
                                // stays false, while every type still runs.
                                if ((lbSalida = lbSalida & SageServer._UpdateRelease()))
                                {
                                    SaveInfo(String.Format("Ejecutado correctamente _UpdateRelease {0}", SageServer._Descripcion));
                                }
                                else
                                {
                                    SaveError(String.Format("Ejecutado con errores _UpdateRelease addon {0}", SageServer._Descripcion), null);
                                }

                                if (SageServer._Reiniciar)
                                {
                                    _bReboot = SageServer._Reiniciar;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            lbSalida = false;
                            SaveError(String.Format("Ejecutado con errores _UpdateRelease addon {0}", typeAct.ToString()), ex);
                        }
                    }
                    if (_bReboot)
                    {
                        SaveInfo("Se debe reiniciar la aplicación");
                    }
                }
                else
                {
                    SaveInfo(String.Format("No hay procesos para ejecutar ya que no existe la libreria {0}", lcFileDll));
                }

                if (!ManageFiles.DeleteFile(lcFileDll))
                {
                    File.Move(lcFileDll, Path.Combine(Path.GetTempPath(), String.Format("CallaBex.S50.UpdateRelease{0}.dll", DateTime.Now.Ticks)));
                }
            }
            catch (Exception ex)
            {
                SaveError("Se ha producido un error al ejecutar _ExecuteSage50UpdateRelease.", ex);
                lbSalida = false;
            }
            return lbSalida;
        }

        /// <summary>
        /// Terminal copy with staging. When another update of this terminal is live it returns
        /// false without copying and clears tlSaveError so the caller logs no generic error. After
        /// a successful staged copy, the staging folder is compared with the server folder again
        /// and renamed onto the final folder only when nothing is missing. Leftover staging
        /// folders, the terminal marker and older control files are then cleaned up.
        /// </summary>
        bool UpdateFilesTerminal(string pathServerLibraryFiles, string pathTerminalLibraryFiles, ref bool tlSaveError)
        {
            if (TerminalActualizando(PathTerminal))
            {
                SaveInfo("El terminal " + PathTerminal + " se está actualizando.");
                tlSaveError = false;
                return false;
            }

            bool lbNumeraVersionPrograms = UpdateFilesTerminalProces(pathServerLibraryFiles, pathTerminalLibraryFiles);

            // When the final folder already existed, files were copied in place and no rename is
            // needed.
            if (lbNumeraVersionPrograms && _pathTerminalFolderUpdate != _pathTerminalFolder)
            {
                SaveInfo("Verificando la carpeta " + _pathTerminalFolderUpdate);

                if (!AreFilesToCopy(_pathServerFolder, _pathTerminalFolderUpdate, new FileComparer()))
                {
                    lbNumeraVersionPrograms = FolderRename(_pathTerminalFolderUpdate, _pathTerminalFolder);
                }
                else
                {
                    lbNumeraVersionPrograms = false;
                    SaveError("La carpeta " + _pathTerminalFolderUpdate + " no se ha generado correctamente.", null);
                }
            }

            RemoveFoldersUpdate(PathTerminal);

            DeleteFileUpdating(PathTerminal, _cFileUpdatingTerminal);

            RemoveControlFiles(PathVersion, _pathTerminalFolder);

            return lbNumeraVersionPrograms;
        }

        /// <summary>
        /// The path arguments are only partly used: the terminal one locates menrepa.exe, then both
        /// are replaced by the server version folder and the terminal staging folder. A newly
        /// created staging folder gets the terminal marker. Backups are kept only in library mode,
        /// and in version mode a failed copy deletes the staging folder it created. Returns whether
        /// the inherited copy succeeded.
        /// </summary>
        bool UpdateFilesTerminalProces(string pathServerLibraryFiles, string pathTerminalLibraryFiles)
        {
            bool lbNumeraVersionPrograms = false;
            this.ManageFiles.BackupFiles.BackupActive = !IsVersion;

            _MoveMenrepa(pathTerminalLibraryFiles);

            pathServerLibraryFiles = Path.Combine(PathServer, PathVersion);
            _pathServerFolder = pathServerLibraryFiles;

            GetPathTerminalUpdate();
            pathTerminalLibraryFiles = _pathTerminalFolderUpdate;
            SaveInfo(String.Format("Actualizando terminal {0} {1} -> {2}", Environment.MachineName, pathServerLibraryFiles, pathTerminalLibraryFiles));

            if (!Directory.Exists(pathTerminalLibraryFiles) && FolderCreate(pathTerminalLibraryFiles))
            {
                lbNumeraVersionPrograms = true;
                CreateFileUpdating(PathTerminal, _cFileUpdatingTerminal);
            }

            if (Directory.Exists(pathServerLibraryFiles) && Directory.Exists(pathTerminalLibraryFiles))
            {

                // In version mode pending update.temp/update.zip work is checked at the server
                // root; in library mode inside the librerias folder.
                if (ValidaLastUpdates(IsVersion ? PathServer : pathServerLibraryFiles))
                {
                    // The inherited comparer overload performs the actual copy into the staging
                    // folder.
                    if (!this.UpdateFilesTerminal(pathServerLibraryFiles, pathTerminalLibraryFiles, new FileComparer()))
                    {
                        if (IsVersion)
                        {
                            if (lbNumeraVersionPrograms)
                            {
                                SaveInfo(String.Format("{0} els directorio {1}", (ManageFiles.DeleteDirectory(pathTerminalLibraryFiles) ? "Se ha eliminado " : "No se ha podido eliminar "), pathTerminalLibraryFiles));
                            }
                            _ShowMessage("No se ha podido actualizar " + _cNameProd + ", revise que no haya otro "
                                + _cNameProd + " o algún proceso en ejecución (Modo pruebas activado)."
                                + Environment.NewLine + Environment.NewLine + "Más información en " + _Log.LogFile);
                        }
                        return false;
                    }
                    SaveInfo(String.Format("Se ha actualizado terminal {0} {1} -> {2}", Environment.MachineName, pathServerLibraryFiles, pathTerminalLibraryFiles));
                    return true;
                }
                else
                {
                    SaveError($"No se puede actualizar porque se está actualizando el servidor {pathServerLibraryFiles} ", null);
                    _ShowMessage($"No se puede actualizar porque se está actualizando el servidor {pathServerLibraryFiles} ");
                    return false;
                }

            }
            else
            {
                SaveError($"Error en la actualización del terminal no se encuentran los directorios {pathServerLibraryFiles}->{pathTerminalLibraryFiles} ", null);
                _ShowMessage($"Error en la actualización del terminal no se encuentran los directorios {pathServerLibraryFiles}->{pathTerminalLibraryFiles} ");
                return false;
            }
        }

        /// <summary>
        /// Copies in place when the final version folder exists. Otherwise it takes the first free
        /// numbered staging folder from 1 to 99, and falls back to the final folder when all of
        /// them are taken.
        /// </summary>
        void GetPathTerminalUpdate()
        {
            _pathTerminalFolderUpdate = string.Empty;
            _pathTerminalFolder = Path.Combine(PathTerminal, PathVersion);

            SaveInfo("Verificar la carpeta en el terminal " + _pathTerminalFolder + ".");

            if (Directory.Exists(_pathTerminalFolder))
            {
                SaveInfo("La carpeta " + _pathTerminalFolder + " ya existe.");
                _pathTerminalFolderUpdate = _pathTerminalFolder;
            }
            else
            {
                string lcPathTerminalTemp = string.Empty;
                for (int i = 1; i < 100; i++)
                {
                    lcPathTerminalTemp = Path.Combine(PathTerminal, "_update" + i.ToString().Trim() + "_Sage50");
                    if (!Directory.Exists(lcPathTerminalTemp))
                    {
                        _pathTerminalFolderUpdate = lcPathTerminalTemp;
                        SaveInfo("Se ha podido obtener una carpeta temporal " + lcPathTerminalTemp + ".");
                        break;
                    }
                    SaveInfo("Existe la carpeta " + lcPathTerminalTemp + ".");
                }
                if (string.IsNullOrWhiteSpace(_pathTerminalFolderUpdate))
                {
                    SaveInfo("No se ha podido obtener una carpeta, utilizar la carpeta " + _pathTerminalFolder + ".");
                    _pathTerminalFolderUpdate = _pathTerminalFolder;
                }
            }
        }

        /// <summary>
        /// Same search as GetPathTerminalUpdate under the server root, without the in-place case.
        /// It uses _pathServer, which PathServer has filled by the time CopyFilesFTP calls this.
        /// </summary>
        void GetPathServerUpdate(string tcPathVersion)
        {
            _pathServerFolderUpdate = string.Empty;

            SaveInfo("Verificar la carpeta en el servidor " + _pathServer + ".");

            string lcPathServerTemp = string.Empty;
            for (int i = 1; i < 100; i++)
            {
                lcPathServerTemp = Path.Combine(_pathServer, "_update" + i.ToString().Trim() + "_Sage50");
                if (!Directory.Exists(lcPathServerTemp))
                {
                    _pathServerFolderUpdate = lcPathServerTemp;
                    SaveInfo("Se ha podido obtener una carpeta temporal " + lcPathServerTemp + ".");
                    break;
                }
                SaveInfo("Existe la carpeta " + lcPathServerTemp + ".");
            }
            if (string.IsNullOrWhiteSpace(_pathServerFolderUpdate))
            {
                SaveInfo("No se ha podido obtener una carpeta, utilizar la carpeta " + tcPathVersion + ".");
                _pathServerFolderUpdate = tcPathVersion;
            }
        }

        /// <summary>
        /// Errors are logged and returned as false; an existing folder counts as success.
        /// </summary>
        bool FolderCreate(string tcFolder)
        {
            bool llSalida = true;

            try
            {
                if (!Directory.Exists(tcFolder))
                {
                    System.IO.Directory.CreateDirectory(tcFolder);
                    SaveInfo("Se ha creado el directorio " + tcFolder + ".");
                }
                else
                {
                    SaveInfo("El directorio " + tcFolder + " ya existe.");
                }
                llSalida = true;
            }
            catch (Exception toException)
            {
                SaveInfo("Se ha producido error al crear el directorio " + tcFolder + ", mensaje: " + toException.Message);
                llSalida = false;
            }
            return llSalida;
        }

        /// <summary>
        /// Directory.Move throws when the target already exists; callers get here only after
        /// choosing a staging folder because the final folder was absent. Errors are logged and
        /// returned as false.
        /// </summary>
        bool FolderRename(string tcFolderOrigen, string tcFolderDestino)
        {
            bool llSalida = true;
            try
            {
                System.IO.Directory.Move(tcFolderOrigen, tcFolderDestino);

                SaveInfo("Se ha renombrado el directorio " + tcFolderOrigen + " por " + tcFolderDestino + ".");

                llSalida = true;
            }
            catch (Exception toException)
            {
                SaveInfo("Se ha producido error al renombrar el directorio " + tcFolderOrigen + " por " + tcFolderDestino + ", mensaje: " + toException.Message);
                llSalida = false;
            }
            return llSalida;
        }

        /// <summary>
        /// Remove all directories update
        /// </summary>
        /// <param name="tcPath"></param>
        public void RemoveFoldersUpdate(string tcPath)
        {
            // Matches the staging names produced by GetPathTerminalUpdate and GetPathServerUpdate,
            // with one or two digits. Folders are deleted newest first; each failure is logged and
            // the loop continues.
            string lcPattern = @"^_update([0-9]{1,2})_Sage50$";

            List<DirectoryInfo> loDirList = null;
            try
            {
                loDirList = (from lcDirName in Directory.GetDirectories(tcPath, "*.*") where Regex.IsMatch(new DirectoryInfo(lcDirName).Name, lcPattern) select new DirectoryInfo(lcDirName)).OrderByDescending(x => x.CreationTime).ToList();
            }
            catch (Exception ex)
            {
                Log.SaveError("Error al obtener las carpetas de actualización de " + tcPath + ".", ex);
            }
            if (loDirList == null)
            {
                return;
            }
            foreach (DirectoryInfo loDir in loDirList)
            {
                try
                {
                    if (ManageFiles.DeleteDirectory(loDir.FullName))
                    {
                        Log.SaveInfo(string.Format("Se ha eliminado la carpeta {0}.", loDir.FullName));
                    }
                    else
                    {
                        Log.SaveError(string.Format("Se ha producido un error al eliminar la carpeta {0}." , loDir.FullName), null);
                    }
                }
                catch (Exception ex)
                {
                    Log.SaveError(string.Format("No se ha podido eliminar la carpeta {0}, hay ficheros en uso.", loDir.FullName), ex);
                }
            }
        }

        void _ShowMessage(string tcMessage)
        {
            // Dialogs appear only in test mode; otherwise the message is dropped and the caller's
            // log entry is all that remains.
            if (InTestMode)
            {
                MessageBox.Show(tcMessage, "Actualización librerías", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Blocks while update.temp or update.zip under path is less than an hour old, as these are
        /// working folders of a download in progress (CheckMIDP uses both). Older ones are deleted,
        /// with failures only logged, and the check passes. Example: update.temp created 30 minutes
        /// ago → false; created 2 hours ago → deleted, true.
        /// </summary>
        bool ValidaLastUpdates(string path)
        {
            String lcPathFilesZip = Path.Combine(path, "update.zip");
            String lcPathTemp = Path.Combine(path, "update.temp");

            if (Directory.Exists(lcPathTemp))
            {
                Log.SaveInfo(string.Format("Se ha encontrado la carpeta {0} {1} ", lcPathTemp, Directory.GetCreationTime(lcPathTemp).ToString()));
                if (DateTime.Now > Directory.GetCreationTime(lcPathTemp).AddHours(1))
                {
                    Log.SaveInfo(string.Format("Eliminando la carpeta {0} ", lcPathTemp));
                    if (!ManageFiles.DeleteDirectory(lcPathTemp))
                    {
                        Log.SaveError(string.Format("No se puede eliminar la carpeta {0}", lcPathTemp), null);
                    }
                }
                else
                {
                    return false;
                }
            }
            if (Directory.Exists(lcPathFilesZip))
            {
                Log.SaveInfo(string.Format("Se ha encontrado la carpeta {0} {1} ", lcPathFilesZip, Directory.GetCreationTime(lcPathFilesZip).ToString()));
                if (DateTime.Now > Directory.GetCreationTime(lcPathFilesZip).AddHours(1))
                {
                    Log.SaveInfo(string.Format("Eliminando la carpeta {0} ", lcPathFilesZip));
                    if (!ManageFiles.DeleteDirectory(lcPathFilesZip))
                    {
                        Log.SaveError(string.Format("No se puede eliminar la carpeta {0}", lcPathFilesZip), null);
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Moves menrepa.exe from the terminal library folder into its ActiveX subfolder when both
        /// exist, overwriting any copy already there. Errors are logged and do not stop the update.
        /// </summary>
        void _MoveMenrepa(string pathTerminalLibraryFiles)
        {
            string lcFileMenrepaExe = "";

            try
            {
                lcFileMenrepaExe = Path.Combine(pathTerminalLibraryFiles, "menrepa.exe");

                if (File.Exists(lcFileMenrepaExe) && Directory.Exists(Path.Combine(pathTerminalLibraryFiles, "ActiveX")))
                {
                    ManageFiles.ChangeFileAttributes(lcFileMenrepaExe);
                    File.Copy(lcFileMenrepaExe, Path.Combine(pathTerminalLibraryFiles, "ActiveX", "menrepa.exe"), true);
                    File.Delete(lcFileMenrepaExe);
                }
            }
            catch (Exception loException)
            {
                SaveError(String.Format("Error al mover el fichero {0}: {1} ", lcFileMenrepaExe, loException.Message), null);
            }
        }

        /// <summary>
        /// Runs only with a database connection. A trailing CR LF on the returned report is
        /// dropped, e.g. "ok\r\n" → "ok".
        /// </summary>
        void _ActualizarAddons()
        {
            string lcActualizarAddons;
            if (!string.IsNullOrEmpty(DB.Conexion))
            {
                SaveInfo(String.Format("Inicializando actualización add-ons de {0}en " + DB.DbComunes, Title));

                lcActualizarAddons = FUNCTIONS._ActualizarAddons();

                if (!String.IsNullOrWhiteSpace(lcActualizarAddons))
                {
                    lcActualizarAddons = lcActualizarAddons.Length > 2 && lcActualizarAddons.Substring(lcActualizarAddons.Length - 2) == "\r\n" ? lcActualizarAddons.Substring(0, lcActualizarAddons.Length - 2) : lcActualizarAddons;
                    SaveInfo("Resultado proceso actualización de add-ons" + Environment.NewLine + lcActualizarAddons);
                }

                SaveInfo("El proceso de actualización de add-ons ha finalizado en " + DB.DbComunes);
            }
        }

        void _ActualizarListados()
        {
            string lcActualizarListados;
            // Runs only with a database connection; the returned report is logged as is.
            if (!string.IsNullOrEmpty(DB.Conexion))
            {
                SaveInfo(String.Format("Inicializando actualización listados de {0}en " + DB.DbComunes, Title));

                lcActualizarListados = FUNCTIONS._ActualizarListados();

                if (!String.IsNullOrWhiteSpace(lcActualizarListados))
                {
                    SaveInfo("Resultado proceso actualización listados" + Environment.NewLine + lcActualizarListados);
                }

                SaveInfo("El proceso de actualización de listados ha finalizado en " + DB.DbComunes);
            }
        }

        public void Dispose()
        {
            _oProcessBar = null;
            _oManageFiles = null;

            IDisposable loILogDispose;

            // Reading Log here creates a log if none existed yet, and that log is then disposed.
            if (Log is IDisposable)
            {
                loILogDispose = (IDisposable)Log;
                loILogDispose.Dispose();
            }
        }

        /// <summary>
        /// Overrides ServicesBaseUrl when the global variable is set, and presets both roots so no
        /// configuration lookup is needed. The version folder is computed at once; backups then
        /// point at the server librerias folder and are active only in library mode. Reading
        /// ManageFiles here builds it, using Version from the server folder.
        /// </summary>
        public S50UpdateLibrary(string tcTerminal, string tcServer)
        {
            var liveServiceSage50WS = Convert.ToString(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS"));
            if (!string.IsNullOrWhiteSpace(liveServiceSage50WS)) ServicesBaseUrl = liveServiceSage50WS;

            _pathTerminal = tcTerminal;
            _pathServer = tcServer;
            _pathVersion = DirectoryNameVersion(tcServer);

            ManageFiles.BackupFiles.Path = Path.Combine(tcServer, "librerias");
            ManageFiles.BackupFiles.BackupActive = !IsVersion;
        }

        public S50UpdateLibrary(string tcTerminal)
        {
            // The server root is left empty so that PathServer reads it from the configuration, or
            // falls back to the terminal, when the backup path is set just below.
            _pathServer = "";
            _pathTerminal = tcTerminal;
            ManageFiles.BackupFiles.Path = Path.Combine(PathServer, "librerias");
            ManageFiles.BackupFiles.BackupActive = !IsVersion;

            var liveServiceSage50WS = Convert.ToString(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS"));
            if (!string.IsNullOrWhiteSpace(liveServiceSage50WS)) ServicesBaseUrl = liveServiceSage50WS;
        }

        public S50UpdateLibrary()
        {
            // Leaves both roots unset, so PathTerminal and PathServer resolve lazily from the
            // current directory and the configuration.
            var liveServiceSage50WS = Convert.ToString(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS"));
            if (!string.IsNullOrWhiteSpace(liveServiceSage50WS)) ServicesBaseUrl = liveServiceSage50WS;
        }
    }
}
