/*
 * Lets callers pick, test, upload, download, delete, create and rename files and folders on local
 * drives and on two remote drives. One remote drive is addressed with an sh: prefix and checked
 * through the O365 consumer; the other uses od: and the OneDrive consumer. Callers pass paths as
 * \O365\... or \OneDrive\..., or as relative paths that get the default path put in front. Each
 * operation turns the path into sh:/od: form, checks that the matching connection validates, then
 * gives a new FolderFileClientManager the allowed drives and the credentials built from the
 * consumers' refresh tokens. The picker works the other way: _Launch shows the dialog and turns
 * the chosen sh:/od: path back into \O365/\OneDrive form in _Path.
 */
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using Sage.FileDialog;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace brinoria.o365.Clases
{
    /// <summary>
    /// After Dispose the consumer references and the prefix table are null, so any further call on
    /// the instance ends in a NullReferenceException.
    /// </summary>
    public class FileDialog365 : IFileDialog365, IDisposable
    {
        /// <summary>
        /// Keeps the default connection kind Todas and the default export kind Exportacion.
        /// </summary>
        public FileDialog365()
        {
            _Load();
        }

        /// <summary>
        /// Sets the export kind before _Load because _Load passes it to both consumers; the
        /// connection kind stays Todas.
        /// </summary>
        public FileDialog365(TipoOneDrive toTipoOneDrive)
        {
            _TipoOneDrive = toTipoOneDrive;
            _Load();
        }

        public FileDialog365(TipoConexion toTipoConexion, TipoOneDrive toTipoOneDrive)
        {
            _Tipo = toTipoConexion;
            _TipoOneDrive = toTipoOneDrive;

            // Must run after both assignments, because the consumers are created from
            // _TipoOneDrive. It also fills the prefix table with Dictionary.Add, so a second call
            // on the same instance would throw.
            _Load();
        }

        /// <summary>
        /// Holds the result of the last dialog closed with OK: cloud paths in \O365\... or
        /// \OneDrive\... form, with the first selected file appended. A cancelled dialog leaves the
        /// previous value.
        /// </summary>
        public string _Path { get; set; }

        /// <summary>
        /// Only the catch blocks set this, and nothing here resets it, so it may still describe an
        /// earlier failure; read the boolean result first.
        /// </summary>
        public string _ErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Decides which connections are validated, which drives and credentials the launcher gets,
        /// which default path relative paths receive, and whether they are prefixed sh: (O365) or
        /// od: (anything else).
        /// </summary>
        public TipoConexion _Tipo { get; set; } = TipoConexion.Todas;

        /// <summary>
        /// Read only when _Load creates the consumers, so changing it afterwards does not reach
        /// them.
        /// </summary>
        public TipoOneDrive _TipoOneDrive { get; set; } = TipoOneDrive.Exportacion;

        private O365FileConsumer _oO365Management { get; set; }

        private OneDriveFileConsumer _oOneDriveManagement { get; set; }

        /// <summary>
        /// Overwritten on every read of _AllowedDrives and never read back as a cache.
        /// </summary>
        private string[] _oAllowedDrives = null;

        private string[] _AllowedDrives
        {
            get
            {
                // Rebuilt on each read. The local drives are cut at the colon, so C:\ becomes C;
                // then OD and/or SH are added only for configured consumers that _Tipo allows. For
                // example, with _Tipo Todas and only OneDrive configured on a machine with C and
                // D, the result is C, D, OD. Union also drops duplicates.
                DriveInfo[] drives = DriveInfo.GetDrives();
                _oAllowedDrives = drives.Select(x => x.Name.Contains(":") ? x.Name.Substring(0, x.Name.IndexOf(":")) : x.Name).ToArray();
                drives = null;

                if (_Tipo == TipoConexion.Todas)
                {
                    if (_oOneDriveManagement._IsConfigured && _oO365Management._IsConfigured)
                    {
                        _oAllowedDrives = _oAllowedDrives.Union(new[] { "OD", "SH" }).ToArray();
                    }
                    else if (_oOneDriveManagement._IsConfigured)
                    {
                        _oAllowedDrives = _oAllowedDrives.Union(new[] { "OD" }).ToArray();
                    }
                    else if (_oO365Management._IsConfigured)
                    {
                        _oAllowedDrives = _oAllowedDrives.Union(new[] { "SH" }).ToArray();
                    }
                }
                else if (_Tipo == TipoConexion.OneDrive)
                {
                    if (_oOneDriveManagement._IsConfigured)
                    {
                        _oAllowedDrives = _oAllowedDrives.Union(new[] { "OD" }).ToArray();
                    }
                }
                else if (_Tipo == TipoConexion.O365)
                {
                    if (_oO365Management._IsConfigured)
                    {
                        _oAllowedDrives = _oAllowedDrives.Union(new[] { "SH" }).ToArray();
                    }
                }

                return _oAllowedDrives;
            }
        }

        /// <summary>
        /// Creates the launcher lazily; _Launch disposes it after each use and clears the field,
        /// so a later launch creates a new instance.
        /// </summary>
        public IFileDialogLauncher _Dialog
        {
            get
            {
                if (_oDialog == null)
                {
                    // The field is set before _InitializeStyles runs, so the _Dialog read inside
                    // it returns this instance instead of entering this branch again.
                    _oDialog = new Sage.FileDialog.FileDialogLauncher();
                    _InitializeStyles();
                    // Starts at the O365 consumer's default path whatever _Tipo is;
                    // _SetDefaultPath normally replaces it before the dialog is shown.
                    if (!string.IsNullOrEmpty(_oO365Management._DefaultPath))
                    {
                        _oDialog.Path = _oO365Management._DefaultPath;
                    }
                }

                return _oDialog;
            }
        }

        private void _InitializeStyles()
        {
            // Controls are looked up by name; a name the form lacks gives null, and the assignment
            // on it throws.
            var oDialog = (FileDialogForm)_Dialog.Form;
            oDialog.BackColor = Color.FromArgb(250, 250, 250);
            oDialog.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            oDialog.Font = new Font("Segoe UI", 9f);
            oDialog.WindowState = System.Windows.Forms.FormWindowState.Normal;

            oDialog.Controls["FoldersDrive"].Font = oDialog.Font;
            oDialog.Controls["FileViewDrive"].Font = oDialog.Font;
            oDialog.Controls["TxtAddressBar"].BackColor = oDialog.BackColor;
            // Keeps the current height as the minimum height and sets a minimum width of 700.
            oDialog.MinimumSize = new Size(700, oDialog.Height);
        }

        /// <summary>
        /// True when the path begins with \O365 or \OneDrive. sh:/od: paths and local paths give
        /// false. StartsWith(string) compares case-sensitively and with the current culture.
        /// </summary>
        public bool _IsPath(string tcPath)
        {
            bool lbResult = false;
            foreach (var kvp in _oConversion)
            {
                if (tcPath.StartsWith(kvp.Value))
                {
                    return true;
                }
            }

            return lbResult;
        }

        /// <summary>
        /// Uploads the local file tcPathOriginal to the remote tcPathDestination. An od:
        /// destination is also passed through _CleanStringToUpdate, so the stored name can differ
        /// from the requested one.
        /// </summary>
        public bool _UploadFile(string tcPathOriginal, string tcPathDestination)
        {
            bool lbResult = false;
            try
            {
                tcPathDestination = _TransformPathOneDriveToDrive(tcPathDestination);

                if (tcPathDestination.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
                {
                    lbResult = true;
                }

                // The two checks are independent, but at most one prefix can match. Without a
                // matching connection that validates, the method returns false and no drive is
                // contacted.
                if (tcPathDestination.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
                {
                    lbResult = true;
                    tcPathDestination = _CleanStringToUpdate(tcPathDestination);
                }

                if(lbResult)
                {
                    FolderFileClientManager oFileClientManager = new FolderFileClientManager();
                    oFileClientManager.AllowedDrives = _AllowedDrives;
                    oFileClientManager.Credentials = _GetCredentials();

                    // The manager takes the remote target first and the local source second.
                    lbResult = oFileClientManager.FileUpload(tcPathDestination, tcPathOriginal);
                }

                return lbResult;
            }
            catch (Exception e)
            {
                // Only an exception whose message mentions filePath sets the Spanish root-folder
                // message. Any other failure returns false and leaves _ErrorMessage as it was.
                if (e.Message.IndexOf("filePath") != -1)
                {
                    _ErrorMessage = "No se puede guardar el fichero en la carpeta raíz de Microsoft 365";
                }
            }

            return false;
        }

        /// <summary>
        /// Copies a remote file to a local path, using the same prefix and connection check as
        /// _UploadFile plus an existence check. A missing file or a connection that fails returns
        /// false without a message. An exception sets a generic message and is logged through
        /// DB.Registrar_Error.
        /// </summary>
        public bool _DownLoadFile(string oneDriveFilePath, string localFilePath)
        {
            bool lbResult = false;
            try
            {
                oneDriveFilePath = _TransformPathOneDriveToDrive(oneDriveFilePath);
                // The local target is kept as given; only personal-drive remote paths are cleaned
                // below.

                if (oneDriveFilePath.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
                {
                    lbResult = true;
                }

                if (oneDriveFilePath.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
                {
                    lbResult = true;
                    oneDriveFilePath = _CleanStringToUpdate(oneDriveFilePath);
                }

                // _FileExist converts the already converted path again; an sh:/od: path passes
                // through apart from the prefix replacements, and an od: path is cleaned a second
                // time.
                if (lbResult && _FileExist(oneDriveFilePath))
                {
                    FolderFileClientManager oFileClientManager = new FolderFileClientManager();
                    oFileClientManager.AllowedDrives = _AllowedDrives;
                    oFileClientManager.Credentials = _GetCredentials();
                    string lcNombreFichero = System.IO.Path.GetFileName(oneDriveFilePath);
                    // A local path with no extension is treated as a folder and gets the remote
                    // file name: C:\Temp with od:\Docs\a.pdf saves to C:\Temp\a.pdf. A folder
                    // whose name contains a dot is taken as a file path.
                    if(string.IsNullOrWhiteSpace(Path.GetExtension(localFilePath)))
                    {
                        localFilePath = Path.Combine(localFilePath, lcNombreFichero);
                    }

                    return oFileClientManager.FileDownload(oneDriveFilePath, localFilePath);
                }
            }
            catch (Exception e)
            {
                _ErrorMessage = "Se ha producido un error al descargar el fichero.";
                DB.Registrar_Error(e);
            }

            return false;
        }

        /// <summary>
        /// Deletes a remote file: convert the path, check the prefix and connection, clean od:
        /// names, then call the manager. An exception's message is copied to _ErrorMessage and the
        /// result is false.
        /// </summary>
        public bool _DeleteFile(string tcFileName)
        {
            bool lbResult = false;
            try
            {
                tcFileName = _TransformPathOneDriveToDrive(tcFileName);

                if (tcFileName.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
                {
                    lbResult = true;
                }

                if (tcFileName.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
                {
                    lbResult = true;
                    tcFileName = _CleanStringToUpdate(tcFileName);
                }

                if (lbResult)
                {
                    FolderFileClientManager oFileClientManager = new FolderFileClientManager();
                    oFileClientManager.AllowedDrives = _AllowedDrives;
                    oFileClientManager.Credentials = _GetCredentials();
                    lbResult = oFileClientManager.DeleteFile(tcFileName);
                }

                return lbResult;
            }
            catch (Exception e)
            {
                _ErrorMessage = e.Message;
            }

            return false;
        }

        /// <summary>
        /// Reports whether a remote file exists. A path without a validated connection gives false,
        /// and a failure gives false with its message in _ErrorMessage.
        /// </summary>
        public bool _FileExist(string tcFileName)
        {
            bool lbResult = false;
            try
            {
                tcFileName = _TransformPathOneDriveToDrive(tcFileName);

                if (tcFileName.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
                {
                    lbResult = true;
                }

                if (tcFileName.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
                {
                    lbResult = true;
                    tcFileName = _CleanStringToUpdate(tcFileName);
                }

                if (lbResult)
                {
                    FolderFileClientManager oFileClientManager = new FolderFileClientManager();
                    oFileClientManager.AllowedDrives = _AllowedDrives;
                    oFileClientManager.Credentials = _GetCredentials();
                    lbResult = oFileClientManager.FileExists(tcFileName);
                }

                return lbResult;
            }
            catch (Exception e)
            {
                _ErrorMessage = e.Message;
            }

            return false;
        }

        /// <summary>
        /// Creates the remote folder path through CreatePath. An od: path goes through
        /// _CleanStringToUpdate, which turns spaces in the last segment into underscores, so the
        /// folder created can be named differently from the one requested.
        /// </summary>
        public bool _CreateFolder(string tcDirectoryPath)
        {
            bool lbResult = false;
            try
            {
                tcDirectoryPath = _TransformPathOneDriveToDrive(tcDirectoryPath);

                if (tcDirectoryPath.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
                {
                    lbResult = true;
                }

                if (tcDirectoryPath.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
                {
                    lbResult = true;
                    tcDirectoryPath = _CleanStringToUpdate(tcDirectoryPath);
                }

                if (lbResult)
                {
                    FolderFileClientManager oFileClientManager = new FolderFileClientManager();
                    oFileClientManager.AllowedDrives = _AllowedDrives;
                    oFileClientManager.Credentials = _GetCredentials();
                    lbResult = oFileClientManager.CreatePath(tcDirectoryPath);
                }

                return lbResult;
            }
            catch (Exception e)
            {
                _ErrorMessage = e.Message;
            }

            return false;
        }

        /// <summary>
        /// Deletes a remote folder. After the prefix check the path must match
        /// InvalidFormatPath_Regex, and the drive returned by StaticObjects.GetIDriveByPath does
        /// the delete. A path that fails the pattern throws the localized literal, which lands in
        /// _ErrorMessage with a false result.
        /// </summary>
        public bool _DeleteFolder(string tcDirectoryPath)
        {
            bool lbResult = false;
            try
            {
                tcDirectoryPath = _TransformPathOneDriveToDrive(tcDirectoryPath);

                if (tcDirectoryPath.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
                {
                    lbResult = true;
                }

                if (tcDirectoryPath.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
                {
                    lbResult = true;
                    tcDirectoryPath = _CleanStringToUpdate(tcDirectoryPath);
                }

                if (lbResult)
                {
                    FolderFileClientManager oFileClientManager = new FolderFileClientManager();
                    oFileClientManager.AllowedDrives = _AllowedDrives;
                    oFileClientManager.Credentials = _GetCredentials();

                    try
                    {
                        Regex oInvalidFormatPathRegex = new Regex(InvalidFormatPath_Regex);
                        if (!oInvalidFormatPathRegex.IsMatch(tcDirectoryPath))
                        {
                            throw new Exception(InvalidFormatPath_Literal);
                        }

                        PathInformation pathInformation = new PathInformation(tcDirectoryPath, false);
                        lbResult = StaticObjects.GetIDriveByPath(tcDirectoryPath).DriveFolder.FolderDelete(tcDirectoryPath);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                return lbResult;
            }
            catch (Exception e)
            {
                _ErrorMessage = e.Message;
            }

            return false;
        }

        /// <summary>
        /// Renames the folder at tcDirectoryPath to tcNewForderName, with the same checks as
        /// _DeleteFolder. Only the existing path is matched against the pattern, not the new name.
        /// </summary>
        public bool _RenameFolder(string tcDirectoryPath, string tcNewForderName)
        {
            bool lbResult = false;
            try
            {
                tcDirectoryPath = _TransformPathOneDriveToDrive(tcDirectoryPath);

                if (tcDirectoryPath.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
                {
                    lbResult = true;
                }

                if (tcDirectoryPath.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
                {
                    lbResult = true;
                    tcDirectoryPath = _CleanStringToUpdate(tcDirectoryPath);
                }

                if (lbResult)
                {
                    FolderFileClientManager oFileClientManager = new FolderFileClientManager();
                    oFileClientManager.AllowedDrives = _AllowedDrives;
                    oFileClientManager.Credentials = _GetCredentials();

                    try
                    {
                        Regex oInvalidFormatPathRegex = new Regex(InvalidFormatPath_Regex);
                        if (!oInvalidFormatPathRegex.IsMatch(tcDirectoryPath))
                        {
                            throw new Exception(InvalidFormatPath_Literal);
                        }

                        PathInformation pathInformation = new PathInformation(tcDirectoryPath, false);
                        lbResult = StaticObjects.GetIDriveByPath(tcDirectoryPath).DriveFolder.FolderRename(tcDirectoryPath, tcNewForderName);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                return lbResult;
            }
            catch (Exception e)
            {
                _ErrorMessage = e.Message;
            }

            return false;
        }

        /// <summary>
        /// Requires a one- or two-letter drive with a colon (such as od:) or a leading backslash.
        /// One or more \segment parts follow, free of * ? / " : &lt; &gt; |, and the last character
        /// must not be a dot. od:\Docs\Old matches; od:\Docs\Old., od: alone and a one-character
        /// name right after the prefix, as in od:\a, do not.
        /// </summary>
        internal string InvalidFormatPath_Regex
        {
            get { return @"^(?:(\w{1,2})\:|\\)((\\[^\*\?\/\""\:\<\>\|]+)+)[^\.]$"; }
        }

        /// <summary>
        /// Picks the message by whether the current culture's display name contains English or
        /// Spanish, and falls back to Spanish for any other culture.
        /// </summary>
        internal string InvalidFormatPath_Literal
        {
            get
            {
                string language = string.Empty;
                if (CultureInfo.CurrentCulture.DisplayName.Contains("English"))
                {
                    language = "en";
                }
                else if(CultureInfo.CurrentCulture.DisplayName.Contains("Spanish"))
                {
                    language = "es";
                }
                else
                {
                    language = "es";
                }

                switch (language)
                {
                    case "en":
                        return @"A name can't contain any of the following characters: \ / : * ? < > |";
                    case "es":
                        return @"Escribe un nombre que no termine con un punto y que no contenga ninguno de los siguientes caracteres: * ? \ / "" : < > |";

                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Normalises an od: path. _Quitar_Acentos runs on the whole path, any remaining ñ or Ñ
        /// anywhere becomes n or N, and spaces become underscores only in the last segment. For
        /// example, od:\Mis Docs\Año 1.txt becomes od:\Mis Docs\Ano_1.txt, and the folder keeps its
        /// space.
        /// </summary>
        private string _CleanStringToUpdate(string tcPathDestination)
        {
            tcPathDestination = FUNCTIONS._Quitar_Acentos(tcPathDestination);
            var regexTildes = new Regex($@"[ñ]", RegexOptions.Compiled);
            var regexTildesMayusculas = new Regex($@"[Ñ]", RegexOptions.Compiled);

            tcPathDestination = regexTildes.Replace(tcPathDestination, "n");
            tcPathDestination = regexTildesMayusculas.Replace(tcPathDestination, "N");

            string lcDirectoryPath = System.IO.Path.GetDirectoryName(tcPathDestination);
            string lcFileName = System.IO.Path.GetFileName(tcPathDestination);

            var regexEspaciosEnBlanco = new Regex($@"[ ]", RegexOptions.Compiled);
            lcFileName = regexEspaciosEnBlanco.Replace(lcFileName, "_");

            return System.IO.Path.Combine(lcDirectoryPath, lcFileName);
        }

        /// <summary>
        /// Has no outer try, unlike the file operations. od: paths are not cleaned here. Only
        /// errors from FolderExists are caught; they are shown in a message box through
        /// _RaiseException and turned into false.
        /// </summary>
        public bool _DirectoryExists(string tcDirectoryPath)
        {
            bool lbResult = false;
            tcDirectoryPath = _TransformPathOneDriveToDrive(tcDirectoryPath);

            if (tcDirectoryPath.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
            {
                lbResult = true;
            }

            if (tcDirectoryPath.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
            {
                lbResult = true;
            }

            if (lbResult)
            {
                FolderFileClientManager client = new FolderFileClientManager();
                client.AllowedDrives = _AllowedDrives;
                client.Credentials = _GetCredentials();
                try
                {
                    lbResult = client.FolderExists(tcDirectoryPath);
                }
                catch (Exception e)
                {
                    _RaiseException(e);
                    lbResult = false;
                }
            }

            return lbResult;
        }

        /// <summary>
        /// Shows an open-file dialog. tcType is a Windows Forms filter string, and tcPath, if
        /// given, preselects a folder and file through _SetDefaultPath. Exceptions propagate to the
        /// caller.
        /// </summary>
        public System.Windows.Forms.DialogResult _GetPathFile(string tcTitle, string tcType = "Todos los archivos (*.*)|*.*", string tcPath = "")
        {
            return _Launch(tcTitle, DialogTypes.OpenDialog, tcType, tcPath);
        }

        /// <summary>
        /// Folder picker. Unlike _GetPathFile, exceptions are shown and logged via _RaiseException
        /// and give DialogResult.None.
        /// </summary>
        public System.Windows.Forms.DialogResult _GetPathFolder(string tcTitle)
        {
            try
            {
                return _Launch(tcTitle, DialogTypes.FolderDialog);
            }
            catch (Exception ex)
            {
                _RaiseException(ex);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// Lists the files of a remote folder; the connection is checked here and again inside
        /// _DirectoryExists. A missing folder, a null result from DirectoryFiles and an exception
        /// all give an empty list. Only the exception sets _ErrorMessage, with the same text as a
        /// failed download.
        /// </summary>
        public List<string> _GetFolderFilenamesList(string tcDirectoryPath)
        {
            bool lbResult = false;
            try
            {
                tcDirectoryPath = _TransformPathOneDriveToDrive(tcDirectoryPath);

                if (tcDirectoryPath.StartsWith("sh:") && _ValidateConnection(TipoConexion.O365))
                {
                    lbResult = true;
                }

                if (tcDirectoryPath.StartsWith("od:") && _ValidateConnection(TipoConexion.OneDrive))
                {
                    lbResult = true;
                }

                if (lbResult && _DirectoryExists(tcDirectoryPath))
                {
                    FolderFileClientManager oFileClientManager = new FolderFileClientManager();
                    oFileClientManager.AllowedDrives = _AllowedDrives;
                    oFileClientManager.Credentials = _GetCredentials();

                    string[] files = oFileClientManager.DirectoryFiles(tcDirectoryPath, "*.*");

                    if (files != null)
                    {
                        return files.ToList();
                    }
                    else
                    {
                        return new List<string>();
                    }
                }
            }
            catch (Exception e)
            {
                _ErrorMessage = "Se ha producido un error al descargar el fichero.";
                DB.Registrar_Error(e);
            }

            return new List<string>();
        }

        /// <summary>
        /// Shows the dialog only when the connection for _Tipo validates or when no consumer _Tipo
        /// covers is configured. With nothing configured it opens with local drives only. If a
        /// consumer is configured but its connection fails, Cancel is returned and nothing is
        /// shown.
        /// </summary>
        private System.Windows.Forms.DialogResult _Launch(string tcTitle, DialogTypes toType, string tcType = "Todos los archivos (*.*)|*.*", string tcPath = "")
        {
            System.Windows.Forms.DialogResult loResult = System.Windows.Forms.DialogResult.Cancel;
            if (_ValidateConnection(_Tipo) || _SinConfigurar(_Tipo))
            {
                // Must run before LaunchFileDialog: through _Dialog it creates the launcher and
                // sets its start folder and preselected file.
                _SetDefaultPath(tcPath);
                loResult = (System.Windows.Forms.DialogResult)_Dialog.LaunchFileDialog(_AllowedDrives, tcType, toType, false, false, _GetCredentials(), false, tcTitle, false, false, true, true, true, true);

                if (loResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Turns the chosen sh:/od: path back into \O365/\OneDrive form and leaves a
                    // local path as it is. For example, od:\Docs with a.txt selected gives
                    // \OneDrive\Docs\a.txt.
                    _Path = _TranformPathDriveToOneDrive(_Dialog.Path);

                    if (_Dialog.Files.Count() > 0)
                    {
                        _Path = Path.Combine(_Path, _Dialog.Files[0]);
                    }
                }

                // The form and the launcher are disposed whatever the dialog result was.
                if(_oDialog.Form != null && !((FileDialogForm)_Dialog.Form).IsDisposed)
                {
                    ((FileDialogForm)_Dialog.Form).Dispose();
                }

                // The launcher is disposed after each launch and the field is cleared, so the
                // _Dialog getter creates a new one.
                _oDialog.Dispose();
                _oDialog = null;
            }

            return loResult;
        }

        /// <summary>
        /// Sets the start folder and preselected file from tcPath. Empty input uses the default
        /// path for _Tipo in sh:/od: form; under Todas that default is empty and becomes od:\. A
        /// \O365 or \OneDrive path is converted and split at its last backslash:
        /// \OneDrive\Docs\a.txt gives folder od:\Docs and file a.txt, while \OneDrive\Docs\ gives
        /// od:\Docs and an empty name. Anything else is read as a local path through FileInfo.
        /// </summary>
        private void _SetDefaultPath(string tcPath)
        {
            try
            {
                string lcFile = "", lcPathTemp;
                string[] llcFiles = new string[] { };

                if (string.IsNullOrWhiteSpace(tcPath.Trim()))
                {
                    lcPathTemp = _TransformPathOneDriveToDrive(_GetDefaultPath(_Tipo)).Trim();
                }
                else if (_IsPath(tcPath))
                {
                    lcPathTemp = _TransformPathOneDriveToDrive(tcPath);

                    if (tcPath.Contains(@"\"))
                    {
                        // This cuts the converted value from the line above at its last backslash.
                        lcPathTemp = lcPathTemp.Substring(0, lcPathTemp.LastIndexOf(@"\"));

                        if (!tcPath.EndsWith(@"\"))
                        {
                            lcFile = tcPath.Substring(tcPath.LastIndexOf(@"\") + 1);
                        }

                        llcFiles = new string[] { lcFile };
                    }
                }
                else
                {
                    FileInfo oFileInfo = new FileInfo(tcPath);
                    lcPathTemp = oFileInfo.DirectoryName;
                    lcFile = oFileInfo.Name;
                    llcFiles = new string[] { lcFile };
                }

                _Dialog.Path = lcPathTemp;
                _Dialog.Files = llcFiles;
            }
            catch
            {
                // Si falla no asigna path
            }
        }

        /// <summary>
        /// For Todas either connection is enough; OneDrive is tried first and O365 only if it
        /// fails. Every kind other than Todas and OneDrive is treated as O365.
        /// </summary>
        private bool _ValidateConnection(TipoConexion toTipoConexion)
        {
            if (toTipoConexion == TipoConexion.Todas)
            {
                return _oOneDriveManagement._ValidateConnection() || _oO365Management._ValidateConnection();
            }
            else if (toTipoConexion == TipoConexion.OneDrive)
            {
                return _oOneDriveManagement._ValidateConnection();
            }
            else
            {
                return _oO365Management._ValidateConnection();
            }
        }

        /// <summary>
        /// True when no consumer that the kind covers is configured; for Todas that means neither
        /// OneDrive nor O365.
        /// </summary>
        private bool _SinConfigurar(TipoConexion toTipoConexion)
        {
            bool lbResult = false;
            if (toTipoConexion == TipoConexion.Todas)
            {
                lbResult = _oOneDriveManagement._IsConfigured || _oO365Management._IsConfigured;
            }
            else if (toTipoConexion == TipoConexion.OneDrive)
            {
                lbResult = _oOneDriveManagement._IsConfigured;
            }
            else
            {
                lbResult = _oO365Management._IsConfigured;
            }

            return !lbResult;
        }

        /// <summary>
        /// Todas has no default path and gives an empty string, as does a null default path.
        /// Relative paths under Todas are therefore only prefixed with od:\.
        /// </summary>
        private string _GetDefaultPath(TipoConexion toTipoConexion)
        {
            var lcResult = "";

            if (toTipoConexion == TipoConexion.OneDrive)
            {
                lcResult = _oOneDriveManagement._DefaultPath;
            }
            else if (toTipoConexion == TipoConexion.O365)
            {
                lcResult = _oO365Management._DefaultPath;
            }

            return lcResult ?? "";
        }

        public bool _OpenAndSavePath(string tcPathDestino, short tnTipo)
        {
            bool lbResult = false;
            // tnTipo 0 opens the folder picker; any other value opens the file picker.
            System.Windows.Forms.DialogResult loResult = tnTipo == 0 ? _GetPathFolder("Seleccione la carpeta") : _GetPathFile("Seleccione el fichero");
            if (System.Windows.Forms.DialogResult.OK == loResult && !string.IsNullOrEmpty(_Path))
            {
                // Writes path|flag, where the flag is 1 for a \O365 or \OneDrive path and 0
                // otherwise, for example \OneDrive\Docs|1. File.WriteAllText replaces the file's
                // existing content.
                File.WriteAllText(tcPathDestino, string.Format("{0}|{1}", _Path, Convert.ToInt16(_IsPath(_Path))));
            }

            return lbResult;
        }

        /// <summary>
        /// Maps each remote prefix (key) to the form callers use (value): sh: to \O365 and od: to
        /// \OneDrive.
        /// </summary>
        private Dictionary<string, string> _oConversion = new Dictionary<string, string>();
        /// <summary>
        /// Turns a caller's path into the form the drive manager uses. A path that has neither form
        /// gets the default path for _Tipo in front. Then every \O365 or \OneDrive in the path is
        /// replaced by its prefix, and a path still without a prefix gets sh:\ for O365 and od:\
        /// otherwise. With _Tipo OneDrive and a default of \OneDrive\Exp\, Docs\a.txt becomes
        /// od:\Exp\Docs\a.txt.
        /// </summary>
        private string _TransformPathOneDriveToDrive(string tcDirectoryPath)
        {
            // No es por defecto de O365 ni de ONEDRIVE
            if ((!_IsPath(tcDirectoryPath) && !tcDirectoryPath.StartsWith("sh:") && !tcDirectoryPath.StartsWith("od:")) || string.IsNullOrWhiteSpace(tcDirectoryPath))
            {
                // TrimEnd with an empty array removes trailing white space only.
                tcDirectoryPath = _GetDefaultPath(_Tipo).TrimEnd(System.Array.Empty<char>()) + tcDirectoryPath;
            }

            foreach (var kvp in _oConversion)
            {
                tcDirectoryPath = tcDirectoryPath.Replace(kvp.Value, kvp.Key);
            }

            if (!tcDirectoryPath.StartsWith("sh:") && !tcDirectoryPath.StartsWith("od:"))
            {
                if (_Tipo == TipoConexion.O365)
                {
                    tcDirectoryPath = @"sh:\" + tcDirectoryPath;
                }
                else
                {
                    tcDirectoryPath = @"od:\" + tcDirectoryPath;
                }
            }

            return tcDirectoryPath;
        }

        /// <summary>
        /// Uses each prefix key as a regular expression and replaces every match, so od:\Docs
        /// becomes \OneDrive\Docs. A path without sh: or od: is returned unchanged.
        /// </summary>
        private string _TranformPathDriveToOneDrive(string tcDirectoryPath)
        {
            foreach (var kvp in _oConversion)
            {
                tcDirectoryPath = Regex.Replace(tcDirectoryPath, kvp.Key, kvp.Value);
            }

            return tcDirectoryPath;
        }

        /// <summary>
        /// Builds one credential per configured consumer that _Tipo covers. OneDrive gets its
        /// refresh token; Office365 gets its refresh token plus the resource id of the service
        /// whose capability is MyFiles. With nothing configured the array is empty. If there is no
        /// MyFiles service, FirstOrDefault gives null and the NullReferenceException reaches the
        /// caller.
        /// </summary>
        private Sage.DriveManagement.Interfaces.ICredentials[] _GetCredentials()
        {
            try
            {
                List<Sage.DriveManagement.Interfaces.ICredentials> credentials = new List<Sage.DriveManagement.Interfaces.ICredentials>();
                Sage.DriveManagement.Interfaces.ICredentials credential = null;

                if (_Tipo == TipoConexion.Todas)
                {
                    if (_oOneDriveManagement._IsConfigured)
                    {
                        credential = new Sage.DriveManagement.Credentials
                        {
                            Name = "OneDrive",
                            Credential = _oOneDriveManagement._RefreshToken
                        };
                        credentials.Add(credential);
                    }

                    if (_oO365Management._IsConfigured)
                    {
                        credential = new Sage.DriveManagement.Credentials
                        {
                            Name = "Office365",
                            ClientId = _oO365Management.ServiceResourceIds.Cast<IService>().Where(x => x.capability == "MyFiles").FirstOrDefault().serviceResourceId,
                            Credential = _oO365Management._RefreshToken
                        };
                        credentials.Add(credential);
                    }
                }
                else if (_Tipo == TipoConexion.OneDrive)
                {
                    if (_oOneDriveManagement._IsConfigured)
                    {
                        credential = new Sage.DriveManagement.Credentials
                        {
                            Name = "OneDrive",
                            Credential = _oOneDriveManagement._RefreshToken
                        };
                        credentials.Add(credential);
                    }
                }
                else
                {
                    if (_oO365Management._IsConfigured)
                    {
                        credential = new Sage.DriveManagement.Credentials
                        {
                            Name = "Office365",
                            ClientId = _oO365Management.ServiceResourceIds.Cast<IService>().Where(x => x.capability == "MyFiles").FirstOrDefault().serviceResourceId,
                            Credential = _oO365Management._RefreshToken
                        };
                        credentials.Add(credential);
                    }
                }
                return credentials.ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void _RaiseException(Exception toException)
        {
            string lcMensaje = $"Se ha producido un error cuando se ha intentado realizar operaciones con FileDialog365" + Environment.NewLine +
                               $"El mensaje por parte de FileDialog365 es: " + Environment.NewLine +
                               $"{toException.Message}";

            // Shows a modal message box first and logs the exception after it closes.
            FUNCTIONS._MessageBox(lcMensaje, "Error FileDialog365", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
            DB.Registrar_Error(toException);
        }

        /// <summary>
        /// Loads the O365 consumer before the OneDrive one, both with the current _TipoOneDrive,
        /// then fills the prefix table that _IsPath and both path conversions read.
        /// </summary>
        private void _Load()
        {
            _oO365Management = new O365FileConsumer(_TipoOneDrive);
            _oO365Management._Load();
            _oOneDriveManagement = new OneDriveFileConsumer(_TipoOneDrive);
            _oOneDriveManagement._Load();
            _oConversion.Add("sh:", "\\O365");
            _oConversion.Add("od:", "\\OneDrive");
        }

        #region IDisposable Support

        /// <summary>
        /// Current launcher: created by _Dialog, then disposed and cleared by _Launch after each
        /// use.
        /// </summary>
        private IFileDialogLauncher _oDialog = null;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;
        /// <summary>
        /// Managed references are released only when called from Dispose; the finalizer only sets
        /// the flag. The disposed flag makes a second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(!disposed)
            {
                if ( disposing )
                {
                    _oO365Management = null;
                    _oOneDriveManagement = null;
                    _oAllowedDrives = null;

                    if(_oDialog != null)
                    {
                        _oDialog.Dispose();
                    }
                    _oDialog = null;
                    _oConversion = null;
                }

                disposed = true;
            }
        }

        ~FileDialog365()
        {
            Dispose(false);
        }

        #endregion
    }
}
