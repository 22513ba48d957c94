/*
 * Checks a remote folder for a newer build of a library, downloads and unpacks the package, copies
 * its files into every existing library folder, and posts a notification; it also loads and saves
 * per-user, per-screen settings for message boxes and general options. UpdateBase._CheckUpdates
 * runs a fixed chain: prepare folders and the log, read local versions, resolve the remote folder,
 * compare versions, download, check, unzip, copy, notify, then clean up. Each step records its
 * result in private fields such as _FolderFtp, _FileFtp and _VersionFtp, and later steps read
 * them. UserFormConfig reads the rows for one user and screen into lists of UserMessageBox and
 * UserGenerales items. Its _Save then writes each changed item back on its own.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Base updater whose virtual steps can be overridden one by one. A caller must set _NombreDll,
    /// _RutaFtp, _FileFtp, _FolderBaseLog and _EtiquetaConfig before calling _CheckUpdates.
    /// </summary>
    public class UpdateBase
    {
        /// <summary>
        /// Text used in the notification category.
        /// </summary>
        private string _cDescripcion = "";

        public virtual string _Descripcion { get => _cDescripcion; set => _cDescripcion = value; }

        /// <summary>
        /// File name of the library whose version is compared, looked up through
        /// GetFolderLibrerias.
        /// </summary>
        private string _cNombreDll = "";

        public virtual string _NombreDll { get => _cNombreDll; set => _cNombreDll = value; }

        /// <summary>
        /// Prefix that _GetFolderFTP joins directly in front of the resolved folder name, so it
        /// needs any trailing separator itself.
        /// </summary>
        private string _cRutaFtp = "";

        public virtual string _RutaFtp { get => _cRutaFtp; set => _cRutaFtp = value; }

        /// <summary>
        /// Goes in as the remote package name; _DownloadUpdate replaces it with the local path of
        /// the downloaded file.
        /// </summary>
        private string _cFileFtp = "";

        public virtual string _FileFtp { get => _cFileFtp; set => _cFileFtp = value; }

        /// <summary>
        /// Subfolder name used under the server LOGS folder and the system temp folder, and as the
        /// log file name prefix.
        /// </summary>
        private string _cFolderBaseLog = "";

        public virtual string _FolderBaseLog { get => _cFolderBaseLog; set => _cFolderBaseLog = value; }

        private string _cFolderLog = "";

        public virtual string _FolderLog { get => _cFolderLog; set => _cFolderLog = value; }

        /// <summary>
        /// Key read from the start-up config file to override the remote folder name.
        /// </summary>
        private string _cEtiquetaConfig = "";

        public virtual string _EtiquetaConfig { get => _cEtiquetaConfig; set => _cEtiquetaConfig = value; }

        private string _cError_Message = "";

        public virtual string _Error_Message { get => _cError_Message; set => _cError_Message = value; }
        /// <summary>
        /// Server path and start-up path come from global variables in the constructor; the other
        /// fields are filled as _CheckUpdates advances.
        /// </summary>
        private string _RutaServidor = string.Empty;
        private string _VersionDll = string.Empty;
        private string _FolderFtp = string.Empty;
        private string _FolderTmp = string.Empty;
        private string _logFile = string.Empty;
        private string _PathInicio = string.Empty;
        private string _VersionFtp = string.Empty;

        public UpdateBase()
        {
            // Convert.ToString of a null object gives an empty string, so a missing variable
            // leaves the server path empty rather than throwing.
            _RutaServidor = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim();
            _PathInicio = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio"));
        }

        /// <summary>
        /// Check update on CNP
        /// </summary>
        /// <returns></returns>
        public bool _CheckUpdates()
        {
            // The error text from the version reads is not checked; a missing file shows up later
            // as a version that fails to parse or compare.
            string tcMsgError = string.Empty;
            string[] taVersion = Array.Empty<string>();

            // CreateFolder has to run before CreateLogFile, because it sets _FolderLog, which
            // names the log location.
            CreateFolder();
            CreateLogFile();
            // The library version is read first so that _ExistUpdate can compare it against the
            // remote version file.
            _VersionDll = functions.FUNCTIONS._GetFileVersion(GetFolderLibrerias(_NombreDll), out tcMsgError);

            // The executable version decides which remote folder is used, unless the config key
            // gives one.
            string exeVersion = functions.FUNCTIONS._GetFileVersion(GetFolderLibrerias("sage.50.exe"), out tcMsgError);
            SaveLog(_logFile, $"Versión ejecutable: {exeVersion}");

            if (!_GetFolderFTP(exeVersion, ref taVersion))
            {
                SaveLog(_logFile, $"No se ha podido obtener la carpeta del FTP.");
                return false;
            }
            if (!_ExistUpdate(taVersion))
            {
                SaveLog(_logFile, $"No existe versión nueva.");
                return false;
            }
            if (!_DownloadUpdate())
            {
                SaveLog(_logFile, $"No hay ficheros que actualizar.");
                return false;
            }

            if (!_ComprobarFichero())
            {
                SaveLog(_logFile, $"No existe fichero de actualización.");
                return false;
            }

            // The zip folder is deleted first so files from an earlier extraction are never copied
            // again.
            string lcFolderZip = System.IO.Path.Combine(_FolderTmp, "zip");
            functions.FUNCTIONS._EliminarCarpeta(lcFolderZip, true);
            if (!_Descomprimir(_FileFtp, lcFolderZip))
            {
                SaveLog(_logFile, $"Se ha producido error al descomprimir ({_Error_Message})");
                return false;
            }

            // Movemos los ficheros en las carpetas
            if (!_CopiarFicheros(lcFolderZip))
            {
                return false;
            }

            // Runs after the copy, so the notification shows the remote version just installed and
            // links to this run's log.
            _CrearNotificacion();

            _Finalizar();
            // The temp folder holds the download and the extracted files; the log survives only if
            // it was placed elsewhere.
            functions.FUNCTIONS._EliminarCarpeta(_FolderTmp, true);

            SaveLog(_logFile, "Actualización finalizada");
            return true;
        }

        public virtual bool _GetFolderFTP(string lcVersion, ref string[] taVersion)
        {
            taVersion = Array.Empty<string>();

            // Split always returns at least one element for a non-null string, so a version
            // without dots passes here and then fails on taVersion[1].
            if (!ParsearTexto(lcVersion, ref taVersion))
            {
                SaveLog(_logFile, $"No se ha podido obtener la versión.");
                return false;
            }

            string lcFolderFTP = functions.FUNCTIONS.LeerConfigIni(_EtiquetaConfig, _PathInicio);
            _FolderFtp = (!string.IsNullOrWhiteSpace(lcFolderFTP) ? lcFolderFTP.Trim().ToLower() : taVersion[1]);
            SaveLog(_logFile, $"Carpeta FTP: {_FolderFtp}");

            // Plain concatenation, not Path.Combine, because this is a remote path.
            _FolderFtp = _RutaFtp + _FolderFtp;
            return true;
        }

        /// <summary>
        /// Downloads version.txt from the remote folder, reads it and compares it with the local
        /// library version. It returns true only when the remote one is newer. The incoming
        /// taVersion is overwritten with the library version parts.
        /// </summary>
        public virtual bool _ExistUpdate(string[] taVersion)
        {
            Download lo_Download = new Download();

            // LEER FICHERO VERSION EN EL FTP
            string lcFileFtp = "version.txt";
            string lcFileDestino = "";
            // Any local copy left from an earlier run is removed first, so the read below can only
            // see the file just downloaded.
            functions.FUNCTIONS._EliminarFichero(System.IO.Path.Combine(_FolderTmp, lcFileFtp));
            if (!lo_Download._DownloadFile(_FolderFtp, lcFileFtp, _FolderTmp, ref lcFileDestino))
            {
                SaveLog(_logFile, $"No existe fichero de la versión en el FTP.");
                return false;
            }

            _VersionFtp = functions.FUNCTIONS._ReadFile(lcFileDestino);
            // The local copy is deleted as soon as it has been read; only its text in _VersionFtp
            // is kept.
            functions.FUNCTIONS._EliminarFichero(System.IO.Path.Combine(_FolderTmp, lcFileFtp));

            if (string.IsNullOrWhiteSpace(_VersionFtp))
            {
                SaveLog(_logFile, $"La versión del fichero FTP es incorrecto.");
                return false;
            }

            SaveLog(_logFile, $"Versión fichero FTP: {_VersionFtp}");

            string[] taVersionFTP = Array.Empty<string>();
            if (!ParsearTexto(_VersionFtp, ref taVersionFTP))
            {
                SaveLog(_logFile, $"No se ha podido obtener la versión del fichero FTP.");
                return false;
            }

            taVersion = Array.Empty<string>();
            SaveLog(_logFile, $"Versión fichero {_NombreDll}: {_VersionDll}");

            if (!ParsearTexto(_VersionDll, ref taVersion))
            {
                SaveLog(_logFile, $"No se ha podido obtener la versión de la dll.");
                return false;
            }

            // CompareVersion logs nothing, so an up-to-date library leaves only the caller's "no
            // new version" line.
            if (!CompareVersion(taVersion, taVersionFTP))
            {
                return false;
            }

            SaveLog(_logFile, $"Existe versión nueva.");
            return true;
        }

        /// <summary>
        /// Reads the remote package size first; zero or less is treated as nothing to download.
        /// _FileFtp is cleared before downloading and set to the local path only on success, so
        /// after a failed download it is empty.
        /// </summary>
        public virtual bool _DownloadUpdate()
        {
            Download lo_Download = new Download();
            // The remote name is kept in a local, because _FileFtp is reused below for the local
            // path.
            string lo_FileFtp = _FileFtp;
            double lnSizeFileFtp = lo_Download._FileFtpSize(_FolderFtp, lo_FileFtp);

            SaveLog(_logFile, $"Descargar fichero: {lo_FileFtp}, tamaño: {lnSizeFileFtp}");

            if (lnSizeFileFtp <= 0)
            {
                return false;
            }

            // A new run of _CheckUpdates needs _FileFtp set again to the remote name, since after
            // this point it no longer holds it.
            _FileFtp = string.Empty;

            string fileDestino = string.Empty;

            SaveLog(_logFile, $"Descargar fichero: {lo_FileFtp}");
            if (!lo_Download._DownloadFileAsync(_FolderFtp, lo_FileFtp, _FolderTmp, ref fileDestino))
            {
                SaveLog(_logFile, $"Error descargar fichero: {lo_FileFtp} ({lo_Download._MsgError})");
                return false;
            }

            _FileFtp = fileDestino;
            return true;
        }

        /// <summary>
        /// Confirms that the path left in _FileFtp by _DownloadUpdate exists locally before the
        /// unzip.
        /// </summary>
        public virtual bool _ComprobarFichero()
        {
            if (!System.IO.File.Exists(_FileFtp))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies every top-level file of the extracted folder, overwriting, into each destination
        /// that exists; subfolders in the package are not copied. Returns true whenever the source
        /// folder exists, even if some copies failed.
        /// </summary>
        public virtual bool _CopiarFicheros(string tcFolderZip)
        {
            string lcError = string.Empty;

            if (!System.IO.Directory.Exists(tcFolderZip))
            {
                SaveLog(_logFile, $"No existe la carpeta {tcFolderZip}");
                return false;
            }

            // Up to four destinations: the server and start-up "librerias" folders and the
            // versioned folder under each. AddFolder skips missing ones but does not remove
            // duplicates, so a folder listed twice is written twice.
            System.Collections.Generic.List<string> lstFolderDestino = new System.Collections.Generic.List<string>();
            AddFolder(System.IO.Path.Combine(_RutaServidor, "librerias"), ref lstFolderDestino);
            AddFolder(System.IO.Path.Combine(_PathInicio, "librerias"), ref lstFolderDestino);
            AddFolder(sage._50.VersionNumber.DirectoryFullNameVersion(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor")).Trim()), ref lstFolderDestino);
            AddFolder(sage._50.VersionNumber.DirectoryFullNameVersion(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio")).Trim()), ref lstFolderDestino);

            foreach (string lcFolderDestino in lstFolderDestino)
            {
                // The file list is rebuilt for each destination; the source folder does not change
                // between them.
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(tcFolderZip);
                foreach (System.IO.FileInfo fi in di.GetFiles())
                {
                    SaveLog(_logFile, $"Copiar fichero {fi.Name}");
                    if (!functions.FUNCTIONS._CopyFile(System.IO.Path.Combine(tcFolderZip, fi.Name), System.IO.Path.Combine(lcFolderDestino, fi.Name), true, out lcError))
                    {
                        SaveLog(_logFile, $"Se ha producido un error al copiar en {lcFolderDestino} ({lcError})");
                    }
                    else
                    {
                        SaveLog(_logFile, $"Fichero copiado {lcFolderDestino}.");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Extracts the whole archive into the target folder, keeping file timestamps. Any
        /// exception becomes false with the message in _Error_Message.
        /// </summary>
        public virtual bool _Descomprimir(string tcFileZip, string tcFolderZip)
        {
            SaveLog(_logFile, $"Descomprimir fichero {tcFileZip}");

            try
            {
                var zip = new Sage.Zip.SageZip
                {
                    FileName = tcFileZip,
                    RestoreDateTimeOnExtract = true
                };

                zip.Extract(tcFolderZip, 2, string.Empty, string.Empty); // 2: overwrite always
            }
            catch(Exception loEx)
            {
                _Error_Message = $"Se ha producido un error al descomprimir ({loEx.Message})";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds a permanent, unread notification whose description wraps the log file path in file
        /// tags. It names a library and class as its action, so the log can be reached from the
        /// notification.
        /// </summary>
        public virtual void _CrearNotificacion()
        {           
            brinoria.functions.Notificacion lo_Notificacion = new brinoria.functions.Notificacion
            {
                _Categoria = "Actualización " + _Descripcion,
                _Nombre = "Actualizado a la versión " + _VersionFtp,
                _Icono = "info",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = "<file>" + _logFile + "</file>",
                _Libreria = "brinoria.functions",
                _Clase = "FileOpenNotifica",
                _Accion = true,
                _Imagen = "zoom_16"
            };

            functions.Notifica._This._Add(lo_Notificacion);
        }

        /// <summary>
        /// Empty hook called after the notification and before the temp folder is deleted; a
        /// subclass can add its own closing steps here.
        /// </summary>
        public virtual void _Finalizar()
        { }

        #region Privadas

        /// <summary>
        /// Opens the log file in append mode for each message and writes one line in ISO-8859-1,
        /// with a timestamp unless tlTime is false and an "(ERROR)" prefix when tlError is true.
        /// Because the file is opened anew each time, the log can be read between steps.
        /// </summary>
        private void SaveLog(string tcFile, string tcMsg, bool tlError = false, bool tlTime = true)
        {
            tcMsg = (tlError ? "(ERROR)" : "") + tcMsg;

            System.IO.StreamWriter lo_Log = null;
            using (lo_Log = new System.IO.StreamWriter(System.IO.File.Open(tcFile, System.IO.FileMode.Append), System.Text.Encoding.GetEncoding("iso-8859-1")))
            {
                if (tlTime)
                {
                    lo_Log.WriteLine("{0} : {1}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), tcMsg);
                }
                else
                {
                    lo_Log.WriteLine("{0}", tcMsg);
                }
            }
        }

        /// <summary>
        /// Splits on dots; a null version throws inside the try and is reported as false.
        /// </summary>
        private bool ParsearTexto(string tcVersion, ref string[] taVersion)
        {
            try { taVersion = tcVersion.Split('.'); } catch { return false; }

            return true;
        }

        bool CompareVersion(string[] taVersion, string[] taVersionFTP)
        {
            // [ 20.2.14.354]

            if (ConvertNumero(taVersion[2]) < ConvertNumero(taVersionFTP[2]) ||
                ConvertNumero(taVersion[2]) == ConvertNumero(taVersionFTP[2]) && ConvertNumero(taVersion[3]) < ConvertNumero(taVersionFTP[3]))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Text that is not a number counts as 0, so "x" against "3" is treated as an older
        /// version.
        /// </summary>
        private int ConvertNumero(string lcVersion)
        {
            int lnNumero = 0;
            int.TryParse(lcVersion, out lnNumero);

            return lnNumero;
        }

        /// <summary>
        /// Sets _logFile to a new time-stamped name under _FolderLog with suffix "_Update"; the
        /// parameter is not used.
        /// </summary>
        private bool CreateLogFile(string tcLog = "")

        {
            _logFile = GetFileLog(_FolderLog, $"_Update");
            return true;
        }

        /// <summary>
        /// Puts logs under the server LOGS folder and _FolderBaseLog when the server path is set
        /// and the folder could be made. Otherwise logs go in the temp folder under the system temp
        /// path. Returns false only when that temp folder cannot be created or found.
        /// </summary>
        private bool CreateFolder()
        {
            string lcTempFolder = "";

            if (!string.IsNullOrWhiteSpace(_RutaServidor))
            {
                lcTempFolder = System.IO.Path.Combine(_RutaServidor,"LOGS");
                functions.FUNCTIONS._CrearCarpetaTemp(lcTempFolder);

                lcTempFolder = System.IO.Path.Combine(lcTempFolder, _FolderBaseLog);
                functions.FUNCTIONS._CrearCarpetaTemp(lcTempFolder);

                // _FolderLog is set only when the folder really exists, so the temp fallback below
                // still applies.
                if (System.IO.Directory.Exists(lcTempFolder))
                {
                    _FolderLog = lcTempFolder;
                }
            }

            // CREAMOS CARPETA TEMPORAL
            lcTempFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(),_FolderBaseLog);

            // _CrearCarpetaTemp gives back the folder path, and an empty value is treated as
            // failure.
            _FolderTmp = functions.FUNCTIONS._CrearCarpetaTemp(lcTempFolder);
            if (string.IsNullOrEmpty(_FolderTmp))
            {
                ShowMessageError("No se ha creado la carpeta temporal");
                return false;
            }

            if (!System.IO.Directory.Exists(_FolderTmp))
            {
                ShowMessageError("No existe la carpeta temporal");
                return false;
            }

            _FolderLog = string.IsNullOrWhiteSpace(_FolderLog) ? _FolderTmp : _FolderLog;
            return true;
        }

        /// <summary>
        /// Shows a message box only when a debugger is attached; the text always goes to
        /// _Error_Message.
        /// </summary>
        private void ShowMessageError(string tcMessage)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                functions.FUNCTIONS._MessageBox(tcMessage, "Actualización", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            _Error_Message = tcMessage;
        }

        /// <summary>
        /// Returns "0" when the file is missing; FileVersion can itself be null when the file has
        /// no version resource.
        /// </summary>
        private string GetFileVersion(string tcFile)
        {
            string lcVersion = "0";
            if (System.IO.File.Exists(tcFile))
            {
                lcVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(tcFile).FileVersion;
            }
            return lcVersion;
        }

        /// <summary>
        /// Returns null when the file is missing, so callers must check before use.
        /// </summary>
        private System.Diagnostics.FileVersionInfo GetFileVersionInfo(string path)
        {
            System.Diagnostics.FileVersionInfo lcFileVersionInfo = null;
            if (System.IO.File.Exists(path))
            {
                lcFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
            }
            return lcFileVersionInfo;
        }

        /// <summary>
        /// Builds prefix + suffix + "_" + yyyyMMdd + "_" + long time without colons + ".txt", in
        /// tcFolder or the system temp path. With a time string of "14:05:09" the time part is
        /// "140509"; the long time format follows the current culture.
        /// </summary>
        private string GetFileLog(string tcFolder = "", string tcSufijo = "")
        {
            string lcFileLog = "";
            string lcDia = "";
            string lcTime = "";

            if (string.IsNullOrEmpty(tcFolder) || !System.IO.Directory.Exists(tcFolder))
            {
                lcFileLog = System.IO.Path.GetTempPath();
            }
            else
            {
                lcFileLog = tcFolder;
            }
            // A trailing backslash is added because the name is joined below by concatenation.
            if (!lcFileLog.EndsWith("\\")) { lcFileLog += "\\"; }

            if (!System.IO.Directory.Exists(lcFileLog))
            {
                System.IO.Directory.CreateDirectory(lcFileLog);
            }

            lcDia = DateTime.Now.Date.ToString("yyyyMMdd");
            lcTime = DateTime.Now.ToLongTimeString().Replace(":", "");

            lcFileLog = lcFileLog + _FolderBaseLog + tcSufijo + "_" + lcDia + "_" + lcTime + ".txt";
            return lcFileLog;
        }

        /// <summary>
        /// Prefers the file inside the versioned folder under the server path. Otherwise it returns
        /// the server "Librerias" path without checking that the file is there.
        /// </summary>
        private string GetFolderLibrerias(string tcFile)
        {
            string lcRuta = sage._50.VersionNumber.DirectoryFullNameVersion(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor")).Trim());
            lcRuta = System.IO.Path.Combine(lcRuta, tcFile);

            if(System.IO.File.Exists(lcRuta))
            {
                return lcRuta;
            }

            lcRuta = System.IO.Path.Combine(_RutaServidor, "Librerias", tcFile);
            return lcRuta;
        }

        private void AddFolder(string tcFolder, ref System.Collections.Generic.List <string> lstFoldersDestino)
        {
            // Only non-blank folders that exist are added, so missing destinations are skipped
            // quietly.
            if(!string.IsNullOrWhiteSpace(tcFolder) && System.IO.Directory.Exists(tcFolder))
            {
                lstFoldersDestino.Add(tcFolder);
            }
        }

        #endregion
    }
}

namespace brinoria.ewbase.Clases
{
    // DATOS JSON PANTALLA USRFORMCONFIG (WPagos, WCobros, WNomina)
    public class UserFormConfig : brinoria.interficies.IUserFormConfig
    {
        // Usuario
        private string _cUsuario = "";
        /// <summary>
        /// User and screen are the key for every query; _Load does nothing when either is blank.
        /// </summary>
        public string _Usuario { get => _cUsuario; set => _cUsuario = value; }

        // Pantalla
        private string _cPantalla = "";
        public string _Pantalla { get => _cPantalla; set => _cPantalla = value; }

        // Mensajes
        private System.ComponentModel.BindingList<UserMessageBox> _oMessageBoxes;
        /// <summary>
        /// Created lazily, so the list is never null even before _Load runs.
        /// </summary>
        public System.ComponentModel.BindingList<UserMessageBox> _MessageBoxes
        {
            get
            {
                if (_oMessageBoxes == null)
                {
                    _oMessageBoxes = new System.ComponentModel.BindingList<UserMessageBox>();
                }
                return _oMessageBoxes;
            }
        }

        // Opciones Generales
        private System.ComponentModel.BindingList<UserGenerales> _oOpcionesGenerales;
        /// <summary>
        /// Created lazily, like _MessageBoxes.
        /// </summary>
        public System.ComponentModel.BindingList<UserGenerales> _OpcionesGenerales
        {
            get
            {
                if (_oOpcionesGenerales == null)
                {
                    _oOpcionesGenerales = new System.ComponentModel.BindingList<UserGenerales>();
                }
                return _oOpcionesGenerales;
            }
        }

        // ErrorMessage
        private string _cErrorMessage = "";
        public string _ErrorMessage { get => _cErrorMessage; set => _cErrorMessage = value; }


        public UserFormConfig()
        {
        }

        /// <summary>
        /// Loads at once; check _ErrorMessage afterwards if user or screen might be blank.
        /// </summary>
        public UserFormConfig(string tcUsuario, string tcPantalla)
        {
            _cUsuario = tcUsuario;
            _cPantalla = tcPantalla;

            // Cargar datos del usuario pantalla
            _Load();
        }

        // Cargar configuración datos del usuario
        public bool _Load()
        {
            // Both keys are required, since the queries filter on them.
            if (string.IsNullOrWhiteSpace(_cUsuario) || string.IsNullOrWhiteSpace(_cPantalla))
            {
                _cErrorMessage = "Para cargar la configuración debe indicar usuario y pantalla.";
                return false;
            }

            // Cargar los distintos bloques
            // MessageBoxes
            LoadMessageBoxes();

            // Otras opciones generales
            LoadOpcionesGenerales();

            return true;
        }

        // Cargar los MessageBoxes
        private void LoadMessageBoxes()
        {
            // Tabla USRMSGBOX
            System.Data.DataTable loTableUsrMsgBox = new System.Data.DataTable();
            // Values are quoted through SQLString before being placed in the statement; the table
            // name is resolved through SQLDatabase for the COMUNES database.
            db.DB.SQLExec("SELECT * FROM " + db.DB.SQLDatabase("COMUNES", "USRMSGBOX") + " " +
                          "WHERE usuario = " + db.DB.SQLString(_cUsuario) + " AND pantalla = " + db.DB.SQLString(_cPantalla),
                          ref loTableUsrMsgBox);
            if (loTableUsrMsgBox != null && loTableUsrMsgBox.Rows.Count > 0)
            {
                foreach (System.Data.DataRow loRowMsg in loTableUsrMsgBox.Rows)
                {
                    UserMessageBox loUserMsgBox = new UserMessageBox(loRowMsg);
                    _MessageBoxes.Add(loUserMsgBox);
                }
            }
        }


        // Cargar las opciones generales
        private void LoadOpcionesGenerales()
        {
            // Tabla USROPCPANT
            System.Data.DataTable loTableUsrOpcPant = new System.Data.DataTable();
            // Same filter as for message boxes, against the options table.
            db.DB.SQLExec("SELECT * FROM " + db.DB.SQLDatabase("COMUNES", "USROPCPANT") + " " +
                          "WHERE usuario = " + db.DB.SQLString(_cUsuario) + " AND pantalla = " + db.DB.SQLString(_cPantalla),
                          ref loTableUsrOpcPant);
            if (loTableUsrOpcPant != null && loTableUsrOpcPant.Rows.Count > 0)
            {
                foreach (System.Data.DataRow loRowUsrOpcPant in loTableUsrOpcPant.Rows)
                {
                    UserGenerales loUserOpcionGeneral = new UserGenerales(loRowUsrOpcPant);
                    _OpcionesGenerales.Add(loUserOpcionGeneral);
                }
            }
        }


        // Guardar la configuración en USRMSGBOX
        public bool _Save()
        {
            // &= keeps running through every item after a failure, so one failing save never stops
            // the rest, but the result is false if any failed.
            bool llOk = true;

            // Guardar cada uno de los MessageBox

            foreach (brinoria.interficies.IUserMessageBox loUserMsgBox in _MessageBoxes)
            {
                // A deleted item is removed even if it is also marked modified; untouched items
                // are skipped.
                if (loUserMsgBox._Deleted)
                {
                    llOk &= loUserMsgBox._Delete();
                }
                else if(loUserMsgBox._Modified)
                {
                    llOk &= loUserMsgBox._Save();
                }
            }

            // Guardar cada progama
            foreach (brinoria.interficies.IUserGenerales loUserGeneral in _OpcionesGenerales)
            {
                // General options are saved without checking any flag.
                llOk &= loUserGeneral._Save();
            }

            return llOk;
        }


        // Borrar la configuración de todo el usuario
        public bool _Delete()
        {
            return true;
        }

    }
}

namespace brinoria.ewbase.Clases
{
    // DATOS JSON PANTALLA USRMSGBOX
    public class UserMessageBox : brinoria.interficies.IUserMessageBox
    {
        // Usuario
        private string _cUsuario = "";
        /// <summary>
        /// User, screen and msgbox together identify one row.
        /// </summary>
        public string _Usuario { get => _cUsuario; set => _cUsuario = value; }

        // Pantalla
        private string _cPantalla = "";
        public string _Pantalla { get => _cPantalla; set => _cPantalla = value; }

        // MsgBox
        private string _cMsgBox = "";
        public string _MsgBox { get => _cMsgBox; set => _cMsgBox = value; }

        // Mensaje
        private string _cPregunta = "";
        public string _Pregunta { get => _cPregunta; set => _cPregunta = value; }

        // AvisoActivo
        private bool _lAvisoActivo = true;
        /// <summary>
        /// Defaults to true for an item that has not been loaded.
        /// </summary>
        public bool _AvisoActivo { get => _lAvisoActivo; set => _lAvisoActivo = value; }

        // OpcionesJSON
        private string _cOpcionesJSON = "";
        public string _OpcionesJSON { get => _cOpcionesJSON; set => _cOpcionesJSON = value; }

        // Opciones para el combo.
        private System.ComponentModel.BindingList<UserMessageBoxOpcion> _oOpciones;
        /// <summary>
        /// Created lazily when read; the setter can replace it, as _CargarOpciones does.
        /// </summary>
        public System.ComponentModel.BindingList<UserMessageBoxOpcion> _Opciones 
        {
            get
            {
                if (_oOpciones == null)
                {
                    _oOpciones = new System.ComponentModel.BindingList<UserMessageBoxOpcion>();
                }
                return _oOpciones;
            }
            set => _oOpciones = value;
        }

        // Para borrado
        private bool _lDeleted = false;
        /// <summary>
        /// Read by UserFormConfig._Save to choose delete over save.
        /// </summary>
        public bool _Deleted { get => _lDeleted; set => _lDeleted = value; }

        // Para modificación
        private bool _lModified = false;
        public bool _Modified { get => _lModified; set => _lModified = value; }

        // ErrorMessage
        private string _cErrorMessage = "";
        public string _ErrorMessage { get => _cErrorMessage; set => _cErrorMessage = value; }


        public UserMessageBox()
        {
        }

        /// <summary>
        /// Fills the item from a row of the message box table.
        /// </summary>
        public UserMessageBox(System.Data.DataRow toRowMsg)
        {
            _Load(toRowMsg);
        }

        // Cargar una Tabla USRMSGBOX
        public bool _Load(System.Data.DataRow toRowMsg)
        {
            // Column names must match the table; activo goes through Convert.ToBoolean, so it
            // needs a value convertible to bool.
            _cUsuario = Convert.ToString(toRowMsg["usuario"]);
            _cPantalla = Convert.ToString(toRowMsg["pantalla"]);
            _cMsgBox = Convert.ToString(toRowMsg["msgbox"]);
            _cPregunta = Convert.ToString(toRowMsg["pregunta"]);
            _cOpcionesJSON = Convert.ToString(toRowMsg["opciones"]);
            _lAvisoActivo = Convert.ToBoolean(toRowMsg["activo"]);

            // A freshly loaded item counts as unchanged.
            _lDeleted = false;
            _lModified = false;

            // Convertir los datos de las Opciones
            _oOpciones = DeserializeOpciones(_cOpcionesJSON);

            return true;
        }


        // Cargar una pregunta en concreto
        public bool _Load()
        {
            System.Data.DataTable loTableUsrOpcPant = new System.Data.DataTable();
            // Uses the current user, screen and msgbox values as the key and loads the first
            // matching row; returns false when there is none.
            db.DB.SQLExec("SELECT * FROM " + db.DB.SQLDatabase("COMUNES", "USRMSGBOX") + " " +
                          "WHERE usuario = " + db.DB.SQLString(_cUsuario) + " AND pantalla = " + db.DB.SQLString(_cPantalla) + " AND msgBox = " + db.DB.SQLString(_MsgBox),
                          ref loTableUsrOpcPant);

            if (loTableUsrOpcPant != null && loTableUsrOpcPant.Rows.Count > 0)
            {
                System.Data.DataRow loRowConfig = loTableUsrOpcPant.Rows[0];
                _Load(loRowConfig);

                return true;
            }
            
            return false;
        }

        // Guardar las respuestas en USRMSGBOX.
        public bool _Save()
        {
            // Serializes the options list into the JSON field before writing, so the stored text
            // matches the list. It then updates or inserts the row in every company group chosen
            // by ObtenerGruposEmpresa.
            bool lOk = true;
            System.Collections.Generic.List<string> lstGruposEmpresa = new System.Collections.Generic.List<string>();
            System.Text.StringBuilder lcSqlSentence = new System.Text.StringBuilder();


            // Convertir las opciones en String JSON
            _cOpcionesJSON = SerializeOpciones(_oOpciones);
            // Obtener los grupos de empresa
            lstGruposEmpresa = this.ObtenerGruposEmpresa();

            // An existing row gets only opciones and activo updated; pregunta is written only when
            // a new row is inserted.
            lcSqlSentence.Append(@"
                            IF EXISTS(SELECT * FROM COMUNES!USRMSGBOX
                                      WHERE usuario = " + db.DB.SQLString(_cUsuario) + " AND pantalla = " + db.DB.SQLString(_cPantalla) + " AND msgbox = " + db.DB.SQLString(_cMsgBox) + @")
                                UPDATE COMUNES!USRMSGBOX 
                                    SET opciones = " + db.DB.SQLString(_cOpcionesJSON) + @", activo = " + db.DB.SQLString(_lAvisoActivo) + @"
                                WHERE usuario = " + db.DB.SQLString(_cUsuario) + " AND pantalla = " + db.DB.SQLString(_cPantalla) + " AND msgbox = " + db.DB.SQLString(_cMsgBox) + @"
                            ELSE
                                INSERT INTO COMUNES!USRMSGBOX 
                                    (usuario, pantalla, msgbox, pregunta, opciones, activo) 
                                VALUES(" + db.DB.SQLString(_cUsuario) + ", " + db.DB.SQLString(_cPantalla) + ", " + db.DB.SQLString(_cMsgBox) + @", 
                                       " + db.DB.SQLString(_cPregunta) + ", " + db.DB.SQLString(_cOpcionesJSON) + ", " + db.DB.SQLString(_lAvisoActivo) + @")
                                ;");

            // Runs once per company group; each failure clears lOk and appends its error, so
            // _ErrorMessage can hold several messages.
            System.Collections.Generic.List<brinoria.db.DB.ResultadoSQLExec> resultados = brinoria.db.DB.SQLExec(lcSqlSentence.ToString(), lstGruposEmpresa);
            foreach (var resultado in resultados)
            {
                if (!resultado.Resultado)
                {
                    lOk = false;
                    _ErrorMessage += resultado.Error;
                }
            }

            return lOk;
        }

        // Borrar una pregunta en concreto
        public bool _Delete()
        {
            // Removes the row for this key in every selected company group and collects errors the
            // same way as _Save.
            bool lOk = true;
            System.Collections.Generic.List<string> lstGruposEmpresa = new System.Collections.Generic.List<string>();
            System.Text.StringBuilder lcSqlSentence = new System.Text.StringBuilder();

            // Obtener los grupos de empresa
            lstGruposEmpresa = this.ObtenerGruposEmpresa();

            lcSqlSentence.Append(@"
                            DELETE FROM COMUNES!USRMSGBOX 
                            WHERE usuario = " + db.DB.SQLString(_cUsuario) + " AND pantalla = " + db.DB.SQLString(_cPantalla) + " AND msgbox = " + db.DB.SQLString(_cMsgBox) + @"
                        ;");

            System.Collections.Generic.List<db.DB.ResultadoSQLExec> resultados = db.DB.SQLExec(lcSqlSentence.ToString(), lstGruposEmpresa);
            foreach (var resultado in resultados)
            {
                if (!resultado.Resultado)
                {
                    lOk = false;
                    _ErrorMessage += resultado.Error;
                }
            }

            return lOk;
        }

        // Carga las Opciones
        public void _CargarOpciones(System.Collections.Generic.Dictionary<string, string> toDiccionarioRespuestas, string toDialogResult)
        {
            System.ComponentModel.BindingList<UserMessageBoxOpcion> loOpciones = new System.ComponentModel.BindingList<UserMessageBoxOpcion>();

            foreach(var clave in toDiccionarioRespuestas)
            {
                UserMessageBoxOpcion loOpcion = new UserMessageBoxOpcion();
                // Ampersands are removed from the answer text and the text is trimmed.
                loOpcion._Respuesta = clave.Key.ToString().Replace("&", "").Trim();
                loOpcion._Sel = (clave.Value.ToString() == toDialogResult);
                loOpcion._DialogResult = clave.Value.ToString();

                loOpciones.Add(loOpcion);
            }

            _Opciones = loOpciones;
        }

        // Devolver la opción seleccionada
        public UserMessageBoxOpcion _DialogOpcionSel()
        {
            UserMessageBoxOpcion loOpcion = null;

            foreach (UserMessageBoxOpcion loOpcionAux in _Opciones)
            {
                if (loOpcionAux._Sel)
                {
                    loOpcion = loOpcionAux;
                    break;
                }
            }

            return loOpcion;
        }

        // Obtener los diferentes id de grupos de empresa para actualizar
        // Si no es administrador, sólo el grupo de este usuario
        private System.Collections.Generic.List<string> ObtenerGruposEmpresa()
        {
            string lcGrupoActual = "";
            string lcGruposEmpresa = "";
            System.Collections.Generic.List<string> lstGruposEmpresa = new System.Collections.Generic.List<string>();

            brinoria.db.GrupoempTools._Obtener_Numero_Grupos(out lcGrupoActual, out lcGruposEmpresa, out lstGruposEmpresa);

            // Si no es administrador, solo el grupo de este usuario
            if (string.IsNullOrWhiteSpace(brinoria.usuario.Usuario._This._IdUsuario))
            {
                // If the current group is not in the list, the result is empty and the SQL runs in
                // no group.
                lstGruposEmpresa = System.Linq.Enumerable
                                    .AsEnumerable(lstGruposEmpresa)
                                        .Where(grupo => grupo == lcGrupoActual)
                                        .ToList();
            }

            return lstGruposEmpresa;
        }


        // Carga las opciones a partir de un JSON
        // El JSON debe tener un estructura que coincida con la definición
        private System.ComponentModel.BindingList<UserMessageBoxOpcion> DeserializeOpciones(string tcOpcionesJSON)
        {
            System.ComponentModel.BindingList<UserMessageBoxOpcion> loOpciones = new System.ComponentModel.BindingList<UserMessageBoxOpcion>();

            if (!string.IsNullOrWhiteSpace(tcOpcionesJSON))
            {
                System.Data.DataTable loTableOpciones = functions.FUNCTIONS.DeserializeStringToTable(tcOpcionesJSON);

                foreach (System.Data.DataRow loRow in loTableOpciones.Rows)
                {
                    UserMessageBoxOpcion loOpcion = new UserMessageBoxOpcion();
                    loOpcion._Respuesta = Convert.ToString(loRow["respuesta"]);
                    loOpcion._Sel       = Convert.ToBoolean(loRow["sel"]);
                    loOpcion._DialogResult = Convert.ToString(loRow["dialogresult"]);

                    loOpciones.Add(loOpcion);
                }

                // The temporary table is disposed once its rows are copied into the list.
                functions.FUNCTIONS._DisposeDatatable(loTableOpciones);
            }

            return loOpciones;
        }

        // Convierte las opciones en un String JSON
        public string SerializeOpciones(System.ComponentModel.BindingList<UserMessageBoxOpcion> toOpciones)
        {
            string lcOpcionesJSON = "";

            if (toOpciones.Count > 0)
            {
                System.Data.DataTable loTableOpciones = new System.Data.DataTable();
                // Column names and types match what DeserializeOpciones reads back.
                loTableOpciones.Columns.Add("respuesta", typeof(string));
                loTableOpciones.Columns.Add("sel", typeof(bool));
                loTableOpciones.Columns.Add("dialogresult", typeof(string));

                foreach (UserMessageBoxOpcion opc in toOpciones)
                {
                    System.Data.DataRow oRow = loTableOpciones.NewRow();
                    oRow["respuesta"] = opc._Respuesta;
                    oRow["sel"] = opc._Sel;
                    oRow["dialogresult"] = opc._DialogResult;

                    loTableOpciones.Rows.Add(oRow);
                }

                lcOpcionesJSON = functions.FUNCTIONS.SerializeTableToString(loTableOpciones);

                functions.FUNCTIONS._DisposeDatatable(loTableOpciones);
            }

            return lcOpcionesJSON;
        }
    }
}
