
/*
 * Checks a server for a newer build of the running executable. When one exists, it downloads it,
 * copies it over the executable in the current directory, runs it and waits for its exit code.
 * Called in the default AppDomain, CheckUpdate moves the running file aside and runs the
 * assembly's entry point in a new shadow-copied domain; called in any other domain, it loads
 * parameters and calls UpdateExe. UpdateExe chains version parsing, GetFolderFTP, ExistUpdate,
 * DownloadUpdate and LaunchProgram, stopping at the first failure with a log entry. State passes
 * through fields: _FolderTmp, _cVersionExe, _FolderFtp and _FileFtp are set by earlier steps and
 * read by later ones.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web.Script.Serialization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class Update
    {
        /// <summary>
        /// Ruta para realizar el lanzamiento
        /// </summary>
        private string _LaunchExe = string.Empty;

        /// <summary>
        /// Carpeta para obtener el ejecutable
        /// </summary>
        protected string _FolderFtp = string.Empty;
        /// <summary>
        /// Nombre de la carpeta
        /// </summary>
        private string _FolderTmp = string.Empty;
        /// <summary>
        /// Nombre del fichero de log
        /// </summary>
        protected string _logFile = string.Empty;

        /// <summary>
        /// Command-line arguments saved by CheckUpdate; DefineParams forwards them to the
        /// relaunched program, and ObtenerRutaTerminal reads a terminal path from the first one.
        /// </summary>
        private string[] _args;

        private Download _oDownload;

        /// <summary>
        /// Progress gauge redrawn from each download progress event.
        /// </summary>
        private ProcessBar _ProcessBar = new ProcessBar(false, "");

        /// <summary>
        /// Exit code of whichever ran last: the inner AppDomain run or the launched update.
        /// </summary>
        private int _nExitCode = 0;

        private string _cDescripcion = "";

        private string _cRutaFtp = "librerias/instalar/";

        /// <summary>
        /// Before DownloadUpdate this holds a remote file name, used to match the casing of the
        /// executable name. After a successful download it holds the local path of the downloaded
        /// file, which UpdateExe then checks and copies.
        /// </summary>
        private string _cFileFtp = "";

        private string _cEtiquetaConfig = "";

        private string _cFolderLocal = "";

        private string _cFolderProcesTemp = "";

        private bool _cCheckAlianzas = true;

        private string _cFileVersionFTP = "version.txt";

        private string _cVersionExe = "0.0.0.0";

        #region Propiedades de la clase

        /// <summary>
        /// Created lazily on first use so every step shares one Download instance, whose _FtpServer
        /// and _MsgError reflect its latest call.
        /// </summary>
        private Download _DownLoad
        {
            get
            {
                if (this._oDownload == null)
                { this._oDownload = new Download(); }
                return this._oDownload;
            }
        }

        public virtual string _Descripcion
        {
            set { this._cDescripcion = value; }
            get
            {
                return this._cDescripcion;
            }
        }

        public virtual string _RutaFtp
        {
            set { this._cRutaFtp = value; }
            get
            {
                return this._cRutaFtp;
            }
        }

        public virtual string _FileFtp
        {
            set { this._cFileFtp = value; }
            get
            {
                return this._cFileFtp;
            }
        }

        public virtual string _EtiquetaConfig
        {
            set { this._cEtiquetaConfig = value; }
            get
            {
                return this._cEtiquetaConfig;
            }
        }

        public virtual string _FolderLocal
        {
            set { this._cFolderLocal = value; }
            get
            {
                return this._cFolderLocal;
            }
        }

        public virtual string _FolderProcesTemp
        {
            set { this._cFolderProcesTemp = value; }
            get
            {
                return this._cFolderProcesTemp;
            }
        }

        public virtual bool _CheckAlianzas
        {
            set { this._cCheckAlianzas = value; }
            get
            {
                return this._cCheckAlianzas;
            }
        }

        public virtual string _FileVersionFTP
        {
            set { this._cFileVersionFTP = value; }
            get
            {
                return this._cFileVersionFTP;
            }
        }

        public virtual string _VersionExe
        {
            get
            {
                return this._cVersionExe;
            }
        }

        public virtual int _ExitCode
        {
            set
            {
                this._nExitCode = value;
            }

            get
            {
                return this._nExitCode;
            }
        }

        #endregion

        /// <summary>
        /// Comprobar existe actualización del instalador
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool CheckUpdate(string[] args)
        {
            // The temp folder and log file must exist before anything is logged, including the
            // error path in the catch block.
            this.CreateFolder();
            this._logFile = Functions._GetFileLog(this._FolderTmp, "update");
            this._args = args;

            // comprobamos que existe acceso a internet
            if (!Functions._InternetOk("https://www.google.com"))
            {
                return false;
            }

            try
            {
                // Es el appDomain por defecto: ejecutamos una copia en un dominio nuevo
                if (AppDomain.CurrentDomain.IsDefaultAppDomain())
                {
                    string currentPath = Assembly.GetExecutingAssembly().Location;
                    string executableFileName = System.IO.Path.GetFileName(currentPath);

                    // carpeta oculta para almacenar las copias
                    string tempFolder = System.IO.Path.Combine(this._FolderTmp, this._FolderLocal);
                    if (Directory.Exists(tempFolder))
                    {
                        // Removes copies left by earlier runs that match name_*ext, e.g. app.exe
                        // gives the pattern app_*.exe. EnumerateFiles yields full paths, and
                        // Path.Combine returns a rooted second argument unchanged, so the delete
                        // targets the listed file.
                        foreach (string fileName in System.IO.Directory.EnumerateFiles(tempFolder, string.Format("{0}_*{1}", System.IO.Path.GetFileNameWithoutExtension(executableFileName), System.IO.Path.GetExtension(executableFileName))))
                        {
                            System.IO.File.Delete(System.IO.Path.Combine(tempFolder, fileName));
                        }
                    }
                    else
                    {
                        // Only a newly created folder is marked hidden; an existing one keeps its
                        // current attributes.
                        Directory.CreateDirectory(tempFolder);
                        DirectoryInfo s = new DirectoryInfo(tempFolder);
                        s.Attributes = s.Attributes | FileAttributes.Hidden;
                    }

                    // Produces name_yyyyMMddHHmmss.ext, so each copy carries the time of its run
                    // to the second.
                    string versionExecuteName = string.Format(
                        "{0}_{1:yyyyMMddHHmmss}{2}",
                        System.IO.Path.GetFileNameWithoutExtension(executableFileName),
                        DateTime.Now,
                        System.IO.Path.GetExtension(executableFileName));

                    string versionPath = System.IO.Path.Combine(this._FolderTmp, this._FolderLocal, versionExecuteName);

                    // Moving the running file to the timestamped name and copying it back leaves a
                    // new file at the original path. The shadow-copied domain then loads the
                    // assembly from a cached copy, so UpdateExe can later overwrite that path.
                    File.Move(currentPath, versionPath);
                    File.Copy(versionPath, currentPath);

                    var setup = new AppDomainSetup
                    {
                        ApplicationName = executableFileName,
                        ShadowCopyFiles = true.ToString().ToLowerInvariant(),
                    };

                    // The new domain reuses the current evidence. ExecuteAssembly runs the entry
                    // point with the same args and blocks until it returns; its return value
                    // becomes the exit code.
                    var domain = AppDomain.CreateDomain(setup.ApplicationName, AppDomain.CurrentDomain.Evidence, setup);

                    this._ExitCode = domain.ExecuteAssembly(setup.ApplicationName, args);
                    AppDomain.Unload(domain);

                    // True here only means the inner run happened, not that an update was applied;
                    // the outcome is in _ExitCode.
                    return true;
                }

                // obtenemos los parametros json
                Params.CargarDatos();

                // Reached only outside the default domain. Params must be loaded first because
                // GetFolderFTP, ServerFTPMaster and _GetFileBase read it.
                return this.UpdateExe();
            }
            catch (Exception e)
            {
                // Any exception, whether from the file moves, the inner domain or the update
                // chain, is logged and reported as false.
                Functions._SaveLog(this._logFile, "Error en la ejecución: " + e.Message, false, true, eTiposAviso.SinAviso);
                return false;
            }
        }

        /// <summary>
        /// Realizar proceso de actualización exe
        /// </summary>
        /// <returns></returns>
        private bool UpdateExe()
        {
            string tcPath = Directory.GetCurrentDirectory();
            string tcFolder = Functions._GetFolderName();
            string tcEjecutable = Functions._GetEjecutableName(true);

            // The version is read from the executable in the folder given by
            // Functions._GetFolderName. The replacement is later copied into and launched from the
            // current directory.
            string tcVersion = Functions._GetFileVersion(System.IO.Path.Combine(tcFolder, tcEjecutable));

            this._cVersionExe = tcVersion;

            string tcIdEmp = string.Empty;
            // With alliance checks on, a failed lookup clears the id, so the FTP folder ends
            // without an alliance segment. With checks off, the id is always empty.
            if (this._CheckAlianzas)
            {
                if (!Functions._GetIdAlliance(System.IO.Path.Combine(tcFolder, tcEjecutable), ref tcIdEmp))
                {
                    tcIdEmp = string.Empty;
                }
            }
            string[] taVersion = new string[] { };

            Functions._SaveLog(this._logFile, "Versión ejecutable: " + tcVersion, false, true, eTiposAviso.SinAviso);

            if (!this.ParsearVersion(tcVersion, ref taVersion))
            {
                Functions._SaveLog(this._logFile, "No se ha podido obtener el número de versión.", false, true, eTiposAviso.SinAviso);
                return false;
            }


            // GetFolderFTP reads _VersionExe, so it must come after the assignment above.
            if (!this.GetFolderFTP(tcIdEmp, taVersion))
            {
                Functions._SaveLog(this._logFile, "No se ha podido obtener la carpeta del FTP.", false, true, eTiposAviso.SinAviso);
                return false;
            }

            if (!this.ExistUpdate(taVersion))
            {
                Functions._SaveLog(this._logFile, "No existe versión nueva del " + this._Descripcion.ToLower() + ".", false, true, eTiposAviso.SinAviso);
                return false;
            }

            if (!this.DownloadUpdate())
            {
                Functions._SaveLog(this._logFile, "No hay ficheros que actualizar.", false, true, eTiposAviso.SinAviso);
                return false;
            }

            // At this point DownloadUpdate has replaced _FileFtp with the local path of the
            // downloaded file.
            if (!File.Exists(this._FileFtp))
            {
                Functions._SaveLog(this._logFile, "No existe fichero de actualización.", false, true, eTiposAviso.SinAviso);
                return false;
            }

            this._LaunchExe = System.IO.Path.Combine(Directory.GetCurrentDirectory(), tcEjecutable);
            Functions._CopyFile(this._FileFtp, this._LaunchExe, true, false);

            Functions._SaveLog(this._logFile, "Ejecutar fichero: " + this._LaunchExe, false, true, eTiposAviso.SinAviso);

            // Lanzar programa
            this.LaunchProgram();

            return true;
        }

        /// <summary>
        /// Comprobar si existe actualización en el servidor
        /// </summary>
        /// <param name="taVersion"></param>
        /// <returns>
        /// True: Si existe actualización
        /// </returns>
        private bool ExistUpdate(string[] taVersion)
        {
            string tcFileLocal = string.Empty;
            string tcFilePath = System.IO.Path.Combine(this._FolderTmp, this._FileVersionFTP);

            // Deletes any leftover version file first, so a failed download cannot leave an old
            // value to be read; the file is deleted again once its text has been read.
            Functions._EliminarFichero(tcFilePath);
            Functions._SaveLog(this._logFile, "Fichero para obtener la versión: " + this._FileVersionFTP, false, true, eTiposAviso.SinAviso);
            // The server name is logged on both outcomes, so each log shows which server was
            // tried.
            if (!this._DownLoad._DownloadFile(this._FolderFtp, this._FileVersionFTP, this._FolderTmp, ref tcFileLocal, true))
            {
                Functions._SaveLog(this._logFile, "Servidor descarga: " + this._DownLoad._FtpServer, false, true, eTiposAviso.SinAviso);
                Functions._SaveLog(this._logFile, "No existe fichero de la versión en el FTP.", false, true, eTiposAviso.SinAviso);
                return false;
            }

            Functions._SaveLog(this._logFile, "Servidor descarga: " + this._DownLoad._FtpServer, false, true, eTiposAviso.SinAviso);

            string tcVersion = Functions._ReadFile(tcFileLocal);

            Functions._EliminarFichero(tcFilePath);

            // An empty or blank version file counts as no update.
            if (string.IsNullOrWhiteSpace(tcVersion))
            {
                Functions._SaveLog(this._logFile, "La versión del fichero FTP es incorrecto.", false, true, eTiposAviso.SinAviso);
                return false;
            }

            Functions._SaveLog(this._logFile, "Versión fichero FTP: " + tcVersion, false, true, eTiposAviso.SinAviso);

            string[] taVersionFTP = new string[] { };

            if (!this.ParsearTexto(tcVersion, ref taVersionFTP))
            {
                Functions._SaveLog(this._logFile, "No se ha podido obtener la versión.", false, true, eTiposAviso.SinAviso);
                return false;
            }

            // Comparar version
            if (!this.CompareVersion(taVersion, taVersionFTP))
            {
                // La versión actual es igual o superior
                return false;
            }

            Functions._SaveLog(this._logFile, "Existe versión nueva.", false, true, eTiposAviso.SinAviso);
            return true;
        }

        /// <summary>
        /// Descargar update del FTP
        /// </summary>
        /// <returns></returns>
        private bool DownloadUpdate()
        {
            string tcEjecutable = Functions._GetEjecutableName(true);
            string tcFileFtp = string.Empty;
            // When the executable name equals _FileFtp ignoring case, the _FileFtp spelling is
            // used for the remote request.
            tcEjecutable = this.CheckFileName(tcEjecutable);

            double nSize = this._DownLoad._FileFtpSize(this._FolderFtp, tcEjecutable, ref tcFileFtp);
            Functions._SaveLog(this._logFile, "Descargar fichero: " + tcEjecutable + ", tamaño: " + nSize.ToString(), false, true, eTiposAviso.SinAviso);
            // A size of zero or less means the file was not found on the server. The base file
            // named by _GetFileBase is then tried, unless _FileFtp already names it.
            if (nSize <= 0 && this._FileFtp != this._GetFileBase())
            {
                tcEjecutable = this._GetFileBase();
                nSize = this._DownLoad._FileFtpSize(this._FolderFtp, tcEjecutable, ref tcFileFtp);
                Functions._SaveLog(this._logFile, "Descargar fichero: " + tcEjecutable + ", tamaño: " + nSize.ToString(), false, true, eTiposAviso.SinAviso);
            }

            if (nSize <= 0)
            {
                return false;
            }

            // _FileFtpSize may report the name it actually found, which then replaces the
            // requested one.
            if (!string.IsNullOrWhiteSpace(tcFileFtp))
            {
                tcEjecutable = tcFileFtp;
            }

            this._FileFtp = string.Empty;
            string tcFileLocal = string.Empty;

            Functions._SaveLog(this._logFile, "Descargar fichero: " + tcEjecutable, false, true, eTiposAviso.SinAviso);

            // Removing the handler before adding it keeps exactly one subscription even if an
            // earlier call left one attached. The new delegate compares equal to the attached one
            // because target and method match, and removing one that is not attached does nothing.
            this._DownLoad._Download_Progress_Even_Async -= new Download._Donwload_Progress_Handler(this._DonwLoad__Download_Progress);

            this._DownLoad._Download_Progress_Even_Async += new Download._Donwload_Progress_Handler(this._DonwLoad__Download_Progress);
            // Comprobamos que se descarga el fichero correcatmente

            bool bResult = this._DownLoad._DownloadFileAsync(this._FolderFtp, tcEjecutable, this._FolderTmp, ref tcFileLocal, true);

            // Detached after the download so later progress events no longer reach this instance's
            // gauge.
            this._DownLoad._Download_Progress_Even_Async -= new Download._Donwload_Progress_Handler(this._DonwLoad__Download_Progress);

            if (!bResult)
            {
                Functions._SaveLog(this._logFile, "Error descargar fichero: " + tcEjecutable + " (" + this._DownLoad._MsgError + ")", false, true, eTiposAviso.SinAviso);
                return false;
            }

            // From here on _FileFtp holds a local path, not a remote name.
            this._FileFtp = tcFileLocal;

            return true;
        }

        /// <summary>
        /// Comprobar el nombre del fichero
        /// </summary>
        /// <param name="tcFile"></param>
        /// <returns></returns>
        private string CheckFileName(string tcFile)
        {
            // Example: "App.EXE" with _FileFtp "app.exe" returns "app.exe"; any other name comes
            // back unchanged.
            if (string.Compare(tcFile, this._FileFtp, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return this._FileFtp;
            }
            return tcFile;
        }

        /// <summary>
        /// Ejecutar el exe con el update
        /// </summary>
        /// <returns></returns>
        private bool LaunchProgram()
        {
            Process oBackReconLaunch = null;

            // If the copied file is missing, nothing runs and _ExitCode keeps its earlier value;
            // the method returns true either way.
            if (File.Exists(this._LaunchExe))
            {
                oBackReconLaunch = new Process();
                oBackReconLaunch.EnableRaisingEvents = false;
                oBackReconLaunch.StartInfo.UseShellExecute = false;
                oBackReconLaunch.StartInfo.RedirectStandardError = true;
                oBackReconLaunch.StartInfo.FileName = this._LaunchExe;
                oBackReconLaunch.StartInfo.CreateNoWindow = true;
                oBackReconLaunch.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                // The arguments are the literal noupdate followed by DefineParams' pipe-joined
                // list, so args {"a","b"} give noupdate|a|b. Any double quotes are then escaped as
                // \" so they pass through as literal quotes.
                oBackReconLaunch.StartInfo.Arguments = "noupdate" + this.DefineParams();
                oBackReconLaunch.StartInfo.Arguments = oBackReconLaunch.StartInfo.Arguments.Replace("\"", "\\\"");
                oBackReconLaunch.Start();
                // Blocks until the updated program ends, then copies out its exit code.
                oBackReconLaunch.WaitForExit();
                this._ExitCode = oBackReconLaunch.ExitCode;
            }

            return true;
        }

        /// <summary>
        /// Crear directorio temporal
        /// </summary>
        /// <returns></returns>
        private bool CreateFolder()
        {
            // The folder sits under Path.GetTempPath(). If Functions._CreateFolderTemp returns
            // empty, _FolderTmp stays empty and the method returns false.
            string tcLocalPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), this._FolderProcesTemp);

            this._FolderTmp = Functions._CreateFolderTemp(tcLocalPath);
            if (string.IsNullOrEmpty(this._FolderTmp))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs for each progress change. An exception while drawing the gauge is shown as a
        /// warning box instead of propagating into the download.
        /// </summary>
        private void _DonwLoad__Download_Progress(DownloadProgressChangedEventArgs evento)
        {
            try
            {
                this._ProcessBar.InitGauge(evento.ProgressPercentage, 100, "Descargando actualización");
            }
            catch (Exception e)
            {
                Functions._MessageBox(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Parsear leemos el texto y lo convertimos en una lista
        /// </summary>
        /// <param name="lcVersion"></param>
        /// <returns>
        /// True = Se ha obtenido
        /// </returns>
        private bool ParsearVersion(string lcVersion, ref string[] taVersion)
        {
            // Resets the output first, so a failure leaves an empty array rather than the caller's
            // previous value.
            taVersion = new string[] { };
            if (!this.ParsearTexto(lcVersion, ref taVersion))
            {
                Functions._SaveLog(this._logFile, "No se ha podido obtener la versión.", false, true, eTiposAviso.SinAviso);
                return false;
            }

            return true;
        }

        private bool ParsearTexto(string tcVersion, ref string[] taVersion)
        {
            try
            {
                taVersion = tcVersion.Split('.');

            }
            catch (Exception e)
            {
                Functions._SaveLog(this._logFile, "Se ha producido un error al tratar el texto " + tcVersion + " (" + e.Message + ").", false, true, eTiposAviso.SinAviso);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Comparar versión exe y ftp
        /// </summary>
        /// <param name="taVersion"></param>
        /// <param name="taVersionFTP"></param>
        /// <returns></returns>
        private bool CompareVersion(string[] taVersion, string[] taVersionFTP)
        {
            if (this.IsNumeracionDiferente(taVersion, taVersionFTP)
                || this.ConvertNumero(taVersion[0]) < this.ConvertNumero(taVersionFTP[0])
                || (this.ConvertNumero(taVersion[0]) == this.ConvertNumero(taVersionFTP[0]) && this.ConvertNumero(taVersion[1]) < this.ConvertNumero(taVersionFTP[1]))
                || (this.ConvertNumero(taVersion[0]) == this.ConvertNumero(taVersionFTP[0]) && this.ConvertNumero(taVersion[1]) == this.ConvertNumero(taVersionFTP[1]) && this.ConvertNumero(taVersion[2]) < this.ConvertNumero(taVersionFTP[2]))
                || (this.ConvertNumero(taVersion[0]) == this.ConvertNumero(taVersionFTP[0]) && this.ConvertNumero(taVersion[1]) == this.ConvertNumero(taVersionFTP[1]) && this.ConvertNumero(taVersion[2]) == this.ConvertNumero(taVersionFTP[2]) && this.ConvertNumero(taVersion[3]) < this.ConvertNumero(taVersionFTP[3]))
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Comprobar si la numeración de la versión actual es distinta y la del ftp empieza por "20"
        /// </summary>
        /// <param name="taVersion"></param>
        /// <param name="taVersionFTP"></param>
        /// <returns></returns>
        private bool IsNumeracionDiferente(string[] taVersion, string[] taVersionFTP)
        {
            // Example: local first part "300" and server "207" compare "30" with "20", giving true
            // even though 300 is larger. A one-character local part such as "5" always gives false
            // and leaves the decision to the numeric checks.
            string tc_1 = taVersion[0];
            string tc_2 = taVersionFTP[0];

            if (!string.IsNullOrWhiteSpace(tc_1) && tc_1.Length > 1 &&
                !string.IsNullOrWhiteSpace(tc_2) && tc_2.Length > 1 &&
                tc_1.Substring(0, 2) != tc_2.Substring(0, 2) &&
                tc_2.Substring(0, 2) == "20"
                )
            { return true; }

            return false;
        }

        /// <summary>
        /// Convertir numero
        /// </summary>
        /// <param name="lcVersion"></param>
        /// <returns></returns>
        private int ConvertNumero(string lcVersion)
        {
            int nLocal = 0;
            // A part that is not a valid int, such as "3a", empty or null, counts as 0.
            int.TryParse(lcVersion, out nLocal);

            return nLocal;
        }

        /// <summary>
        /// Montar parametros
        /// </summary>
        /// <returns></returns>
        private string DefineParams()
        {
            string tcArgs = string.Empty;

            // Blank items are dropped and each kept one is prefixed with "|", so {"a", " ", "b"}
            // gives "|a|b" and an empty array gives an empty string.
            if (this._args.Count() == 0)
            {
                return "";
            }

            foreach (string item in this._args)
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    tcArgs += "|" + item;
                }
            }

            return tcArgs;
        }


        /// <summary>
        /// Obtener la carpeta del FTP a patir de la versión
        /// </summary>
        /// <param name="tcIdEmp"></param>
        /// <param name="taVersion"></param>
        protected virtual bool GetFolderFTP(string tcIdEmp, string[] taVersion)
        {
            // A master server, per ServerFTPMaster, gets {three-part list}/{_RutaFtp}{id}; any
            // other gets {_RutaFtp}{two-part list}/{id}. Both lists come from
            // Functions._GetVersionList applied to _VersionExe. With the default _RutaFtp and an
            // empty id, the second form is librerias/instalar/{list}/, ending in a slash.
            string tcVersionList = Functions._GetVersionList(this._VersionExe, 3);

            if (this.ServerFTPMaster())
            {
                this._FolderFtp = tcVersionList + "/" + this._RutaFtp + tcIdEmp;
            }
            else
            {
                tcVersionList = Functions._GetVersionList(this._VersionExe, 2);

                this._FolderFtp = this._RutaFtp + tcVersionList + "/" + tcIdEmp;
            }

            Functions._SaveLog(this._logFile, "Carpeta FTP: " + this._FolderFtp, false, true, eTiposAviso.SinAviso);

            return true;
        }

        /// <summary>
        /// Obtener fichero del base
        /// </summary>
        /// <returns></returns>
        protected virtual string _GetFileBase()
        {
            // Subclasses can override this. DownloadUpdate asks the server for this name when the
            // executable's own name is not found there.
            return Params._NombreInstalarExe + "base.exe";
        }

        /// <summary>
        /// Obtener la carpeta de las dos primeras versiones
        /// </summary>
        /// <param name="taVersion"></param>
        /// <returns></returns>
        private string GetFolderFTPVersion(string[] taVersion)
        {
            string tcFolderVersion = "0.0";
            // Example: {"4","7","1","0"} gives "4.7"; null or fewer than two parts give "0.0".
            if (taVersion != null && taVersion.Length >= 2)
            {
                tcFolderVersion = taVersion[0] + "." + taVersion[1];
            }

            return tcFolderVersion;
        }

        /// <summary>
        /// Obtener la alianza del fichero config
        /// </summary>
        /// <returns></returns>
        private string GetFolderFTPFile()
        {
            // Searches in order and stops at the first non-empty value: the internal file in the
            // current directory, then the ini file there, then the ini file in the terminal path
            // taken from the first argument. An empty string means none of them had a value.
            string tcLocalFile = string.Empty;
            string tcPath = Directory.GetCurrentDirectory();

            // Obtenemos del fichero interno
            tcLocalFile = GetLabelFile(tcPath, Params._FileInterno);
            if (!string.IsNullOrEmpty(tcLocalFile))
            {
                return tcLocalFile;
            }

            // Obtenemos del fichero .ini
            tcLocalFile = GetLabelFile(tcPath, Params._FileConfigIni);
            if (!string.IsNullOrEmpty(tcLocalFile))
            {
                return tcLocalFile;
            }

            string tcRutaTerminal = ObtenerRutaTerminal();
            if (!string.IsNullOrWhiteSpace(tcRutaTerminal))
            {
                // Obtenemos del fichero .ini
                tcLocalFile = GetLabelFile(tcRutaTerminal, Params._FileConfigIni);
            }

            return tcLocalFile;
        }

        /// <summary>
        /// Obtener la etiqueta de un fichero
        /// </summary>
        /// <param name="tcRuta"></param>
        /// <param name="tcFile"></param>
        /// <returns></returns>
        private string GetLabelFile(string tcRuta, string tcFile)
        {
            // The _EtiquetaConfig label is tried first, and "[entorno]" only when that yields
            // nothing.
            string tcLocalFile = Functions.LeerConfigIni(this._EtiquetaConfig, tcRuta, tcFile);
            if (string.IsNullOrEmpty(tcLocalFile))
            {
                tcLocalFile = Functions.LeerConfigIni("[entorno]", tcRuta, tcFile);
            }

            return tcLocalFile;
        }

        /// <summary>
        /// Obtener la ruta del terminal
        /// </summary>
        /// <returns> Ruta del terminal</returns>
        private string ObtenerRutaTerminal()
        {
            Dictionary<string, object> objContext = null;
            string tcRuta = "";

            if (this._args == null || this._args.Length == 0)
            {
                return "";
            }

            // The first argument is read as a JSON object. A parse failure or a missing
            // "Rutaterminal" key gives an empty string, so plain arguments simply yield no path.
            string lcContext = this._args[0].ToString().Trim();
            try
            {
                objContext = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(lcContext);
                if (objContext != null && objContext.ContainsKey("Rutaterminal"))
                {
                    tcRuta = Convert.ToString(objContext["Rutaterminal"]);
                }
            }
            catch (Exception e)
            {
                string tcError = e.Message;
            }

            return tcRuta;
        }

        /// <summary>
        /// Comprobamos si el servidor 
        /// </summary>
        /// <returns></returns>
        private bool ServerFTPMaster()
        {
            // True when the configured URL contains "/master" in any letter case; a missing config
            // or a blank URL counts as not master.
            if (Params._ConfigFTP != null && !string.IsNullOrWhiteSpace(Params._ConfigFTP._Url) && Params._ConfigFTP._Url.ToLower().Contains("/master"))
            {
                return true;
            }

            return false;
        }
    }
}
