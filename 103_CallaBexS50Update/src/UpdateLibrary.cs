/*
 * Provides the base update flow for a library: a subclass supplies paths, version, module and
 * licence checks, and Update runs the sequence. Once the date and licence checks pass, UpdateFiles
 * builds a storage connection from the remote configuration and downloads the module's update
 * archives into a zip folder under the server path. It extracts them into a work folder, backs up
 * the installed files and copies the new ones into place. UpdateFilesTerminal then optionally
 * copies the result to the terminal folder before the main program is launched. Progress goes
 * through a lazily created ProcessBar, and logging happens only when LogActive is set. The
 * connection and file manager are created once and reused.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using CallaBex.S50.Update.Classes;
using CallaBex.S50.Update.Form;
using Sage.Zip;


namespace CallaBex.S50.Update
{
    /// <summary>
    /// Clase base para la actualización de los ejecutables.
    /// </summary>
    public abstract class UpdateLibrary
    {
        /// <summary>
        /// URL base de los servicios REST.
        /// </summary>
        public string ServicesBaseUrl { get; set; } = "https://services.example/WS/";

        /// <summary>
        /// Atributo.
        /// </summary>
        private string _cModulo = "";

        /// <summary>
        /// Carpeta que contiene los comprimidos antes de desempaquetar.
        /// </summary>
        protected const string ZipFolder = "update.zip";

        /// <summary>
        /// Carpeta de trabajo.
        /// </summary>
        protected const string TempFolder = "update.temp";

        /// <summary>
        /// Clase de conexión con el servidor de ficheros.
        /// </summary>
        protected IStorageConnection _connection;

        /// <summary>
        /// Created on first use by the ProcessBar property and shared with the storage connection.
        /// </summary>
        private ProcessBar _processBar;

        /// <summary>
        /// Built lazily by the ManageFiles property; a subclass may assign it first to supply its
        /// own implementation.
        /// </summary>
        protected IManageFiles _oManageFiles;

        /// <summary>
        /// Ruta completa de la librería(dll) a actualizar.
        /// </summary>
        public abstract string TypeLibraryPath { get; }

        /// <summary>
        /// Referencia a la clase de logeo.
        /// </summary>
        public abstract IUpdateLog Log { get; }

        /// <summary>
        /// Titulo de la aplicación.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Ruta del ejecutable de la librería (exe).
        /// </summary>
        public abstract string LaunchExe { get; }

        /// <summary>
        /// Indica si se actualizara el Terminal.
        /// </summary>
        public abstract bool UpdateTerminal { get; }

        /// <summary>
        /// Indica si se mostrará la barra de progreso.
        /// </summary>
        public abstract bool ShowProcessBar { get; }

        /// <summary>
        /// Indica si se guardará un fichero de log.
        /// </summary>
        public abstract bool LogActive { get; }

        /// <summary>
        /// Fecha de actualización de la librería.
        /// </summary>
        public abstract DateTime UpdateDate { get; }

        /// <summary>
        /// TipoContrato = SAOP,SAOT,NAOP,STOT,NAOP
        /// </summary>
        public abstract string Modulo { get; }

        /// <summary>
        /// Fichero ejecutable.
        /// </summary>
        public abstract string ExecutableFile { get; }

        /// <summary>
        /// Ruta fichero de updates del servidor.
        /// </summary>
        public abstract string PathServer { get; }

        /// <summary>
        /// Versión de la librería.
        /// </summary>
        public abstract string Version { get; }

        /// <summary>
        /// Ruta del terminal.
        /// </summary>
        public abstract string PathTerminal { get; }

        /// <summary>
        /// retorna el Id de FTP.
        /// </summary>
        protected abstract string FTPId { get; }

        /// <summary>
        /// Parametros para lanzar el proceso principal de la librería.
        /// </summary>
        public virtual string _ArgumentsToLaunch
        {
            // Default arguments for the launched program; the setter discards values, so only an
            // override changes them.
            get => "noupdate";
            set
            {
            }
        }

        /// <summary>
        /// Parametro para probar un modulo concreto.
        /// </summary>
        public virtual string TestModul
        {
            get
            {
                var modul = ConfigurationManager.AppSettings["ACT_FTP"];
                // When ACT_FTP parses as true, the module is read from FTP_LIBRERIAS_DTS;
                // Convert.ToBoolean throws on text other than true or false.
                if (modul != null && Convert.ToBoolean(modul))
                {
                    var version = ConfigurationManager.AppSettings["FTP_LIBRERIAS_DTS"];
                    // A missing FTP_LIBRERIAS_DTS clears any value assigned earlier through the
                    // setter.
                    _cModulo = version != null ? version : string.Empty;
                }

                // _cModulo starts empty, so the default is an empty string, which leads to PRO and
                // the Modulo_Version folder.
                return _cModulo.Trim();
            }
            set => _cModulo = value;
        }

        /// <summary>
        /// Obtiene la barra de progreso
        /// </summary>
        protected ProcessBar ProcessBar => _processBar ?? (_processBar = new ProcessBar(ShowProcessBar, Title));

        /// <summary>
        /// Conexión FTP
        /// </summary>
        private IStorageConnection Connection => _connection ?? (_connection = ConfigureConnection());

        /// <summary>
        /// Valida la fecha de actualización con la licencia
        /// </summary>
        /// <returns></returns>
        public abstract bool ValidateDate();

        /// <summary>
        /// Valida la licencia del cliente
        /// </summary>
        /// <returns></returns>
        public abstract bool ValidateLicense();

        #region CONFIGURACION SERVIDOR DE FICHEROS

        /// <summary>
        /// Configura el objeto de conexión.
        /// </summary>
        /// <returns></returns>
        private IStorageConnection ConfigureConnection() => ConfigureConnection(TestModul);

        /// <summary>
        /// Configura el objeto de conexión.
        /// </summary>
        /// <returns></returns>
        protected virtual IStorageConnection ConfigureConnection(string opcion)
        {
            // The executable's version goes into the configuration request; a missing file gives a
            // null version.
            FileVersionInfo updateFileVersion = GetFileVersion(ExecutableFile);
            // opcion decides PRE or PRO, and every call makes a new web request for the
            // configuration.
            var oConnectConfiguration = new ConnectConfiguration(Log, opcion, FTPId, updateFileVersion?.FileVersion, ServicesBaseUrl);
            IStorageConnection iConfiguration = oConnectConfiguration.CreateStorageConnection();

            // The shared progress bar is attached before the connection is used.
            iConfiguration.ProcessBar = ProcessBar;
            if (iConfiguration is FTPConection connection)
            {
                // FTP connections are always switched to passive mode.
                connection.Passive = true;
            }

            return iConfiguration;
        }

        #endregion

        /// <summary>
        /// Modulo + Version
        /// </summary>
        protected string CombinedModuloVersion
        {
            get
            {
                // A TestModul that is not PRE or PRO is used as the server folder itself, e.g.
                // "MOD_2"; an empty value, "PRE" or "PRO" gives Modulo + "_" + Version, such as
                // "SAOP_5.1".
                if (!string.IsNullOrWhiteSpace(TestModul) && !Enum.IsDefined(typeof(ConnectConfiguration.ConfigurationType), TestModul))
                {
                    return TestModul;
                }

                return Modulo + "_" + Version;
            }
        }

        #region Métodos publicos de lanzamiento de procesos

        /// <summary>
        /// Se inicia el proceso que busca las actualizaciones al lanzar el ejecutable pasado como parámetro.
        /// </summary>
        public bool LaunchUpdateProcess()
        {
            try
            {
                var p = new Process();
                // Started by a relative file name, so the executable must be found from the
                // working directory or the system path.
                var startInfo = new ProcessStartInfo("LorriTia.exe");
                // Passes the concrete subclass's full type name and the library path, both quoted,
                // followed by _ArgumentsToLaunch unquoted.
                startInfo.Arguments = string.Format(" \"{0}\" \"{1}\" {2}", GetType().ToString(), TypeLibraryPath, _ArgumentsToLaunch);
                p.StartInfo = startInfo;
                Log.SaveInfo("Inicio ejecución LorriTia.exe " + startInfo.Arguments);
                if (p.Start())
                {
                    // Close only releases this Process object; the started process keeps running.
                    p.Close();
                }

                // The current application exits after the start attempt, whether or not Start
                // returned true.
                Application.Exit();
            }
            catch (Exception ex)
            {
                SaveError("Error al lanzar el proceso de actualización ", ex);
            }

            // Returns true in every case, including when starting the process threw.
            return true;
        }

        /// <summary>
        /// Procesos para buscar actualizaciones, cuando termina lanza el programa.
        /// </summary>
        public virtual bool Update()
        {
            bool lreturn = true;

            SaveInfo("Inicializando actualización de " + Title);

            // The checks short-circuit; if either fails, no update runs and the result stays true.
            if (ValidateDate() && ValidateLicense())
            {
                // When UpdateFiles returns false, the progress bar stays open and the program is
                // not launched.
                if (UpdateFiles())
                {
                    // The terminal copy reads from PathServer, the folder UpdateFiles has just
                    // refreshed.
                    if (!UpdateFilesTerminal(PathServer, PathTerminal, null))
                    {
                        SaveError("Se ha producido un error al actualizar el terminal");
                        lreturn = false;
                    }
                    else
                    {
                        SaveInfo("El proceso de actualización ha finalizado correctamente");
                    }

                    ProcessBar.Close();
                    // The program is launched even when the terminal update failed; only the
                    // return value reports that failure.
                    LaunchProgram();
                }
            }

            SaveInfo("Fin actualización de " + Title);
            return lreturn;
        }

        #endregion

        #region Métodos auxiliares o no abstractos o virtuales.

        /// <summary>
        /// Lanza el programa que inicia la actualización.
        /// </summary>
        /// <returns></returns>
        protected bool LaunchProgram()
        {
            var fileInfoProgram = new FileInfo(LaunchExe);

            // A missing executable is only logged, and the method still returns true.
            if (fileInfoProgram.Exists)
            {
                // UseShellExecute is false, so the file is started directly, with its own folder
                // as working directory so relative paths inside it resolve there.
                Process proccess = new Process
                {
                    EnableRaisingEvents = false,
                    StartInfo =
                    {
                        UseShellExecute = false,
                        RedirectStandardError = true,
                        FileName = LaunchExe,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Maximized,
                        Arguments = _ArgumentsToLaunch,
                        WorkingDirectory = fileInfoProgram.DirectoryName
                    }
                };

                // Only success is logged; the launched process is neither waited for nor watched.
                if (proccess.Start())
                {
                    SaveInfo("Se ha lanzado " + LaunchExe + " " + _ArgumentsToLaunch + " con éxito  ");
                }
            }
            else
            {
                SaveError("El fichero " + LaunchExe + " no existe");
            }

            return true;
        }

        /// <summary>
        /// Returns null when the file does not exist, after logging an info message, so callers
        /// must accept null.
        /// </summary>
        protected FileVersionInfo GetFileVersion(string path)
        {
            FileVersionInfo fileVersion = null;
            if (File.Exists(path))
            {
                fileVersion = FileVersionInfo.GetVersionInfo(path);
            }
            else
            {
                Log.SaveInfo("File not found:" + path);
            }

            return fileVersion;
        }
        
        #endregion

        #region Métodos de actualización de ficheros

        /// <summary>
        /// Gestiona todas las operaciones relacionadas con los ficheros de las librerias.
        /// </summary>
        protected virtual IManageFiles ManageFiles
        {
            get
            {
                if (_oManageFiles == null)
                {
                    _oManageFiles = new ManageFiles(Log);
                    // Backups are tagged with the library version when the manager is first
                    // created.
                    _oManageFiles.BackupFiles.Version = Version;
                }

                return _oManageFiles;
            }
        }

        /// <summary>
        /// Lanza el proceso para actualizar los ficheros, primero ftp y luego el terminal si es necesario
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public virtual bool UpdateFiles(string path = "")
        {
            if (string.IsNullOrEmpty(path))
            {
                // An empty path defaults to PathServer, which becomes both the target folder and
                // the parent of the work folders.
                path = PathServer;
            }
            bool lreturn;
            string cFileZip = System.IO.Path.Combine(path, ZipFolder);
            string cFileTemp = System.IO.Path.Combine(path, TempFolder);
            string cMsgprocessNoUpdated = "";


            // Defaults to success; only the failure branches below set it to false.
            lreturn = true;
            // Inicializo barra de progreso
            ProcessBar.InitGauge(1, 5, "Descargando librerías de " + Title);

            // Elimino los directorios tmp
            if (ManageFiles.DeleteDirectory(cFileZip) && ManageFiles.DeleteDirectory(cFileTemp))
            {
                // The folders are deleted first so nothing left from an earlier run is extracted
                // again; archives come from the module or version folder on the server.
                var files = DownLoadFiles(cFileZip, CombinedModuloVersion);
                // No downloaded files, whether from errors or because nothing changed, does not
                // count as failure: the result stays true and the message is only logged.
                if (files.Count > 0)
                {
                    // Se Descomprime temp
                    ProcessBar.InitGauge(2, 5, "Descomprimiendo ficheros de " + Title);
                    // Any archive that fails to extract stops the process before the backup and
                    // copy, so installed files stay untouched.
                    if (UnzipFiles(cFileTemp, files))
                    {
                        // The backup is taken before control files are removed and new files are
                        // copied, so RestoreBackup is available if the copy fails.
                        ManageFiles.BackupFiles.CreateBackup();
                        //Se Eliminan los ficheros de control .inf de la ruta principal
                        RemoveControlFile(path);
                        // Se copian los ficheros a la ruta
                        ProcessBar.InitGauge(3, 5, "Copiando ficheros de " + Title);
                        if (CopyFilesFTP(cFileTemp, path, null))
                        {
                            ManageFiles.BackupFiles.RemoveBackup();
                            // After a successful copy the backup is dropped and the subclass hook
                            // decides the final result.
                            lreturn = ExecuteAfterCopyFiles();
                        }
                        else
                        {
                            // A failed copy restores the backup before the failure is reported.
                            ManageFiles.BackupFiles.RestoreBackup();
                            cMsgprocessNoUpdated = "Error al copiar los ficheros";
                            lreturn = false;
                        }
                    }
                    else
                    {
                        cMsgprocessNoUpdated = "Se ha producido un error al descomprimir los ficheros";
                        lreturn = false;
                    }
                }
                else
                {
                    //Se generarón errores en la lectura del ftp o no hay ficheros a actualizar
                    cMsgprocessNoUpdated = "No hay ficheros para actualizar en " + Title + " ";
                }
            }
            else
            {
                // If either work folder cannot be deleted, nothing is downloaded.
                cMsgprocessNoUpdated = "No se han podido eliminar los directorios " + cFileZip + ", " + cFileTemp;
                lreturn = false;
            }

            //Se eliminan las carpetas temporales
            ManageFiles.DeleteDirectory(cFileZip);
            // The work folders are removed on every path, including failures.
            ManageFiles.DeleteDirectory(cFileTemp);

            // The outcome message is shown at gauge stage 4 whenever something was not updated.
            if (string.IsNullOrEmpty(cMsgprocessNoUpdated) == false)
            {
                Log.SaveInfo(cMsgprocessNoUpdated);
                ProcessBar.InitGauge(4, 5, cMsgprocessNoUpdated);
            }

            return lreturn;
        }

        /// <summary>
        /// Hook for subclasses; after a successful copy its result becomes the result of
        /// UpdateFiles.
        /// </summary>
        protected virtual bool ExecuteAfterCopyFiles()
        {
            return true;
        }

        /// <summary>
        /// Eliminar fichero de control de la ruta indicada
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool RemoveControlFile(string path)
        {
            // A missing folder counts as success.
            if (Directory.Exists(path))
            {
                foreach (string cFile in Directory.GetFiles(path, "*.inf"))
                {
                    try
                    {
                        ManageFiles.ChangeFileAttributes(cFile);
                        System.IO.File.Delete(cFile);
                    }
                    catch (Exception ex)
                    {
                        SaveError("No se ha podido eliminar el fichero de control " + cFile, ex);
                        // The first file that cannot be deleted stops the loop; both callers in
                        // this class ignore the result.
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Lanza la actualización del terminal leyendo el path definido y comparando los ficheros.
        /// </summary>
        /// <param name="pathServerLibraryFiles"></param>
        /// <param name="pathTerminalLibraryFiles"></param>
        /// <param name="fileComparer"></param>
        /// <returns></returns>
        protected virtual bool UpdateFilesTerminal(string pathServerLibraryFiles, string pathTerminalLibraryFiles, IComparer<FileInfo> fileComparer = null)
        {
            // Skipped, and counted as success, when terminal updates are off or the terminal path
            // equals the server path.
            if (UpdateTerminal && pathServerLibraryFiles != pathTerminalLibraryFiles)
            {
                // Copiar ficheros al terminal
                ProcessBar.InitGauge(4, 5, "Actualizando terminal de " + Title);
                ManageFiles.BackupFiles.CreateBackup();
                // Borrar archivos .inf de licencia del directorio seleccionado
                RemoveControlFile(pathTerminalLibraryFiles);

                // On a failed copy the backup is restored and false is returned, which Update logs
                // as an error.
                if (CopyFiles(pathServerLibraryFiles, pathTerminalLibraryFiles, fileComparer))
                {
                    ManageFiles.BackupFiles.RemoveBackup();
                }
                else
                {
                    ManageFiles.BackupFiles.RestoreBackup();
                    SaveInfo("Se ha producido un error al copiar actualizar el terminal " + pathTerminalLibraryFiles + ", se han restaurado los ficheros");
                    return false;
                }
            }
            else
            {
                SaveInfo("No se actualizará el terminal");
            }

            return true;
        }

        /// <summary>
        /// Obtener fichero de control *.inf de un directorio
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <returns></returns>
        private FileInfo GetFileInf(string directoryPath)
        {
            string[] filesFound;
            string infFile = string.Empty;

            // Only the first match is used; with none, new FileInfo on the empty string throws
            // ArgumentException.
            filesFound = Directory.GetFiles(directoryPath, "*.inf");

            if (filesFound.Length != 0)
            {
                infFile = filesFound[0];
            }

            return new FileInfo(infFile);
        }

        /// <summary>
        /// Se copian los ficheros del directorio origen en el directorio destino.
        /// Si el fichero existe se comparan según lo definido en ficheControl.con, si no existe se compara por
        /// fecha de modificación.
        /// </summary>
        /// <param name="pathOrig"></param>
        /// <param name="pathDest"></param>
        /// <param name="fileComparer"></param>
        /// <returns></returns>
        protected virtual bool CopyFiles(string pathOrig, string pathDest, IComparer<FileInfo> fileComparer = null)
        {
            // Delegates to ManageFiles; a null fileComparer leaves the comparison rule to
            // ManageFiles.
            return ManageFiles.CopyFiles(pathOrig, pathDest, fileComparer);
        }

        /// <summary>
        /// Se copian los ficheros del directorio origen en el directorio destino.
        /// Si el fichero existe se comparan según lo definido en ficheControl.con, si no existe se compara por
        /// fecha de modificación.
        /// </summary>
        /// <param name="pathOrig"></param>
        /// <param name="pathDest"></param>
        /// <param name="fileComparer"></param>
        /// <returns></returns>
        protected virtual bool CopyFilesFTP(string pathOrig, string pathDest, IComparer<FileInfo> fileComparer = null)
        {
            // Same delegation as CopyFiles, kept as a separate override point for copying from the
            // extracted update folder.
            return ManageFiles.CopyFiles(pathOrig, pathDest, fileComparer);
        }

        /// <summary>
        /// Copia un fichero en otro
        /// </summary>
        /// <param name="pathFileOrig"></param>
        /// <param name="pathFileDest"></param>
        /// <returns></returns>
        protected virtual bool CopyFile(string pathFileOrig, string pathFileDest)
        {
            // Copies one file with no comparer, so ManageFiles applies its default rule.
            return ManageFiles.CopyFile(pathFileOrig, pathFileDest, null);
        }

        /// <summary>
        /// Descomprime los ficheros desempaquetándolos en pathTmp
        /// </summary>
        /// <param name="pathTmp"></param>
        /// <param name="listFiles"></param>
        /// <returns></returns>
        protected virtual bool UnzipFiles(string pathTmp, List<string> listFiles)
        {
            bool lreturn = true;

            // Each archive is handled on its own: a failure is logged, the remaining archives are
            // still extracted, and the result becomes false.
            foreach (string file in listFiles)
            {
                try
                {
                    // Creamos objeto Zip Sage
                    SageZip oSageZip = new SageZip();

                    // Asignamos nombre de fichero
                    oSageZip.FileName = file;

                    // Restore file's date to that in the zip file
                    oSageZip.RestoreDateTimeOnExtract = true;

                    // Extraemos fichero.
                    oSageZip.Extract(pathTmp, (byte)ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always, string.Empty, string.Empty);
                }
                catch (Exception ex)
                {
                    SaveError("Error descomprimiendo fichero " + file, ex);
                    lreturn = false;
                }
            }

            return lreturn;
        }

        /// <summary>
        /// Descargar los ficheros de ficheContro.FTP
        /// </summary>
        /// <param name="pathTempFolder"></param>
        /// <param name="modulo"></param>
        /// <returns></returns>
        protected virtual List<string> DownLoadFiles(string pathTempFolder, string modulo)
        {
            string fileName;
            string path;
            List<string> files = new List<string>();
            // The first access to Connection creates it, which also fetches the remote
            // configuration.
            SaveInfo($"Descargando de {(Connection is FTPConection ? "FTP conexión" : "Azure conexión")}, carpeta: {modulo}");
            // If Connect fails, nothing is downloaded and an empty list is returned, which
            // UpdateFiles treats as nothing to update.
            if (Connection.Connect())
            {
                // Busco ficheros de la carpeta
                var nameFiles = Connection.GetFiles(modulo);
                if (nameFiles.Count > 0)
                {
                    // The zip folder is created only when the listing has entries.
                    Directory.CreateDirectory(pathTempFolder);
                    foreach (string file in nameFiles)
                    {
                        // Keeps the part after the last '/': "upd/SAOP_5.1/lib_actua_1.zip" gives
                        // "lib_actua_1.zip"; a name without '/' is kept whole because LastIndexOf
                        // returns -1.
                        fileName = file.Substring(file.LastIndexOf("/") + 1);
                        path = System.IO.Path.Combine(pathTempFolder, fileName);

                        // Si el fichero esta para actualizar
                        if (fileName.ToLower().Contains("_actua_"))
                        {
                            // Only names containing "_actua_" in any letter case get here; a
                            // matching .inf file in PathServer makes the file be skipped.
                            if (!ValidateControlFile(fileName))
                            {
                                SaveInfo("Descargando fichero " + file + " en " + path);
                                // The full listed name is passed back to the connection, while the
                                // local copy uses the short name.
                                if (Connection.DownLoadFile(file, path))
                                {
                                    files.Add(path);
                                }
                                else
                                {
                                    // A failed download is logged and left out of the list, but
                                    // the other files are still tried.
                                    SaveError(Connection.LastError);
                                }
                            }
                            else
                            {
                                SaveInfo("El fichero de control no ha cambiado");
                            }
                        }
                        else
                        {
                            SaveInfo("No se actualiza el fichero: " + file);
                        }
                    }
                }
                else
                {
                    SaveInfo("No hay ficheros en " + modulo + " para descargar");
                }
            }
            else
            {
                SaveInfo("No se ha podido conectar al servidor, inténtelo más tarde.");
                if (!string.IsNullOrEmpty(Connection.LastError))
                {
                    SaveError(Connection.LastError);
                }
            }

            // Holds only local paths of successfully downloaded archives, in listing order.
            return files;
        }

        /// <summary>
        /// Comparamos la versión del ficheContro.FTP vs la versión del fichero en el gestor, sólo debe de actualizar en caso
        /// de que exista en el gestor y la versión sea distinta.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected virtual bool ValidateControlFile(string fileName)
        {
            // Replaces the last extension with .inf: "lib_actua_1.zip" becomes "lib_actua_1.inf",
            // and a name without a dot just gets ".inf" appended.
            if (fileName.Contains("."))
            {
                fileName = fileName.Substring(0, fileName.LastIndexOf("."));
            }

            fileName += ".inf";

            // True when that control file exists in PathServer, which makes DownLoadFiles skip the
            // download.
            return System.IO.File.Exists(System.IO.Path.Combine(PathServer, fileName));
        }

        /// <summary>
        /// Guarda en el log un mensaje informativo
        /// </summary>
        /// <param name="text"></param>
        protected void SaveInfo(string text)
        {
            // Needs both LogActive and a non-null Log; otherwise the message is dropped.
            if (LogActive && Log != null)
            {
                Log.SaveInfo(text);
            }
        }

        /// <summary>
        /// Guarda en el log un mensaje erróneo
        /// </summary>
        /// <param name="text"></param>
        protected void SaveError(string text, Exception ex = null)
        {
            // Same gate as SaveInfo; the exception is optional and passed on as given.
            if (LogActive && Log != null)
            {
                Log.SaveError(text, ex);
            }
        }

        #endregion
    }
}
