/*
 * Shows a file dialog for COM and other callers and keeps the chosen folder and files for the
 * caller to read afterwards. Callers set Path, Files and TopMost first. They then call
 * LaunchFileDialogParam with a ';'-separated key:=value string, or
 * LaunchFileDialog/LaunchFileDialog2 with typed arguments; the string form is parsed by
 * ParamManagement and reaches LaunchFileDialog2 through LaunchFileDialog. LaunchFileDialog2 loads
 * a config, and when that config sets NewFileDialog it hands everything to LaunchFileDialog3 and
 * FileDialogForm3; otherwise it fills a FileDialogForm itself. On OK, Path and Files hold the
 * selection; after any other result Path is empty and Files reads as an empty array; the numeric
 * DialogResult is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sage.DriveManagement.Interfaces;
using CallaBex.Controls;
using Sage.FileDialog.Helpers;
using Sage.FileDialog.Factories;

namespace Sage.FileDialog
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach members
    /// only through implemented interfaces; IFileDialogLauncher is named as the event source
    /// interface, and the ProgId and Guid identify the class to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IFileDialogLauncher))]
    [ComVisible(true)]
    [ProgId("Sage_FileDialog.FileDialogLauncher")]
    [Guid("EF276734-C64D-4018-9852-29DE61D9BF2E")]
    public class FileDialogLauncher
        : IFileDialogLauncher
    {
        #region private fields

        /// <summary>
        /// Holds the starting folder before a launch and the selected folder after an OK; any other
        /// dialog result resets it to empty.
        /// </summary>
        private string _path;
        private bool _topMost;
        /// <summary>
        /// Null means no selection; the Files getter turns null into an empty array.
        /// </summary>
        private string[] _files;
        /// <summary>
        /// Created lazily by Form or by LaunchFileDialog2, and disposed and set to null in
        /// LaunchFileDialog2's finally block; a form created beforehand through Form is therefore
        /// used for one launch only.
        /// </summary>
        private FileDialogForm _fileDialogForm;
        /// <summary>
        /// Defaults to true and reaches a form only when the Form getter creates it;
        /// LaunchFileDialog2 does not apply it to a form it creates itself.
        /// </summary>
        private bool _showIcon = true;

        #endregion

        #region contructor

        public FileDialogLauncher()
        {
            // ServicePointManager.SecurityProtocol is process-wide, so enabling TLS 1.0, 1.1 and
            // 1.2 here affects every later ServicePointManager-based connection in the host
            // process, not only this launcher.
            System.Net.SecurityProtocolType securityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            System.Net.ServicePointManager.SecurityProtocol = securityProtocol;
            ControlHelper.InitializeVisualStyles();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Copied onto whichever dialog form a launch shows.
        /// </summary>
        public bool TopMost
        {
            get
            {
                return _topMost;
            }
            set
            {
                _topMost = value;
            }
        }

        /// <summary>
        /// The getter never returns null: an unset path reads as an empty string, which
        /// LaunchFileDialog2 uses to decide whether to pass a start folder.
        /// </summary>
        public string Path
        {
            get
            {
                if (_path == null) { _path = string.Empty; }
                return _path;
            }
            set
            {
                // Null or empty values are ignored, so assigning them keeps the previous path
                // rather than clearing it.
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                    int pos = 0;
                    // A leading double backslash is a UNC prefix and is kept, while the rest is
                    // cleaned separately so that it is not collapsed to a single backslash.
                    if (value.StartsWith(@"\\")) { pos = 2; _path = @"\\"; }
                    else { _path = string.Empty; }
                    // Doubled backslashes in the rest become single ones. Example: a trimmed value
                    // of \\srv\\dir keeps the prefix \\ and turns srv\\dir into srv\dir, giving
                    // \\srv\dir; C:\\Temp gives C:\Temp.
                    _path += value.Substring(pos).Replace(@"\\", @"\");
                }
            }
        }

        /// <summary>
        /// The getter never returns null: an unset or cleared selection reads as an empty array.
        /// </summary>
        public string[] Files
        {
            get
            {
                if (_files == null) { _files = new string[0]; }
                return _files;
            }
            set
            {
                _files = value;
            }
        }

        /// <summary>
        /// Has the same effect as setting Files; the ref parameter is only read, never written
        /// back.
        /// </summary>
        public void SetFiles(ref string[] stringArray)
        {
            Files = stringArray;
        }

        /// <summary>
        /// Returns Files, so the result is never null.
        /// </summary>
        public string[] GetFiles()
        {
            return Files;
        }


        /// <summary>
        /// The getter creates the form on first use with ShowFavIcon applied and returns it typed
        /// as object. The internal setter casts its value, so a value that is not a FileDialogForm
        /// throws InvalidCastException.
        /// </summary>
        public object Form
        {
            get
            {
                if (_fileDialogForm == null)
                {
                    _fileDialogForm = new FileDialogForm();
                    _fileDialogForm.ShowIcon = _showIcon;
                }
                return _fileDialogForm;
            }
            internal set
            {
                _fileDialogForm = (FileDialogForm)value;
            }
        }

        /// <summary>
        /// Takes effect only if it is set before the Form getter first creates the form.
        /// </summary>
        public bool ShowFavIcon
        {
            get
            {
                return _showIcon;
            }
            set
            {
                _showIcon = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// The null-conditional test is false both when no form exists and when it is already
        /// disposed, so repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_fileDialogForm?.IsDisposed == false)
            {
                _fileDialogForm.Dispose();
                _fileDialogForm = null;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Example: "dialogtype:=1;title:=Pick;allowmultiselect:=false" shows the dialog with type
        /// 1, title Pick and single selection. AllowMyPC is always passed as true on this route.
        /// </summary>
        public int LaunchFileDialogParam(string param)
        {

            try
            {
                #region parameters

                // These initial values are overwritten, because ParamManagement assigns every out
                // parameter first; for example, multi-select ends up true unless the string sets
                // it otherwise.
                string[] allowedDrives = null;
                bool returnFolder = false;
                bool allowDragAndDrop = false;
                IFilterExtensions[] filters = null;
                DialogTypes dialogType = default(DialogTypes);
                string title = string.Empty;
                bool isSAAS = false;
                bool isSMEOS = false;
                bool allowLibrary = true;
                bool allowNetwork = true;
                bool allowDesktop = true;
                bool allowMultiSelect = false;
                ICredentials[] credentials;

                #endregion

                #region parse params

                ParamManagement(param, out allowedDrives, out returnFolder,
                                out filters, out dialogType,
                                out allowDragAndDrop, out credentials,
                                out allowMultiSelect, out title,
                                out isSAAS, out isSMEOS,
                                out allowLibrary, out allowNetwork,
                                out allowDesktop);

                #endregion

                // The credentials arrive as an ICredentials[], a type that the credential handling
                // in LaunchFileDialog2 and GetCredentials takes directly as a list.
                return LaunchFileDialog(allowedDrives,
                                        filters,
                                        dialogType,
                                        returnFolder,
                                        allowDragAndDrop,
                                        credentials,
                                        allowMultiSelect,
                                        title,
                                        isSAAS,
                                        isSMEOS,
                                        allowLibrary,
                                        allowNetwork,
                                        allowDesktop,
                                        true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Has the same parameters and defaults as LaunchFileDialog2 apart from FilterIndex, which
        /// is always 0 here.
        /// </summary>
        public int LaunchFileDialog(
            object AllowedDrives,
            object FilterExtensionsArray,
            DialogTypes DialogType,
            bool ReturnFolder = false,
            bool AllowDragAndDrop = false,
            object Credentials = null,
            bool AllowMultiSelect = true,
            string Title = "",
            bool IsSAAS = false,
            bool IsSMEOS = false,
            bool AllowLibrary = true,
            bool AllowNetwork = true,
            bool AllowDesktop = true,
            bool AllowMyPC = true)
        {
            return LaunchFileDialog2(AllowedDrives,
                FilterExtensionsArray,
                DialogType,
                ReturnFolder,
                AllowDragAndDrop,
                Credentials,
                AllowMultiSelect,
                Title,
                IsSAAS,
                IsSMEOS,
                AllowLibrary,
                AllowNetwork,
                AllowDesktop,
                AllowMyPC,
                0);
        }


        /// <summary>
        /// Chooses between two dialogs. When the config loads and sets NewFileDialog, the raw
        /// arguments go to LaunchFileDialog3; otherwise this method configures a FileDialogForm,
        /// shows it modally and stores the result. On that second route an exception is rethrown as
        /// a new Exception whose message is the original stack trace, and the form is disposed in
        /// finally in every case.
        /// </summary>
        public int LaunchFileDialog2(
            object AllowedDrives,
            object FilterExtensionsArray,
            DialogTypes DialogType,
            bool ReturnFolder = false,
            bool AllowDragAndDrop = false,
            object Credentials = null,
            bool AllowMultiSelect = true,
            string Title = "",
            bool IsSAAS = false,
            bool IsSMEOS = false,
            bool AllowLibrary = true,
            bool AllowNetwork = true,
            bool AllowDesktop = true,
            bool AllowMyPC = true,
            int FilterIndex = 0)
        {
            try
            {
                // parse allowed drives
                List<string> allowedDrives;

                // LoadConfig gives null on any load failure, and null selects the FileDialogForm
                // route below.
                var config = LoadConfig();
                if (config != null && config.NewFileDialog == true)
                {
                    // FilterIndex and config follow the named arguments positionally, which
                    // compiles only because they sit in the same positions as LaunchFileDialog3's
                    // parameters.
                    return LaunchFileDialog3(
                        dialogType: DialogType,
                        allowedDrives: AllowedDrives,
                        filter: FilterExtensionsArray,
                        credentials: Credentials,
                        title: Title,
                        isSAAS: IsSAAS,
                        isSMEOS: IsSMEOS,
                        allowMyPC: AllowMyPC,
                        allowDesktop: AllowDesktop,
                        allowLibrary: AllowLibrary,
                        allowNetwork: AllowNetwork,
                        allowMultiSelect: AllowMultiSelect,
                        allowDragAndDrop: AllowDragAndDrop,
                        FilterIndex,
                        config);
                }

                // A mutable list is needed because the system drive may be added or removed below.
                allowedDrives = FileHelper.ParseDrives_(AllowedDrives);


                // Tests the start path as it stands before this call, since the block below may
                // replace it.
                bool pathContainsCloudDrive = FileHelper.IsCloudDrive(_path);

                // When My PC is hidden and the start path is not on a cloud drive, the start path
                // moves to the first cloud drive in the allowed list; with none, Path stays as it
                // was.
                if (!AllowMyPC && !pathContainsCloudDrive)
                {
                    string key = allowedDrives.Where(x => FileHelper.IsCloudDrive(x)).FirstOrDefault();
                    if (!string.IsNullOrEmpty(key)) { this.Path = FileHelper.ParseDrive(key); }
                }

                // Drive letter without colon: "C:\Windows\system32" gives "C". Mono on Linux has
                // no system folder (""): the runtime's folder ("/usr/lib/mono/4.5/") stands for
                // it, which gives the root "/".
                string systemFolder = System.Environment.SystemDirectory;
                if (systemFolder.Length == 0) { systemFolder = RuntimeEnvironment.GetRuntimeDirectory(); }
                string systemDrive = systemFolder.Remove(1);

                // With My PC allowed, the system drive is added once, matched case-insensitively,
                // so a lowercase 'c' already in the list prevents a second 'C'.
                if (AllowMyPC && !allowedDrives.Where(x => string.Compare(x, systemDrive, true) == 0).Any()) { allowedDrives.Add(systemDrive); }
                // When IsSMEOS or IsSAAS is true, the system drive is removed again even if the
                // previous line added it; List.Remove drops only the first exact, case-sensitive
                // match.
                if (IsSMEOS | IsSAAS) { allowedDrives.Remove(systemDrive); }
                // StaticObjects.DriveList is static and outlives each form, so it is emptied
                // before the new form is configured.
                if (StaticObjects.DriveList.Count > 0) { StaticObjects.DriveList.Clear(); }

                // create file dialog form
                if (_fileDialogForm == null) { _fileDialogForm = new FileDialogForm(); }
                // check if drives are empty
                if (allowedDrives.Count == 0) { _fileDialogForm.AllowedDrives = null; }
                else { _fileDialogForm.AllowedDrives = allowedDrives.ToArray(); }
                // parse filters
                _fileDialogForm.FilterExtensionsList = FilterHelper.Parse(FilterExtensionsArray, false);
                // set credentials
                if (Credentials == null || (((object[])Credentials).Length == 1 &&
                                            ((object[])Credentials)[0] == null))
                {
                    // Reached when Credentials is null or is a one-element array whose only
                    // element is null; either case leaves the form without credentials. The casts
                    // in the condition require any non-null Credentials to be an array of
                    // reference types.
                    _fileDialogForm.Credentials = null;
                }
                else if (Credentials != null)
                {
                    // A Credentials[] passes the cast to ICredentials[] through array covariance,
                    // because Credentials items are treated as ICredentials below.
                    if (Credentials is ICredentials[] || Credentials is DriveManagement.Credentials[])
                    {
                        _fileDialogForm.Credentials = ((ICredentials[])Credentials).ToList();
                    }
                    else if (Credentials is object[])
                    {
                        // A plain object[] is filtered to its non-null entries. The foreach casts
                        // every element to DriveManagement.Credentials, so an element of any other
                        // type throws InvalidCastException, which reaches the catch below.
                        List<ICredentials> tmpCredentialsList = new List<ICredentials>();
                        foreach (DriveManagement.Credentials item in (object[])Credentials)
                        {
                            if (item != null) { tmpCredentialsList.Add(item); }
                        }
                        _fileDialogForm.Credentials = tmpCredentialsList;
                    }
                }
                // These form settings come straight from the arguments, with no further checks.
                _fileDialogForm.ReturnFolder = ReturnFolder;
                _fileDialogForm.DialogTypesFile = DialogType;
                _fileDialogForm.AllowDragAndDrop = AllowDragAndDrop;
                _fileDialogForm.AllowMultiSelect = AllowMultiSelect;
                _fileDialogForm.Title = Title;
                // The start folder is passed only when non-empty, so otherwise the form keeps its
                // own default.
                if (this.Path.Length > 0) { _fileDialogForm.Path = this.Path; }
                // Files are handed over only when the first entry is non-empty, whatever the later
                // entries hold.
                if (this.Files != null && this.Files.Length > 0 && this.Files[0].Length > 0) { _fileDialogForm.Files = this.Files; }
                _fileDialogForm.AllowLibrary = AllowLibrary;
                _fileDialogForm.AllowNetwork = AllowNetwork;
                _fileDialogForm.AllowDesktop = AllowDesktop;
                _fileDialogForm.AllowMyPC = AllowMyPC;
                _fileDialogForm.IsSAAS = IsSAAS;
                _fileDialogForm.IsSMEOS = IsSMEOS;
                _fileDialogForm.TopMost = this.TopMost;
                // show dialog
                _fileDialogForm.ShowDialog();
                // check out selected files
                if (_fileDialogForm.DialogResult == DialogResult.OK)
                {
                    // The selection is read from the form here, before finally disposes it.
                    this._path = _fileDialogForm.Path;
                    _files = _fileDialogForm.Files;
                }
                else
                {
                    // Any result other than OK clears the previous selection, so Path reads empty
                    // and Files reads as an empty array.
                    this._path = string.Empty;
                    _files = null;
                }
                // return result
                return (int)_fileDialogForm.DialogResult;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace);
            }
            finally
            {

                // Runs on success and on exceptions, so the next launch or Form access always
                // builds a new form.
                if (_fileDialogForm != null)
                {
                    _fileDialogForm.Dispose();
                    _fileDialogForm = null;
                }
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Splits Param on ';' into key:=value entries and matches keys case-insensitively. Every
        /// out value is set to its default first, so a null or empty Param, unknown keys, entries
        /// without a value, and values that fail to parse all leave those defaults. A repeated key
        /// overwrites its earlier value. alloweddrives replaces the drive list, while the four
        /// mapped-drive keys add to whatever list exists at that point.
        /// </summary>
        private void ParamManagement(string Param,
                                     out string[] AllowedDrives,
                                     out bool ReturnFolder,
                                     out IFilterExtensions[] FilterExtensionsArray,
                                     out DialogTypes DialogType,
                                     out bool AllowDragAndDrop,
                                     out ICredentials[] Credentials,
                                     out bool AllowMultiSelect,
                                     out string Title,
                                     out bool IsSAAS,
                                     out bool IsSMEOS,
                                     out bool AllowLibrary,
                                     out bool AllowNetwork,
                                     out bool AllowDesktop)
        {
            try
            {
                #region init parameters

                AllowedDrives = null;
                ReturnFolder = false;
                FilterExtensionsArray = null;
                AllowDragAndDrop = false;
                DialogType = DialogTypes.OpenDialog;
                Credentials = null;
                AllowMultiSelect = true;
                Title = string.Empty;
                IsSAAS = false;
                IsSMEOS = false;
                AllowLibrary = true;
                AllowNetwork = true;
                AllowDesktop = true;

                #endregion

                #region check params

                if (Param != null && Param.Length > 0)
                {
                    #region all params separate by ';'

                    foreach (string parameter in Param.Split(';'))
                    {
                        #region check its empty string

                        // split key, value => key:="XX"
                        string[] keyValue = parameter.Split(new string[] { ":=" }, StringSplitOptions.RemoveEmptyEntries);

                        if (keyValue != null && keyValue.Length > 1 && keyValue[1].Length > 0)
                        {

                            #region search keys

                            // ToLower makes "AllowedDrives" and "alloweddrives" match; it uses the
                            // current culture.
                            string keyParam = keyValue[0].ToLower();

                            switch (keyParam)
                            {
                                #region allowed drives

                                case "alloweddrives":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0)
                                        {
                                            // Example: "alloweddrives:=C,D" gives C and D. This
                                            // replaces any drives that earlier mapped-drive keys
                                            // added, and the entries are not trimmed.
                                            AllowedDrives = keyValue[1].Split(',');
                                        }
                                    } break;
                                    
                                #endregion

                                #region allow onedrive | allow libraries

                                // Each of these keys adds one mapped drive when its value parses
                                // as true; false or an unparsable value leaves the list untouched.
                                case "allowonedrive":
                                case "allowonedrivegeneral":
                                case "allowonedrivegesdoc":
                                case "allowoffice365":
                                    {
                                        // Removing "allow" turns a key such as "allowX" into "X",
                                        // the name that is looked up by exact, case-sensitive
                                        // KeyParamName in MapDriveContainer.MapDrives.
                                        keyParam = keyParam.Replace("allow", "");
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool allow) && allow)
                                        {
                                            List<string> driveList = null;
                                            if (AllowedDrives != null)
                                            {
                                                driveList = new List<string>(AllowedDrives);
                                            }
                                            else { driveList = new List<string>(); }
                                            var mapDrive = MapDriveContainer.MapDrives.Where(x => string.Compare(x.KeyParamName, keyParam, false) == 0).FirstOrDefault();
                                            // A name with no mapping throws, which aborts the
                                            // whole parse and propagates out of
                                            // LaunchFileDialogParam.
                                            if (mapDrive != null)
                                            {
                                                // The drive is added only once, so repeating a key
                                                // adds nothing more.
                                                if (!driveList.Contains(mapDrive.DriveNameWithoutColon))
                                                    driveList.Add(mapDrive.DriveNameWithoutColon);
                                            }
                                            else
                                            { throw new Exception(string.Format("Drive '{0}' not exist in file dialog.", keyParam)); }
                                            AllowedDrives = driveList.ToArray();
                                        }
                                    } break;

                                #endregion

                                #region return folder display type

                                case "returnfolder":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool returnFolder))
                                        {
                                            ReturnFolder = returnFolder;
                                        }
                                    } break;

                                #endregion

                                #region filter

                                case "filterextensions":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0)
                                        {
                                            // Each comma-separated item becomes one
                                            // FilterExtensions built from that item's text, so a
                                            // single filter cannot contain a comma.
                                            string[] paramArray = keyValue[1].Split(',');
                                            List<IFilterExtensions> tmpFilterExtensions = new List<IFilterExtensions>();
                                            foreach (string item in paramArray)
                                            {
                                                FilterExtensions fileExtensions = new FilterExtensions(item);
                                                tmpFilterExtensions.Add(fileExtensions);
                                            }
                                            FilterExtensionsArray = tmpFilterExtensions.ToArray();
                                        }
                                    } break;

                                #endregion

                                #region dialog type

                                case "dialogtype":
                                    {
                                        // Any byte value from 0 to 255 is cast to DialogTypes as
                                        // it stands; a non-numeric or larger value keeps
                                        // OpenDialog.
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0
                                            && byte.TryParse(keyValue[1], out byte appType))
                                        {
                                            DialogType = (DialogTypes)appType;
                                        }
                                    } break;

                                #endregion

                                #region allow drag and drop

                                case "allowdraganddrop":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool allowDragAndDrop))
                                        {
                                            AllowDragAndDrop = allowDragAndDrop;
                                        }
                                    } break;

                                #endregion

                                #region credentials

                                case "credentials":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0)
                                        {
                                            // The value is read as name,credential pairs, where
                                            // the credential may take the form
                                            // [credential|clientId]. Example: "a,[x|y],b,z" gives
                                            // a with Credential x and ClientId y, and b with
                                            // Credential z. The item count must be even, because
                                            // paramArray[i + 1] is read for every name.
                                            string[] paramArray = keyValue[1].Split(',');
                                            List<ICredentials> tmpCredentials = new List<ICredentials>();
                                            for (int i = 0; i < paramArray.Length; i += 2)
                                            {
                                                DriveManagement.Credentials credentials = new DriveManagement.Credentials();
                                                credentials.Name = paramArray[i];
                                                string[] credentialsSplitter = paramArray[i + 1].Split(new string[] { "[", "|", "]" }, StringSplitOptions.RemoveEmptyEntries);
                                                if (credentialsSplitter != null)
                                                {
                                                    credentials.Credential = credentialsSplitter[0];
                                                    // ClientId is set only when exactly two parts
                                                    // remain; with three or more parts, only the first
                                                    // is used.
                                                    if (credentialsSplitter.Length == 2)
                                                    {
                                                        credentials.ClientId = credentialsSplitter[1];
                                                    }
                                                }
                                                else
                                                {
                                                    credentials.Credential = paramArray[i + 1];
                                                }
                                                tmpCredentials.Add(credentials);
                                            }
                                            Credentials = tmpCredentials.ToArray();
                                        }
                                    } break;

                                #endregion

                                #region allow multi select

                                case "allowmultiselect":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool allow))
                                        {
                                            AllowMultiSelect = allow;
                                        }
                                    } break;

                                #endregion

                                #region dialog title

                                case "title":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0)
                                        {
                                            // The title is taken verbatim, but it cannot contain
                                            // ';' and is cut at ':=' because both are split out
                                            // earlier.
                                            Title = keyValue[1];
                                        }
                                    } break;

                                #endregion

                                #region is sass

                                // This and the remaining flag keys use bool.TryParse, which
                                // accepts "true" or "false" in any letter case with surrounding
                                // spaces; anything else keeps the default.
                                case "issaas":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool issaas))
                                        {
                                            IsSAAS = issaas;
                                        }
                                    } break;

                                #endregion

                                #region is smeos

                                case "issmeos":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool ismeos))
                                        {
                                            IsSMEOS = ismeos;
                                        }
                                    } break;

                                #endregion

                                #region allow library

                                case "allowlibrary":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool allowLibrary))
                                        {
                                            AllowLibrary = allowLibrary;
                                        }
                                    } break;

                                #endregion

                                #region allow network

                                case "allownetwork":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool allowNetwork))
                                        {
                                            AllowNetwork = allowNetwork;
                                        }
                                    } break;

                                #endregion

                                #region allow desktop

                                case "allowdesktop":
                                    {
                                        if (keyValue.Length > 0 && keyValue[1].Length > 0 &&
                                            bool.TryParse(keyValue[1], out bool allowDesktop))
                                        {
                                            AllowDesktop = allowDesktop;
                                        }
                                    } break;

                                    #endregion
                            }

                            #endregion
                        }

                        #endregion
                    }

                    #endregion
                }

                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shows FileDialogForm3 for the config-driven dialog. When isSAAS or isSMEOS is true, My
        /// PC stays enabled and desktop, network and library are turned off, whatever the caller
        /// passed. Where config supplies a value, it overrides the caller's multi-select and
        /// drag-and-drop choices and sets the zip, redraw, autocomplete, file-check and style
        /// options; without a config these fall back to the arguments, false or "".
        /// </summary>
        private int LaunchFileDialog3(
            DriveManagement.Interfaces.DialogTypes dialogType,
            object allowedDrives,
            object filter,
            object credentials = null,
            string title = "",
            bool isSAAS = false,
            bool isSMEOS = false,
            bool allowMyPC = true,
            bool allowDesktop = true,
            bool allowLibrary = true,
            bool allowNetwork = true,
            bool allowMultiSelect = true,
            bool allowDragAndDrop = false,
            int FilterIndex = 0,
            Entities.Config config = null)
        {

            // When isSAAS or isSMEOS is true, the fixed drives P, K and S, plus any cloud drives
            // from the caller's list, replace the caller's list.
            var allowedDrivesParsed = GetAllowedDrives(allowedDrives, isSAAS, isSMEOS);
            var credentialsParsed = GetCredentials(credentials);

            if (isSAAS | isSMEOS)
            {
                allowMyPC = true;
                allowDesktop = false;
                allowNetwork = false;
                allowLibrary = false;
            }

            using (FileDialogForm3 fileDialog = new FileDialogForm3(dialogType, credentials))
            {
                fileDialog.Title = title;
                fileDialog.TopMost = this.TopMost;
                fileDialog.Path = FileHelper.ParsePath(this.Path);
                // Only the first entry of Files becomes the initial file name; an empty selection
                // gives "".
                fileDialog.FileName = this.Files?.FirstOrDefault() ?? "";
                fileDialog.IsSAAS = isSAAS;
                fileDialog.IsSMEOS = isSMEOS;
                fileDialog.AllowMyPC = allowMyPC;
                fileDialog.AllowDesktop = allowDesktop;
                fileDialog.AllowLibrary = allowLibrary;
                fileDialog.AllowNetwork = allowNetwork;
                fileDialog.AllowMultiSelect = config?.AllowMultiSelect ?? allowMultiSelect;
                fileDialog.AllowDragAndDrop = config?.AllowDragAndDrop ?? allowDragAndDrop;
                fileDialog.AllowZip = config?.AllowZip ?? false;
                fileDialog.AutoRedraw = config?.AutoRedraw ?? false;
                fileDialog.AutoComplete = config?.AutoComplete ?? false;
                fileDialog.CheckFileExists = config?.CheckFileExists ?? false;
                fileDialog.AllowedDrives = allowedDrivesParsed;
                // SpecialExtensionHelper.List is static, so this assignment replaces the list for
                // every other reader, and a null config clears it.
                SpecialExtensionHelper.List = config?.SpecialExtensions ?? null;
                // FilterHelper.Parse is called with true here and with false on the FileDialogForm
                // route in LaunchFileDialog2.
                fileDialog.Filter = FilterHelper.Parse(filter, true);
                fileDialog.FilterIndex = FilterIndex;
                fileDialog.Style = config?.FormStyle ?? "";
                fileDialog.Config = config;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Assigning through the Path setter collapses doubled backslashes and ignores
                    // an empty value, so an empty result keeps the previous start path; a null
                    // SelectedFiles leaves Files reading as an empty array.
                    this.Path = fileDialog.Path;
                    this.Files = fileDialog.SelectedFiles?.ToArray();
                }
                else
                {
                    // The result is read before the using block disposes the form.
                    this._path = string.Empty;
                    Files = null;
                }
                return (int)fileDialog.DialogResult;
            }
        }

        /// <summary>
        /// A null return from ConfigFactory.Load and any exception it throws both give null, which
        /// makes LaunchFileDialog2 use the FileDialogForm route.
        /// </summary>
        private Entities.Config LoadConfig()
        {
            try
            {
                return ConfigFactory.Load();
            }
            catch { return null; }
        }

        /// <summary>
        /// Example: if the caller's drives parse to C and X, X is a cloud drive and isSaaS is true,
        /// the result is P, K, S, X. With both flags false, the parsed list is returned unchanged.
        /// </summary>
        private List<string> GetAllowedDrives(object allowedDrives, bool isSaaS, bool isSMEOS)
        {
            var result = FileHelper.ParseDrives_(allowedDrives);
            List<string> drives;
            if (isSaaS | isSMEOS)
            {
                drives = new List<string> { "P", "K", "S" };
                var cloudDrives = result.Where(x => FileHelper.IsCloudDrive(x));
                drives.AddRange(cloudDrives);
            }
            else
            {
                drives = result;
            }
            return drives;
        }

        /// <summary>
        /// Accepts a typed credential array, or an object[] whose elements are all Credentials or
        /// null. It returns a list without null entries or blank names, with names trimmed; null or
        /// any other type gives null. The list holds the caller's own objects, so the trimmed names
        /// are also seen through the caller's instances.
        /// </summary>
        private List<ICredentials> GetCredentials(object credentials)
        {
            List<ICredentials> list = null;

            if (credentials != null)
            {
                if (credentials is ICredentials[] || credentials is DriveManagement.Credentials[])
                {
                    list = ((ICredentials[])credentials).ToList();
                }
                else if (credentials is object[])
                {
                    list = new List<ICredentials>();
                    foreach (DriveManagement.Credentials item in (object[])credentials)
                    {
                        if (item != null) { list.Add(item); }
                    }
                }
            }

            if (list != null)
            {
                list.RemoveAll(x => x == null || string.IsNullOrWhiteSpace(x.Name));
                list.ForEach(x => x.Name = x.Name.Trim());
            }

            return list;
        }

        #endregion
    }
}
