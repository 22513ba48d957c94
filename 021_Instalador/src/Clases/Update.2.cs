/*
 * Updates the running executable from a remote FTP folder. CheckUpdate first runs in the default
 * AppDomain. There it moves the executable into a hidden backup folder, copies it back, and runs
 * it again inside a shadow-copying child AppDomain. In the child domain it loads Params and calls
 * UpdateExe. UpdateExe reads the local version, builds the remote folder from config files or that
 * version, and compares it with a remote version file. If the remote one is newer, it downloads
 * the executable, copies it over the local file and runs it with a "noupdate" argument.
 * _FolderTmp, _FolderFtp, _FileFtp, _logFile and _args are set by earlier steps and read by later
 * ones.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class Update
    {
        /// <summary>
        /// Full path of the program to run after the update; UpdateExe sets it just before
        /// LaunchProgram checks that it exists.
        /// </summary>
        private string _LaunchExe = string.Empty;
        /// <summary>
        /// Remote folder built by GetFolderFTP; ExistUpdate and DownloadUpdate download from it, so
        /// GetFolderFTP must run before them.
        /// </summary>
        protected string _FolderFtp = string.Empty;
        /// <summary>
        /// Working folder under the system temp path, set by CreateFolder; holds the log, the
        /// backup copies and downloaded files.
        /// </summary>
        private string _FolderTmp = string.Empty;
        /// <summary>
        /// Arguments kept by CheckUpdate for DefineParams and ObtenerRutaTerminal.
        /// </summary>
        private string[] _args;
        protected string _logFile = string.Empty;
        private ProcessBar _ProcessBar = new ProcessBar(false, "");
        private Download _oDownload;
        /// <summary>
        /// Creates the Download instance on first use and reuses it, so the progress handler
        /// attached in DownloadUpdate stays on one object.
        /// </summary>
        private Download _DownLoad
        {
            get
            {
                if (_oDownload == null)
                {
                    _oDownload = new Download();
                }

                return _oDownload;
            }
        }

        private string _cDescripcion = "";
        public virtual string _Descripcion
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; }
        }
        /// <summary>
        /// Base remote path placed before every folder GetFolderFTP builds; its double slashes are
        /// collapsed only on the branch for values starting with "20".
        /// </summary>
        private string _cRutaFtp = @"librerias//instalar//";
        public virtual string _RutaFtp
        {
            get { return _cRutaFtp; }
            set { _cRutaFtp = value; }
        }
        /// <summary>
        /// DownloadUpdate compares it with _GetFileBase() before downloading. After a successful
        /// download it holds the local path of the downloaded file, which UpdateExe copies over the
        /// executable.
        /// </summary>
        private string _cFileFtp = "";
        public virtual string _FileFtp
        {
            get { return _cFileFtp; }
            set { _cFileFtp = value; }
        }
        /// <summary>
        /// Label GetLabelFile reads first from each config file before falling back to "[entorno]".
        /// </summary>
        private string _cEtiquetaConfig = "";
        public virtual string _EtiquetaConfig
        {
            get { return _cEtiquetaConfig; }
            set { _cEtiquetaConfig = value; }
        }
        private string _cFolderLocal = "";
        public virtual string _FolderLocal
        {
            get { return _cFolderLocal; }
            set { _cFolderLocal = value; }
        }
        /// <summary>
        /// Subfolder name under the system temp path that CreateFolder turns into the working
        /// folder.
        /// </summary>
        private string _cFolderProcesTemp = "";
        public virtual string _FolderProcesTemp
        {
            get { return _cFolderProcesTemp; }
            set { _cFolderProcesTemp = value; }
        }
        /// <summary>
        /// When false, UpdateExe skips the alliance id lookup, so the remote folder gets no id
        /// suffix.
        /// </summary>
        private bool _cCheckAlianzas = true;
        public virtual bool _CheckAlianzas
        {
            get { return _cCheckAlianzas; }
            set { _cCheckAlianzas = value; }
        }
        /// <summary>
        /// Name of the remote text file with the newest version; ExistUpdate downloads it into the
        /// working folder and deletes it after reading.
        /// </summary>
        private string _cFileVersionFTP = "version.txt";
        public virtual string _FileVersionFTP
        {
            get { return _cFileVersionFTP; }
            set { _cFileVersionFTP = value; }
        }
        /// <summary>
        /// UpdateExe sets it from the local executable; GetFolderFTP reads it when the config label
        /// is QA.
        /// </summary>
        private string _cVersionExe = "0.0.0.0";
        public virtual string _VersionExe
        {
            get { return _cVersionExe; }
        }

        /// <summary>
        /// Returns false when there is no connection or any step throws. In the default domain it
        /// returns true after the child domain finishes; in the child it returns the result of
        /// UpdateExe.
        /// </summary>
        public bool CheckUpdate(string[] args)
        {
            // Runs first because the log path and the backup folder both depend on _FolderTmp.
            CreateFolder();
            _logFile = Functions._GetFileLog(_FolderTmp, "update");

            this._args = args;
            // A failed connectivity check ends the update with false before anything on disk is
            // touched.
            if (!Functions._InternetOk("https://www.google.com"))
            {
                return false;
            }

            try
            { 
                // The default domain acts only as a launcher; the child domain created below runs
                // this same method again and takes the else branch.
                if(AppDomain.CurrentDomain.IsDefaultAppDomain())
                {
                    String lcEntryAssembly;
                    String lcBaseDirectory;
                    String lcFileName;
                    String lcOldFolder;
                    String lcOldFileName;
                    AppDomainSetup loAppDomainSetup;

                    lcEntryAssembly = Assembly.GetExecutingAssembly().Location;
                    lcBaseDirectory = Path.GetDirectoryName(lcEntryAssembly);
                    lcFileName = Path.GetFileName(lcEntryAssembly);

                    lcOldFolder = Path.Combine(_FolderTmp, _FolderLocal);
                    if (Directory.Exists(lcOldFolder))
                    {
                        // Deletes earlier backups matching name_*ext, e.g. app_*.exe for app.exe,
                        // so only this run's backup remains.
                        foreach (String lcFile in Directory.EnumerateFiles(lcOldFolder, string.Format("{0}_*{1}", Path.GetFileNameWithoutExtension(lcFileName), Path.GetExtension(lcFileName))))
                            File.Delete(Path.Combine(lcOldFolder, lcFile));
                    }
                    else
                    {
                        // On first use the backup folder is created and marked hidden.
                        Directory.CreateDirectory(lcOldFolder);

                        var folder = new DirectoryInfo(lcOldFolder);
                        folder.Attributes |= FileAttributes.Hidden;
                    }

                    // Backup name is the file name plus "_" and a 14-digit yyyyMMddHHmmss stamp,
                    // keeping the extension.
                    lcOldFileName = String.Format("{0}_{1:yyyyMMddHHmmss}{2}", Path.GetFileNameWithoutExtension(lcFileName), DateTime.Now, Path.GetExtension(lcFileName));

                    lcOldFileName = Path.Combine(_FolderTmp, _FolderLocal, lcOldFileName);

                    // Moving the running executable aside and copying it back leaves a separate
                    // copy at the original path, which the update later overwrites.
                    File.Move(lcEntryAssembly, lcOldFileName);

                    File.Copy(lcOldFileName, lcEntryAssembly);

                    loAppDomainSetup = new AppDomainSetup();
                    loAppDomainSetup.ApplicationName = lcFileName;
                    // The setup property takes a string, hence "true" in lower case; shadow
                    // copying lets the child domain load from a cached copy so the file on disk
                    // can change.
                    loAppDomainSetup.ShadowCopyFiles = true.ToString().ToLowerInvariant();

                    AppDomain loDomain = AppDomain.CreateDomain(loAppDomainSetup.ApplicationName, AppDomain.CurrentDomain.Evidence, loAppDomainSetup);
                    // Runs the same executable with the same args in the child domain and blocks
                    // until it returns; the domain is unloaded afterwards.
                    loDomain.ExecuteAssembly(loAppDomainSetup.ApplicationName, args);
                    AppDomain.Unload(loDomain);

                    return true;
                }
                else
                {
                    // Params must be loaded here because _GetFileBase and GetFolderFTPFile read
                    // Params values.
                    Params.CargarDatos();

                    return UpdateExe();
                }
            }
            catch (Exception ex)
            {
                Functions._SaveLog(_logFile, "Error en la ejecución: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs the update steps in a fixed order. Each failing step logs a reason and returns
        /// false, so no later step runs.
        /// </summary>
        private bool UpdateExe()
        {
            string lcDirectory;
            string lcFolderEnvironment;
            string lcEjecutable;
            string lcVersionExe;
            string lcIdEmpresa;
            String[] taVersion;

            lcDirectory = Directory.GetCurrentDirectory();
            lcFolderEnvironment = Functions._GetFolderName();
            lcEjecutable = Functions._GetEjecutableName(true);

            // Version of the executable in the environment folder, saved in _cVersionExe for
            // GetFolderFTP.
            lcVersionExe = Functions._GetFileVersion(Path.Combine(lcFolderEnvironment, lcEjecutable));
            _cVersionExe = lcVersionExe;
            lcIdEmpresa = string.Empty;

            // A failed alliance lookup resets the id to empty, so the remote folder has no id
            // suffix.
            if (_CheckAlianzas && !Functions._GetIdAlliance(Path.Combine(lcFolderEnvironment, lcEjecutable), ref lcIdEmpresa))
            {
                lcIdEmpresa = string.Empty;
            }

            taVersion = new String[0];

            Functions._SaveLog(_logFile, "Versión ejecutable: " + lcVersionExe);
            if (!ParsearVersion(lcVersionExe, ref taVersion))
            {
                Functions._SaveLog(_logFile, "No se ha podido obtener el número de versión.");
                return false;
            }

            if (!GetFolderFTP(lcIdEmpresa, taVersion))
            {
                Functions._SaveLog(_logFile, "No se ha podido obtener la carpeta del FTP.");
                return false;
            }

            if (!ExistUpdate(taVersion))
            {
                Functions._SaveLog(_logFile, "No existe versión nueva del " + _Descripcion.ToLower() + ".");
                return false;
            }

            if (!DownloadUpdate())
            {
                Functions._SaveLog(_logFile, "No hay ficheros que actualizar.");
                return false;
            }

            if (!File.Exists(_FileFtp))
            {
                Functions._SaveLog(_logFile, "No existe fichero de actualización.");
                return false;
            }

            // The target is the executable of the same name in the current directory; the
            // downloaded file overwrites it and is then run.
            _LaunchExe = Path.Combine(Directory.GetCurrentDirectory(), lcEjecutable);
            Functions._CopyFile(_FileFtp, _LaunchExe, true, false);
            Functions._SaveLog(_logFile, "Ejecutar fichero: " + _LaunchExe);
            LaunchProgram();

            return true;
        }

        /// <summary>
        /// Downloads the remote version file, reads it and deletes it. Returns true only when
        /// CompareVersion finds the remote version newer.
        /// </summary>
        private bool ExistUpdate(String[] taVersion)
        {
            string lcFileVersion;
            string lcValueVersion;
            String[] taVersionFTP;

            lcFileVersion = "";
            // Removes any stale copy first, so an old version file cannot be read in place of a
            // fresh one.
            Functions._EliminarFichero(Path.Combine(_FolderTmp, _FileVersionFTP));
            Functions._SaveLog(_logFile, "Fichero para obtener la versión: " + _FileVersionFTP);
            if (!_DownLoad._DownloadFile(_FolderFtp, _FileVersionFTP, _FolderTmp, ref lcFileVersion, true))
            {
                Functions._SaveLog(_logFile, "No existe fichero de la versión en el FTP.");
                return false;
            }

            lcValueVersion = Functions._ReadFile(lcFileVersion, null);
            Functions._EliminarFichero(Path.Combine(_FolderTmp, _FileVersionFTP));

            if (string.IsNullOrWhiteSpace(lcValueVersion))
            {
                Functions._SaveLog(_logFile, "La versión del fichero FTP es incorrecto.");
                return false;
            }

            Functions._SaveLog(_logFile, "Versión fichero FTP: " + lcValueVersion);
            taVersionFTP = new String[0];

            if (!ParsearTexto(lcValueVersion, ref taVersionFTP))
            {
                Functions._SaveLog(_logFile, "No se ha podido obtener la versión.");
                return false;
            }

            if (!CompareVersion(taVersion, taVersionFTP))
            {
                return false;
            }

            Functions._SaveLog(_logFile, "Existe versión nueva.");

            return true;
        }

        /// <summary>
        /// Asks for the size of the executable's own name on the remote folder first. If that size
        /// is zero or less and _FileFtp is not already the base file, it retries with
        /// _GetFileBase(). A size still zero or less means nothing to download.
        /// </summary>
        private bool DownloadUpdate()
        {
            string lcFileName;
            string lcNameFileFTP;
            double lnSizeFileFTP;

            lcFileName = Functions._GetEjecutableName(true);
            lcNameFileFTP = string.Empty;
            lnSizeFileFTP = _DownLoad._FileFtpSize(_FolderFtp, lcFileName, ref lcNameFileFTP);

            Functions._SaveLog(_logFile, "Descargar fichero: " + lcFileName + ", tamaño: " + lnSizeFileFTP);

            if
                (
                    lnSizeFileFTP <= 0 &&
                    _FileFtp != _GetFileBase()
                )
            {
                lcFileName = _GetFileBase();
                lnSizeFileFTP = _DownLoad._FileFtpSize(_FolderFtp, lcFileName, ref lcNameFileFTP);
                Functions._SaveLog(_logFile, "Descargar fichero: " + lcFileName + ", tamaño: " + lnSizeFileFTP);
            }

            if(lnSizeFileFTP <= 0)
            {
                return false;
            }

            // The size lookup may return the real remote name; when present it replaces the
            // requested name.
            if(!string.IsNullOrWhiteSpace(lcNameFileFTP))
            {
                lcFileName = lcNameFileFTP;
            }

            // Cleared so it stays empty on failure; UpdateExe's File.Exists check then stops the
            // update.
            _FileFtp = string.Empty;
            string lcFileTmp = string.Empty;
            Functions._SaveLog(_logFile, "Descargar fichero: " + lcFileName);
            _DownLoad._Download_Progress_Even_Async -= new Download._Donwload_Progress_Handler(LoDown__Download_Progress);
            // Removing the handler before adding it keeps it attached only once, even if this runs
            // again on the shared Download instance.
            _DownLoad._Download_Progress_Even_Async += new Download._Donwload_Progress_Handler(LoDown__Download_Progress);
            if (!_DownLoad._DownloadFileAsync(_FolderFtp, lcFileName, _FolderTmp, ref lcFileTmp, true))
            {
                _DownLoad._Download_Progress_Even_Async -= new Download._Donwload_Progress_Handler(LoDown__Download_Progress);
                Functions._SaveLog(_logFile, "Error descargar fichero: " + lcFileName + " (" + _DownLoad._MsgError + ")");
                return false;
            }
            _DownLoad._Download_Progress_Even_Async -= new Download._Donwload_Progress_Handler(LoDown__Download_Progress);

            _FileFtp = lcFileTmp;

            return true;
        }

        /// <summary>
        /// Starts the updated executable without a window and waits for it to exit. Does nothing
        /// when the file is missing and returns true either way.
        /// </summary>
        private bool LaunchProgram()
        {
            Process loProceso = null;

            if (File.Exists(_LaunchExe))
            {
                loProceso = new Process();
                loProceso.EnableRaisingEvents = false;
                loProceso.StartInfo.UseShellExecute = false;
                loProceso.StartInfo.RedirectStandardError = true;
                loProceso.StartInfo.FileName = _LaunchExe;
                loProceso.StartInfo.CreateNoWindow = true;
                loProceso.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                // Arguments are "noupdate" plus "|arg" for each non-blank argument, e.g. args {a,
                // b} give noupdate|a|b; any double quotes are then escaped with a backslash.
                loProceso.StartInfo.Arguments = "noupdate" + DefineParams();
                loProceso.StartInfo.Arguments = loProceso.StartInfo.Arguments.Replace("\"", "\\\"");
                loProceso.Start();
                loProceso.WaitForExit();
            }

            return true;
        }

        /// <summary>
        /// An empty _FolderTmp means the temp folder could not be created; CheckUpdate ignores this
        /// return value.
        /// </summary>
        private bool CreateFolder()
        {
            string lcPathFolder;

            lcPathFolder = Path.Combine(Path.GetTempPath(), _FolderProcesTemp);
            _FolderTmp = Functions._CreateFolderTemp(lcPathFolder);

            if (string.IsNullOrEmpty(_FolderTmp))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Progress callback from the download; a failure shows a warning box instead of escaping
        /// from the event.
        /// </summary>
        private void LoDown__Download_Progress(System.Net.DownloadProgressChangedEventArgs evento)
        {
            try
            {
                _ProcessBar.InitGauge(evento.ProgressPercentage, 100, "Descargando actualización");
            }
            catch (Exception ex)
            {
                Functions._MessageBox(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private bool ParsearVersion(string lcVersion, ref string[] taVersion)
        {
            taVersion = new string[0];
            if (!ParsearTexto(lcVersion, ref taVersion))
            {
                Functions._SaveLog(_logFile, "No se ha podido obtener la versión.");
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
            catch (Exception ex)
            {
                Functions._SaveLog(_logFile, "Se ha producido un error al tratar el texto " + tcVersion + " (" + ex.Message + ").");
                return false;
            }

            return true;
        }

        private bool CompareVersion(String[] taVersion, String[] taVersionFTP)
        {
            if (IsNumeracionDiferente(taVersion, taVersionFTP) ||
                ConvertNumero(taVersion[0]) < ConvertNumero(taVersionFTP[0]) ||
                (ConvertNumero(taVersion[0]) == ConvertNumero(taVersionFTP[0]) && ConvertNumero(taVersion[1]) < ConvertNumero(taVersionFTP[1])) ||
                (ConvertNumero(taVersion[0]) == ConvertNumero(taVersionFTP[0]) && ConvertNumero(taVersion[1]) == ConvertNumero(taVersionFTP[1]) && ConvertNumero(taVersion[2]) < ConvertNumero(taVersionFTP[2])) ||
                ConvertNumero(taVersion[0]) == ConvertNumero(taVersionFTP[0]) && ConvertNumero(taVersion[1]) == ConvertNumero(taVersionFTP[1]) && ConvertNumero(taVersion[2]) == ConvertNumero(taVersionFTP[2]) && ConvertNumero(taVersion[3]) < ConvertNumero(taVersionFTP[3])
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True only when both first parts have at least two characters, their first two characters
        /// differ and the remote's begin with "20". Example: local "31" against remote "205" gives
        /// true; local "3" is too short and gives false.
        /// </summary>
        private bool IsNumeracionDiferente(string[] taVersion, string[] taVersionFTP)
        {
            string lcValor, lcValorFTP;

            lcValor = taVersion[0];
            lcValorFTP = taVersionFTP[0];

            if 
                (
                    !String.IsNullOrWhiteSpace(lcValor) &&
                    lcValor.Length > 1 &&
                    !String.IsNullOrWhiteSpace(lcValorFTP) &&
                    lcValorFTP.Length > 1 &&
                    lcValor.Substring(0, 2) != lcValorFTP.Substring(0, 2) &&
                    lcValorFTP.Substring(0, 2) == "20"
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// TryParse leaves 0 on failure, so empty or non-numeric parts such as "3a" count as 0.
        /// </summary>
        private Int32 ConvertNumero(string lcVersion)
        {
            Int32 lnVersion = 0;

            Int32.TryParse(lcVersion, out lnVersion);

            return lnVersion;
        }

        /// <summary>
        /// Returns empty when there are no arguments; otherwise each non-blank argument is prefixed
        /// by "|" and blank ones are skipped.
        /// </summary>
        private string DefineParams()
        {
            string lcParams = string.Empty;

            if (_args.Count() == 0)
            {
                return "";
            }

            foreach (string lcArg in _args)
            {
                if (!string.IsNullOrWhiteSpace(lcArg))
                {
                    lcParams = lcParams + "|" + lcArg;
                }
            }

            return lcParams;
        }

        /// <summary>
        /// Builds _FolderFtp from the config label, where a "QA" label is first replaced by
        /// Functions._GetVersionList(_VersionExe, 3). A value starting with "20" becomes value +
        /// "//" + _RutaFtp + id. Any other non-blank value is lowercased and appended to _RutaFtp
        /// without the id. A blank value uses the major.minor folder plus the id. Always returns
        /// true.
        /// </summary>
        protected virtual bool GetFolderFTP(string tcIdEmp, string[] taVersion)
        {
            // A non-empty id gets a "//" prefix, e.g. 7 becomes "//7"; an empty id adds nothing.
            tcIdEmp = string.IsNullOrWhiteSpace(tcIdEmp) ? "" : "//" + tcIdEmp;

            var lcFolderFTPFile = GetFolderFTPFile();

            lcFolderFTPFile = (!string.IsNullOrWhiteSpace(lcFolderFTPFile) && lcFolderFTPFile.Trim().ToUpper() == "QA" ? Functions._GetVersionList(_VersionExe, 3): lcFolderFTPFile);

            if (!string.IsNullOrWhiteSpace(lcFolderFTPFile) && lcFolderFTPFile.StartsWith("20"))
            {
                _FolderFtp = lcFolderFTPFile.Trim() + "//" + _RutaFtp + tcIdEmp;
                // Example: "20A//librerias//instalar////7" loses "////" to become
                // "20A//librerias//instalar/7", then every "//" becomes "/".
                _FolderFtp = _FolderFtp.Replace("////", "/").Replace("//", "/");
            }
            else
            {
                _FolderFtp = (!string.IsNullOrWhiteSpace(lcFolderFTPFile) ? lcFolderFTPFile.Trim().ToLower() : GetFolderFTPVersion(taVersion) + tcIdEmp);
                _FolderFtp = _RutaFtp + _FolderFtp;
            }

            Functions._SaveLog(_logFile, "Carpeta FTP: " + _FolderFtp);

            return true;
        }

        /// <summary>
        /// Fallback remote file name: Params._NombreInstalarExe followed by "base.exe"; derived
        /// classes may override it.
        /// </summary>
        protected virtual string _GetFileBase()
        {
            return Params._NombreInstalarExe + "base.exe";
        }

        /// <summary>
        /// Major.minor folder name, e.g. parts {3, 1, 0, 5} give "3.1"; null or fewer than two
        /// parts give "0.0".
        /// </summary>
        private string GetFolderFTPVersion(string[] taVersion)
        {
            string lcVersionFolder;
            lcVersionFolder = "0.0";
            if (taVersion != null && taVersion.Length >= 2)
            {
                lcVersionFolder = taVersion[0] + "." + taVersion[1];
            }

            return lcVersionFolder;
        }

        /// <summary>
        /// Looks for the label in Params._FileInterno and then Params._FileConfigIni in the current
        /// directory. Next it tries Params._FileConfigIni in the terminal path from the first
        /// argument. The first non-empty value wins; otherwise the result is empty.
        /// </summary>
        private string GetFolderFTPFile()
        {
            var lcRuta = Directory.GetCurrentDirectory();
            string lcFolderFtp = GetLabelFile(lcRuta, Params._FileInterno);
            
            if(!string.IsNullOrEmpty(lcFolderFtp))
            {
                return lcFolderFtp;
            }

            lcFolderFtp = GetLabelFile(lcRuta, Params._FileConfigIni);

            if (!string.IsNullOrEmpty(lcFolderFtp))
            {
                return lcFolderFtp;
            }

            var lcRutaTerminal = ObtenerRutaTerminal();

            if(!string.IsNullOrWhiteSpace(lcRutaTerminal))
            {
                lcFolderFtp = GetLabelFile(lcRutaTerminal, Params._FileConfigIni);
            }

            return lcFolderFtp;
        }

        /// <summary>
        /// Reads _EtiquetaConfig from the file and falls back to the "[entorno]" label when that is
        /// empty.
        /// </summary>
        private string GetLabelFile(string tcRuta, string tcFile)
        {
            var lcFolderFtp = Functions.LeerConfigIni(_EtiquetaConfig, tcRuta, tcFile);

            if (string.IsNullOrEmpty(lcFolderFtp))
            {
                lcFolderFtp = Functions.LeerConfigIni("[entorno]", tcRuta, tcFile);
            }

            return lcFolderFtp;
        }

        /// <summary>
        /// Reads the first argument as a JSON object and returns its Rutaterminal value. It returns
        /// empty when there are no arguments, the key is missing or parsing throws.
        /// </summary>
        private string ObtenerRutaTerminal()
        {
            Dictionary<string, object> loValores = null;
            string lcRutaterminal = "";

            if(_args == null || _args.Length == 0)
            {
                return "";
            }

            var lcData = ((Object)_args[0]).ToString().Trim();

            try
            {
                var javaScriptSerializer = new JavaScriptSerializer();
                loValores = javaScriptSerializer.Deserialize<Dictionary<string, object>>(lcData);

                if (loValores != null && loValores.ContainsKey("Rutaterminal"))
                {
                    lcRutaterminal = Convert.ToString(loValores["Rutaterminal"]);
                }
            }
            catch (Exception ex)
            {
                var lcMessage = ex.Message;
            }

            return lcRutaterminal;
        }
    }
}
