/*
 * Implements IManagement for OneDrive by checking arguments and handing each drive operation to a
 * lazily built IClient; OneDriveConnector creates one instance and calls it through IManagement.
 * ClientId must be set, and a RefreshToken set directly or obtained through Login's modal auth
 * form, before any drive call, because the first drive call builds the client and passes it those
 * two values through RenewToken. Most drive methods validate both values, call the client once
 * and, if that call throws, call RenewToken with the current values and retry exactly once,
 * letting a second failure propagate. Folder paths are backslash-separated names resolved one
 * segment at a time, each found id becoming the parent for the next lookup.
 */
using Newtonsoft.Json;
using Sage.DriveManagement.Interfaces;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sage.DriveManagement;

namespace Sage.OneDriveManagement
{
    /// <summary>
    /// These attributes fix how COM sees the class: ClassInterfaceType.None generates no class
    /// interface, so COM callers reach members only through the implemented interfaces; IManagement
    /// is declared as the event source interface; the ProgId and Guid are the registration
    /// identity, so changing either breaks clients already bound to them.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Sage.DriveManagement.Interfaces.IManagement))]
    [ProgId("Sage_OneDriveManagement.OneDriveManagement")]
    [Guid("375825FC-FB9A-46E3-9CF3-E88B4BED86A8")]
    public class OneDriveManagement : IManagement
    {
       
        /// <summary>
        /// Leaves the client unset, so the first access to OneDriveClient builds it from whatever
        /// ClientId and RefreshToken hold at that moment.
        /// </summary>
        public OneDriveManagement()
        {           
            // ServicePointManager.SecurityProtocol is process-wide, so building any instance
            // changes the allowed TLS versions for every HTTP call in the process, not just this
            // one's.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            _OneDriveClient = null;
        }

        public string MessageError { get; set; }

        private IClient _OneDriveClient;
        /// <summary>
        /// Lazily builds the single client shared by all drive methods. After the first build,
        /// changing ClientId or RefreshToken has no effect on the client until a retry path calls
        /// RenewToken again with the new values.
        /// </summary>
        private IClient OneDriveClient
        {
            get
            {
                try
                {
                    if (_OneDriveClient == null)
                    {
                        // The field is assigned before RenewToken runs. If RenewToken throws, the
                        // exception propagates, but the next access finds the field set and
                        // returns the same client without calling RenewToken again.
                        _OneDriveClient = new OneDriveClient();
                        _OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    }
                    return _OneDriveClient;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
       
        /// <summary>
        /// Login fills this alongside RefreshToken, but none of the client calls in this class
        /// receive it; they get only ClientId and RefreshToken.
        /// </summary>
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public virtual string ClientIdCapability { get; set; }
        public string ClientId { get; set; }
        public Object[] ServiceResourceIds { get; set; }
        /// <summary>
        /// Read-only JSON view of ServiceResourceIds: a serialization failure yields an empty
        /// string, and a null array serializes to the text null. The setter discards every assigned
        /// value.
        /// </summary>
        public string ServiceResourceIdsJson
        {
            get { try { return JsonConvert.SerializeObject(this.ServiceResourceIds); } catch { return ""; } }
            set { }
        }

        /// <summary>
        ///  Login to OneDrive in the browser to get the refresh token and access token.
        /// </summary>
        /// <param name="userEmail">Email to precharge in windows live first page</param>
        /// <returns></returns>
        public bool Login(string userEmail = "")
        {
            // This check is outside the try, so a missing ClientId reaches the caller as an
            // exception instead of becoming a false result.
            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            try
            {
                // The form needs ClientId before it is shown. ShowDialog blocks until the user
                // finishes or closes the form, and the context menu and keyboard shortcuts are
                // turned off for the duration.
                var _OneDriveAuthForm = new OneDriveAuthForm();
                _OneDriveAuthForm.ClientId = this.ClientId;
                _OneDriveAuthForm.EnableContextMenu = false;
                _OneDriveAuthForm.EnableShortcuts = false;
                DialogResult result = _OneDriveAuthForm.ShowDialog();
                // Only an OK result copies the tokens. On cancel or close, the earlier AccessToken
                // and RefreshToken stay as they were. A client that already exists is not rebuilt
                // here, so it picks up the new RefreshToken only on a later RenewToken retry.
                if (result == DialogResult.OK)
                {
                    this.AccessToken = _OneDriveAuthForm.AccessToken;
                    this.RefreshToken = _OneDriveAuthForm.RefreshToken;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                // Any exception, including one thrown while the form runs, is reported as false,
                // so callers see the same result for an error as for a cancelled sign-in.
                return false;
            }
        }

        /// <summary>
        /// Kept in a field so the browser stays referenced while its navigation runs. Each Logout
        /// call replaces it with a new instance.
        /// </summary>
        private WebBrowser _webBrowserHiddenLogout;
        /// <summary>
        /// Closes the OneDrive session presenting to the user the login page  to log into OneDrive with another account.
        /// </summary>
        /// <returns>Returns true if the closure of the session was successful.</returns>
        public bool Logout()
        {
            // Logout only runs the service's logout page. It does not clear AccessToken,
            // RefreshToken or the cached client, so drive calls keep using the old token until
            // those are replaced.
            bool result = true;
            try
            {
                _webBrowserHiddenLogout = new WebBrowser();
                // ClientId is inserted into the query string as is, with the desktop redirect
                // address as redirect_uri.
                string urlLogout = string.Format("https://login.live.com/oauth20_logout.srf?client_id={0}&redirect_uri=https://login.live.com/oauth20_desktop.srf", this.ClientId);
                _webBrowserHiddenLogout.Navigate(new Uri(urlLogout));
                _webBrowserHiddenLogout.Visible = false;
                // Blocks the calling thread until the page reports Complete, pumping window
                // messages with DoEvents so the hidden browser can keep loading in the meantime.
                while (_webBrowserHiddenLogout.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {
                // An exception while creating or navigating the browser turns into false, never
                // into a thrown error.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Create a new folder in OneDrive in the root of the account.
        /// </summary>
        /// <param name="folderName">Name of the folder to create that also can include relative path.</param>
        /// <param name="folderDescription">Optional description for the folder.</param>
        /// <returns>Returns the identifier/path of the folder.</returns>
        public object NewFolder(string folderName, string folderDescription = "")
        {
            // Argument checks run before the ClientId and RefreshToken checks, so a blank folder
            // name is reported first even when the credentials are also missing.
            if (string.IsNullOrWhiteSpace(folderName))
            {
                throw new System.ArgumentNullException("folderName");
            }

            // A blank description is replaced by the full folderName, and that same text becomes
            // the description of every segment this call creates.
            if (string.IsNullOrWhiteSpace(folderDescription))
            {
                folderDescription = folderName;
            }

            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            // An ApplicationException from anywhere in this walk is answered with a lookup of the
            // whole folderName string as one name under "root". Any other exception is rethrown.
            try
            {
                // Splitting with RemoveEmptyEntries drops leading, trailing and doubled
                // separators: "\\Docs\\\\Reports\\" yields ["Docs", "Reports"].
                string[] folderNameSplitted = folderName.Split(new string[] { "\\" }, System.StringSplitOptions.RemoveEmptyEntries);
                // The first segment is looked up with an empty parent id. After that, each found
                // or created id becomes the parent for the next segment.
                string folderIdForCheckFather = string.Empty;
                foreach (string name in folderNameSplitted)
                {
                    // This lookup is outside the inner try, so a token failure here skips the
                    // RenewToken retry and goes straight to the outer catches.
                    string folderIdIfExists = (string)OneDriveClient.GetFolderId(name, folderIdForCheckFather);
                    if (!string.IsNullOrWhiteSpace(folderIdIfExists))
                    {
                        folderIdForCheckFather = folderIdIfExists;
                    }
                    // A missing segment is created under the current parent. For "A\\B" where A
                    // exists with id a1 and B does not, B is created under a1, and the new id is
                    // the result.
                    if (string.IsNullOrWhiteSpace(folderIdIfExists))
                    {
                        try
                        {
                            folderIdForCheckFather = OneDriveClient.AddNewFolder(name, folderDescription, folderIdForCheckFather).Id;
                        }
                        catch (Exception ex)
                        {
                            // Renews the token with the current credentials and retries the
                            // creation once. A second failure propagates to the outer catches.
                            OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                            folderIdForCheckFather = OneDriveClient.AddNewFolder(name, folderDescription, folderIdForCheckFather).Id;
                        }
                    }
                }
                // Returns the id of the last segment. A name made only of separators, such as
                // "\\", gives no segments and returns an empty string.
                return folderIdForCheckFather;
            }
            catch (System.ApplicationException)
            {
                //Bug found to search in root folder, in onedrive, current will show 'root resource not found'
                return (string)OneDriveClient.GetFolderId(folderName, "root");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Upload files to OneDrive
        /// </summary>
        /// <param name="folderId">Identifier/path of the destination folder </param>
        /// <param name="filePath">Full file path to get file and content</param>
        /// <param name="fileName">File name.</param>
        /// <returns>Returns true if the file was properly uploaded.</returns>
        public bool UploadFile(string folderId, string filePath, string fileName = "")
        {
            // Checks run in this order: filePath, ClientId, RefreshToken, then the defaulted file
            // name and the local file's existence. No network call happens until all of them pass.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new System.ArgumentNullException("filePath");
            }

            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if(string.IsNullOrWhiteSpace(fileName))
            {
                // Without an explicit name, the uploaded file takes the local file's name:
                // "C:\\Data\\report.pdf" is uploaded as "report.pdf".
                fileName = System.IO.Path.GetFileName(filePath);
            }
            if (System.IO.File.Exists(filePath) == false)
                throw new System.IO.FileNotFoundException();

            try
            {
                // The whole file is read into memory once, before the retry block, so the retry
                // after RenewToken sends the same bytes without reading the disk again.
                byte[] fileContent = System.IO.File.ReadAllBytes(filePath);
                try
                {
                    OneDriveClient.UploadFile(folderId, fileName, fileContent);
                }
                catch (System.Exception)
                {
                    // The first upload failure of any kind triggers one token renewal and one more
                    // attempt. A second failure propagates.
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    OneDriveClient.UploadFile(folderId, fileName, fileContent);
                }
                // Success is signalled only by the absence of an exception. This method never
                // returns false.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the identifier of the folder, folderPath that should be a relative path to the current root directory of the account or to the folderPath.
        /// </summary>
        /// <param name="folderPath">Relative path of each folder separated by "\\".</param>
        /// <returns>Returns the identifier of the last folder specified in the path.</returns>
        public object GetFolderId(string folderPath)
        {
            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            // A null path becomes empty so Split below cannot fail. An empty path then resolves to
            // the root id.
            if (string.IsNullOrEmpty(folderPath))
                folderPath = string.Empty;

            try
            {
                // Unlike NewFolder, this split keeps empty entries, and the length check below
                // skips them, so "A\\\\B" resolves the same as "A\\B".
                string[] folders = folderPath.Split('\\');
                // Starts empty, so the first non-empty segment is looked up with an empty parent.
                // Each returned id then becomes the parent for the next segment.
                string folderId = "";
                bool flagExists = false;
                foreach (string folder in folders)
                {
                    try
                    {
                        if (folder.Length > 0)
                        {
                            folderId = (string)OneDriveClient.GetFolderId(folder, folderId);
                            // Marks that at least one real lookup was made. This decides whether
                            // the walk stops at a missing segment and whether the root fallback
                            // below runs.
                            flagExists = true;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failing lookup is retried once for the same segment after renewing the
                        // token. A second failure reaches the outer catch and is rethrown.
                        OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                        folderId = (string)OneDriveClient.GetFolderId(folder, folderId);
                        flagExists = true;
                    }
                    // A missing folder ends the walk; later segments are not looked up in the root.
                    if (flagExists && string.IsNullOrWhiteSpace(folderId))
                        break;
                }
                // Runs only when no segment had any characters, for example "" or "\\": the result
                // is then the id returned for the empty name under "root".
                if (!flagExists)
                {
                    folderId = (string)OneDriveClient.GetFolderId("", "root");
                }
                // For "A\\B" where A has id a1 and B is missing, the walk stops at B and returns
                // the blank id the client gave for B, not a1.
                return folderId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the identifier of the file, that should exit in the folder specified in the folderId attribute.
        /// </summary>
        /// <param name="folderId">The folder identifier.</param>
        /// <param name="fileName">The file name.</param>
        /// <returns>Returns the identifier of the file.</returns>
        public object GetFileId(string folderId, string fileName)
        {
            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            // A null folderId is replaced with an empty string. The client receives that, rather
            // than null, as the folder to search.
            if (string.IsNullOrEmpty(folderId))
                folderId = string.Empty;

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            try
            {
                string fileId = string.Empty;
                try
                {
                    // One attempt, then a single retry after RenewToken. The string from the
                    // client is returned unchanged.
                    fileId = (string)OneDriveClient.GetFileId(folderId, fileName);
                }
                catch (Exception ex)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    fileId = (string)OneDriveClient.GetFileId(folderId, fileName);
                }
                return fileId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the url pointing to the file selected in the browser.
        /// </summary>
        /// <param name="folderName">Name of the folder where the file is.</param>
        /// <param name="fileName">The file name.</param>
        /// <returns>The URL pointing to the file.</returns>
        public string GetFileLink(string folderName, string fileName)
        {
            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(folderName))
                folderName = string.Empty;

            try
            {
                string fileLink = string.Empty;
                try
                {
                    // Receives the folder name rather than a folder id. The name is passed to the
                    // client as given, with null replaced by an empty string.
                    fileLink = OneDriveClient.GetFileLink(folderName, fileName);
                }
                catch (Exception)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    fileLink = OneDriveClient.GetFileLink(folderName, fileName);
                }
                return fileLink;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Not supported for OneDrive.
        /// </summary>
        /// <returns>Always an empty string.</returns>
        public string GetRootLink()
        {
            // Returns an empty string instead of throwing NotSupportedException, unlike the
            // members of the Unimplemented region.
            return "";
        }

        /// <summary>
        /// Check a file with the same name as the one that should exists on the folder.
        /// </summary>
        /// <param name="fileName">File name, full name.</param>
        /// <param name="folderName">Name of the folder where the file should exists.</param>
        /// <returns>If returns 1, the file exists otherwise it doesn't.</returns>
        public int ExistsFileNameInFolder(string fileName, string folderName)
        {
            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(folderName))
                folderName = string.Empty;

            try
            {
                // Starts at 0, but is always overwritten by one of the client calls.
                // OneDriveConnector.FileExists treats only 1 as "exists", so any other value the
                // client returns counts as absent.
                int result = 0;
                try
                {
                    result = OneDriveClient.ExistsFileNameInFolder(fileName, folderName);
                }
                catch (Exception)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    result = OneDriveClient.ExistsFileNameInFolder(fileName, folderName);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get all the folder names for a parent folder.
        /// </summary>
        /// <param name="parentFolderName">The name of the parent folder to construct the full path for the method.</param>
        /// <returns>The folder names.</returns>
        public string GetAllFoldersName(string parentFolderName)
        {
            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrEmpty(parentFolderName))
                parentFolderName = string.Empty;

            try
            {
                string result = string.Empty;
                try
                {
                    // The client's string is returned as is, with one retry after RenewToken.
                    result = OneDriveClient.GetAllFoldersName(parentFolderName);
                }
                catch (Exception)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    result = OneDriveClient.GetAllFoldersName(parentFolderName);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Open the file selected in a new tab in the browser window/tab of OneDrive Online.
        /// </summary>
        /// <param name="folderName">Name of the folder where the file is.</param>
        /// <param name="fileTitle">Name of the file to open.</param>
        public void OpenDocument(string folderName, string fileTitle)
        {
            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrWhiteSpace(fileTitle))
            {
                throw new ArgumentNullException("fileTitle");
            }

            if (string.IsNullOrEmpty(folderName))
                folderName = string.Empty;

            try
            {
                try
                {
                    // Returns nothing. OneDriveConnector.OpenFile reports true whenever this call
                    // finishes without throwing.
                    OneDriveClient.OpenDocument(folderName, fileTitle);
                }
                catch (Exception ex)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    OneDriveClient.OpenDocument(folderName, fileTitle);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download a file to the designated destination path.
        /// </summary>
        /// <param name="FolderName">The source folder.</param>
        /// <param name="FileName">the soruce file.</param>
        /// <param name="DestinationPath">The full destination path (including the file name)</param>
        /// <returns>true if sucessfull, false otherwise.</returns>
        public bool DownloadFile(string FolderName, string FileName, string DestinationPath)
        {
            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrWhiteSpace(FileName))
            {
                throw new ArgumentNullException("fileTitle");
            }

            // DestinationPath is not checked here; it goes to the client exactly as given.
            if (string.IsNullOrEmpty(FolderName))
                FolderName = string.Empty;

            try
            {
                try
                {
                    // The client's result is returned directly, and a failed first attempt is
                    // retried once after RenewToken.
                    return OneDriveClient.DownloadFile(FolderName, FileName, DestinationPath);
                }
                catch (Exception ex)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    return OneDriveClient.DownloadFile(FolderName, FileName, DestinationPath);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the content of a seleted folder.
        /// </summary>
        /// <param name="ParentFolder">The folder ID.</param>
        /// <returns>Return the content of the folder.</returns>
        public IContent GetStructure(string ParentFolder)
        {
            // Unlike its neighbours, this method does not check ClientId or RefreshToken, so
            // missing values only surface when the client is built or called. OneDriveConnector
            // calls it with an empty id to list the root and with a found folder's id to list that
            // folder.
            try
            {
                try
                {
                    // Both boolean flags are fixed here, so every caller gets the same kind of
                    // listing for the given folder id.
                    return OneDriveClient.GetContent(ParentFolder, true, false);
                }
                catch (System.Exception ex)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    return OneDriveClient.GetContent(ParentFolder, true, false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete a file.
        /// </summary>
        /// <param name="item">Reference the file ID as a string.</param>
        /// <returns>True if sucessfull, false otherwise.</returns>
        public bool DeleteFile(object item)
        {
            // The cast is outside any try: an item that is not a string throws
            // InvalidCastException to the caller, while a null item passes the cast and is
            // rejected below as ArgumentNullException.
            string FileId = (string)item;

            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrWhiteSpace(FileId))
            {
                throw new ArgumentNullException("FileId");
            }

            try
            {
                try
                {
                    // A client failure is retried once after RenewToken, and the client's boolean
                    // is returned.
                    return OneDriveClient.DeleteFile(FileId);
                }
                catch (System.Exception ex)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    return OneDriveClient.DeleteFile(FileId);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete a folder.
        /// </summary>
        /// <param name="item">Reference the folder ID as a string.</param>
        /// <returns>True if sucessfull, false otherwise.</returns>
        public bool DeleteFolder(object item)
        {
            string FolderId;
            // As in DeleteFile, the cast is not guarded, so a non-string item throws
            // InvalidCastException before any credential check.
            FolderId = (string)item;

            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrWhiteSpace(FolderId))
            {
                throw new ArgumentNullException("FolderId");
            }

            try
            {
                try
                {
                    // The delete is tried once, and after a token renewal once more. A second
                    // failure propagates.
                    return OneDriveClient.DeleteFolder(FolderId);
                }
                catch (System.Exception ex)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    return OneDriveClient.DeleteFolder(FolderId);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renames a folder.
        /// </summary>
        /// <param name="item">The folder ID as a string.</param>
        /// <param name="NewFolderName">The new folder name.</param>
        /// <returns>True if sucessfull, false otherwise.</returns>
        public bool RenameFolder(object item, string NewFolderName)
        {
            string FolderId;

            // Unlike the delete methods, a failed cast here is turned into NotSupportedException.
            // A null item still passes the cast and fails the id check below.
            try { 
                FolderId = (string)item;
            }
            catch { 
                throw new NotSupportedException();
            }

            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrWhiteSpace(FolderId))
            {
                throw new ArgumentNullException("FolderId");
            }

            if (string.IsNullOrWhiteSpace(NewFolderName))
            {
                throw new ArgumentNullException("NewFolderName");
            }

            try
            {
                try
                {
                    // Both the id and the new name have been checked as non-blank before this
                    // call. The client's boolean is returned, with one retry after RenewToken.
                    return OneDriveClient.RenameFolder(FolderId, NewFolderName);
                }
                catch (System.Exception ex)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    return OneDriveClient.RenameFolder(FolderId, NewFolderName);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renames a file.
        /// </summary>
        /// <param name="item">The file ID as a string.</param>
        /// <param name="NewFileName">The new file name.</param>
        /// <returns>True if sucessfull, false otherwise.</returns>
        public bool RenameFile(object item, string NewFileName)
        {
            string FileId;

            // A non-string item becomes NotSupportedException, matching RenameFolder.
            try
            {
                FileId = (string)item;
            }
            catch
            {
                throw new NotSupportedException();
            }

            if (string.IsNullOrWhiteSpace(this.ClientId))
                throw new System.MissingMemberException("ClientId");

            if (string.IsNullOrWhiteSpace(this.RefreshToken))
                throw new System.MissingMemberException("RefreshToken");

            if (string.IsNullOrWhiteSpace(FileId))
            {
                throw new ArgumentNullException("FileId");
            }

            if (string.IsNullOrWhiteSpace(NewFileName))
            {
                throw new ArgumentNullException("NewFileName");
            }

            try
            {
                try
                {
                    // The client's boolean is returned, and a failed first attempt is retried once
                    // after renewing the token.
                    return OneDriveClient.RenameFile(FileId, NewFileName);
                }
                catch (System.Exception ex)
                {
                    OneDriveClient.RenewToken(this.ClientId, this.RefreshToken);
                    return OneDriveClient.RenameFile(FileId, NewFileName);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// OneDriveConnector.DeleteCookies carries the same logic. "ALL" is matched exactly and
        /// case-sensitively; any other non-empty value is treated as one file name inside the
        /// Windows cookies folder.
        /// </summary>
        public bool DeleteCookies(string CookieToDelete)
        {
            if (CookieToDelete == "ALL")
            {
                // GetFiles lists only files directly in the cookies folder, not in subfolders.
                // Each delete failure is ignored, so this branch returns true even if some files
                // remain.
                string[] directoryToDelete = System.IO.Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
                foreach (string cookieToDelete in directoryToDelete)
                {
                    try
                    {
                        System.IO.File.Delete(cookieToDelete);
                    }
                    catch { }
                }
                return true;
            }
            if (!string.IsNullOrEmpty(CookieToDelete))
            {
                try
                {
                    // The name is joined to the folder with a backslash. File.Delete does not
                    // throw for a file that does not exist, so a missing cookie still yields true.
                    System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Cookies) + "\\" + CookieToDelete);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return true;
            }
            // A null or empty name deletes nothing and returns false.
            return false;
        }

        /// <summary>
        /// Returns the same folder that DeleteCookies reads from.
        /// </summary>
        public string FolderCookies()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
        }

        #region Unimplemented

        /// <summary>
        /// Each member in this region throws NotSupportedException at once, apart from
        /// GetAccountInfo, so IManagement's calendar, mail, contact and attachment calls report
        /// that they are unsupported for this provider.
        /// </summary>
        public object CreateWebBrowserApp(AppTypes appType)
        {
            throw new NotSupportedException();
        }

        public string CreateURLApp(AppTypes appType)
        {
            throw new NotSupportedException();
        }

        public object GetEvents(string idcalendar = "")
        {
            throw new NotSupportedException();
        }

        public object GetEvent(string eventId)
        {
            throw new NotSupportedException();
        }

        public object CreateEvent(object newEvent, string idcalendar = "") {
            throw new NotSupportedException();
        }

        public object UpdateEvent(object updateEvent)
        {
            throw new NotSupportedException();
        }

        public bool DeleteEvent(string eventId)
        {
            throw new NotSupportedException();
        }

        public object GetCalendars()
        {
            throw new NotSupportedException();
        }

        public object GetCalendar(string idcalendar="")
        {
            throw new NotSupportedException();
        }

        public object CreateCalendar(string nameCalendar)
        {
            throw new NotSupportedException();
        }

        public object UpdateCalendar(string idcalendar, string nameCalendar)
        {
            throw new NotSupportedException();
        }

        public bool DeleteCalendar(string idcalendar)
        {
            throw new NotSupportedException();
        }

        public bool SendMail(object message)
        {
            throw new NotSupportedException();
        }

        public object GetMailsWithOperationFilter(string emailsFilter)
        {
            throw new NotSupportedException();
        }

        public object GetMailsWithOperationSearch(string emailsFilter, string dateFilter, string searchFilter)
        {
            throw new NotSupportedException();
        }

        public object GetFolderMail(string id)
        {
            throw new NotSupportedException();
        }

        public object GetMailsSearchWithOperationFilter(string emails, string searchFilter)
        {
            throw new NotSupportedException();
        }

        public object GetlinkPage(string LinkPage)
        {
            throw new NotSupportedException();
        }

        public object GetContacts()
        {
            throw new NotSupportedException();
        }

        public object GetContact(string contactId)
        {
            throw new NotSupportedException();
        }

        public object CreateContact(object newContact)
        {
            throw new NotSupportedException();
        }

        public object UpdateContact(object updateContact)
        {
            throw new NotSupportedException();
        }

        public bool DeleteContact(string contactId)
        {
            throw new NotSupportedException();
        }

        public object GetAccountInfo()
        {
            // Unlike the drive methods, this skips the ClientId and RefreshToken checks and the
            // RenewToken retry. The first access still builds the client, so both values must
            // already be set.
            return OneDriveClient.GetAccountInfo();
        }



        public object GetAttachment(string attachmentId)
        {
            throw new NotSupportedException();
        }

        public object GetAttachments()
        {
            throw new NotSupportedException();
        }

        public object CreateAttachment(object newAttachment)
        {
            throw new NotSupportedException();
        }

        public object DeleteAttachment(object deleteAttachment)
        {
            throw new NotSupportedException();
        }

        public object GetEventsPerPage(int pageSize, int numberPage, string filter, string idcalendar = "")
        {
            throw new NotSupportedException();
        }

        public int GetTotalEvents(string filter, string idcalendar = "")
        {
            throw new NotSupportedException();
        }

        public object GetCalendarsPerPage(int pageSize, int numberPage, string filter)
        {
            throw new NotSupportedException();
        }

        public int GetTotalCalendars(string filter)
        {
            throw new NotSupportedException();
        }

        public object GetContactsPerPage(int pageSize, int numberPage, string filter)
        {
            throw new NotSupportedException();
        }

        public int GetTotalContacts(string filter)
        {
            throw new NotSupportedException();
        }
        #endregion

       

    }
}
