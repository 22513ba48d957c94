using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Sage.OneDriveManagement
{
    /// <summary>
    /// Hidden from COM. This is a .NET-side wrapper that works with folder paths and names instead
    /// of ids.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class OneDriveConnector
    {
        private IManagement _OneDriveManagement;

        /// <summary>
        /// Renews token on the object itself, only called if Get Method fails by raising exception in INT, API layer or Rest Client
        /// </summary>
        /// <returns>True if success, false otherwise.</returns>
        private bool RenewToken()
        {
            var success = _OneDriveManagement.Login();

            if (success)
            {
                _Credentials = _OneDriveManagement.RefreshToken;
            }

            return success;
        }

        /// <summary>
        /// Re-initialises whenever the refresh token is empty, so a failed or cancelled sign-in
        /// prompts again on the next access. ClientId is reassigned every time this happens. Stored
        /// Credentials are preferred over the browser prompt.
        /// </summary>
        private IManagement OneDriveManagement
        {
            get
            {
                if (_OneDriveManagement == null || string.IsNullOrEmpty(_OneDriveManagement.RefreshToken))
                {
                    if (_OneDriveManagement == null)
                        _OneDriveManagement = new OneDriveManagement();

                    _OneDriveManagement.ClientId = GetStrings(4); //OneDrive clientId

                    if (!string.IsNullOrEmpty(_Credentials))
                    {
                        _OneDriveManagement.RefreshToken = _Credentials;
                    }
                    else {
                        // If this sign-in fails, RefreshToken stays empty, and the operation that
                        // follows throws MissingMemberException("RefreshToken").
                        RenewToken();
                    }
                }

                return _OneDriveManagement;
            }
        }
        /// <summary>
        /// Keeps the characters at indexes 10 to 152 that are divisible by key1. With key1 = 4 that
        /// is indexes 12, 16, …, 152, which is at most 36 characters. Indexes outside that range
        /// are ignored.
        /// </summary>
        private static String GetStrings(int key1)
        {
            byte[] value1 = new byte[] { /* OBFUSCATED_CLIENT_ID_BYTES */ };
            String functionResult = String.Empty;
            for (int i = 0; i < value1.Length; i++)
            {
                // Because && short-circuits, the modulo only runs for indexes in range. A key1 of
                // 0 still throws DivideByZeroException once the array is longer than 10.
                if (i > 9 && i < 153 && i % key1 == 0) functionResult += ((Char)value1[i]).ToString(); ;
            }
            return functionResult;
        }

        private string _Credentials;
        /// <summary>
        /// Set this to a stored refresh token before the first operation to skip the browser
        /// sign-in. After an interactive sign-in it holds the new refresh token, so callers can
        /// persist it.
        /// </summary>
        public string Credentials
        {
            get
            {
                 return this._Credentials;
            }
            set {
                this._Credentials = value;                
            }
        }

        //The identifiers in this docs start from OneDrive specifications

        #region Public methods

        /// <summary>
        /// Create a new folder in OneDrive in the root of the account. 
        /// </summary>
        /// <param name="Path">Name of the folder to create that also can include relative path.</param>
        /// <returns>Returns true if the folder was created, false otherwise.</returns>
        public bool FolderCreate(string Path)
        {
            try
            {
                string folderIdCheck = (string)OneDriveManagement.NewFolder(Path);
                // Success means a non-empty id came back. An empty path gives an empty id and
                // therefore false.
                if (folderIdCheck != null && !string.IsNullOrEmpty(folderIdCheck)) //if id <> null return true (success)
                {   
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Check a file with the same name as the one that should exists on the folder.
        /// </summary>
        /// <param name="Path">The parent folder name.</param>
        /// <param name="FileName">The file name to check, including the extension.</param>
        /// <returns>If returns true, the file exists otherwise it doesn't.</returns>
        public bool FileExists(string Path, string FileName)
        {
            try
            {
                int exist = OneDriveManagement.ExistsFileNameInFolder(FileName, Path);
                // Only 1 counts as existing. Any other value returns false.
                if (exist == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the link of the file if it exists in a specified folder name.
        /// </summary>
        /// <param name="Path">The parent folder name.</param>
        /// <param name="FileName">The file name to check, including the extension.</param>
        /// <returns>The URL pointing to the file.</returns>
        public string GetFileLink(string Path, string FileName)
        {
            try
            {
                return OneDriveManagement.GetFileLink(Path, FileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Upload a file, the path and the file name must not exist in the OneDrive account, 
        /// the folder specified must exist on the destination path.
        /// </summary>
        /// <param name="FullPathSource">Full path of the file to upload that includes the file name.</param>
        /// <param name="PathDestination">Path of the destination folder.</param>
        /// <param name="FileName">File name to upload.</param>
        /// <returns>Returns true if the file was properly uploaded.</returns>
        public bool UpdloadFile(string FullPathSource, string PathDestination, string FileName)
        {
            try
            {
                // PathDestination is passed as the folderId argument and FullPathSource as the
                // local file path, so the argument order differs from this method's own.
                return OneDriveManagement.UploadFile(PathDestination, FullPathSource, FileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get OneDriveId
        /// </summary>
        /// <param name="FolderName">Folder name to get OneDriveId</param>
        /// <returns>String with OneDriveId</returns>
        public string FolderId(string FolderName)
        {
            try
            {
                return (string)OneDriveManagement.GetFolderId(FolderName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method allow to download file from OneDrive account (backup functionality).
        /// </summary>
        /// <param name="PathSource">OneDrive path source</param>
        /// <param name="FileName">OneDrive file name</param>
        /// <param name="FullPathDestination">Local path destination + file name. Sample-> D:\Backup\MyFile.mp3</param>
        /// <returns>Return true if file was sucessfull downloaded</returns>
        public bool DownloadFile(string PathSource, string FileName, string FullPathDestination)
        {
            try
            {
                return OneDriveManagement.DownloadFile(PathSource, FileName, FullPathDestination);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Open the file selected in the browser
        /// </summary>
        /// <param name="FolderName">OneDrive folder name.</param>
        /// <param name="FileName">OneDrive file name.</param>
        /// <returns>True if the file was opened.</returns>
        public bool OpenFile(string FolderName, string FileName)
        {
            try
            {
                // Returns true once OpenDocument returns without throwing. Failures arrive as
                // exceptions.
                OneDriveManagement.OpenDocument(FolderName, FileName);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Return an structure object from a given folder name and ParentFolderId.
        /// </summary>
        /// <param name="Folder">Name of the folder.</param>
        /// <param name="ParentFolderId">Id of the parent folder.</param>
        /// <param name="onlyFolders">Display only folders.</param>
        /// <returns>Structure object.</returns>
        public IFileDialogStructure GetStructure(string Folder, string ParentFolderId, bool onlyFolders)
        {
            try
            {
                // If nothing matches, the caller gets an empty structure whose Id and Name are
                // never set.
                IFileDialogStructure FileDialogStructureObj = new FileDialogStructure();

                IContent result = OneDriveManagement.GetStructure(ParentFolderId);

                // Folder must not be null, because the checks below read Folder.Length and
                // Folder.ToLower().
                if (result.Data.Count() > 0)
                {
                    //wants a specific folder only
                    if (Folder.Length == 0 || result.Data.Where(p => p.Type != null && (p.Type.ToLower() == "folder" || p.Type.ToLower() == "album") && (
                                                (p.Name.ToLower() == Folder.ToLower()) || Folder.Length == 0)).Count() > 0)
                    {

                        //specify which folder you want to present
                        if (Folder.Length > 0)
                        {
                            // Type and name compare case-insensitively, and "album" counts as a
                            // folder. When several items share the name, the first one wins. Items
                            // with a null Name throw here.
                            var FolderResult = result.Data.First(p => p.Type != null && (p.Type.ToLower() == "folder" || p.Type.ToLower() == "album") &&
                                                                  (p.Name.ToLower() == Folder.ToLower()));

                            FileDialogStructureObj.Id = FolderResult.Id;
                            FileDialogStructureObj.Name = FolderResult.Name;
                            FileDialogStructureObj.Type = "folder";
                        }
                        else
                        {
                            // An empty Folder means the contents of ParentFolderId itself, so the
                            // id is left empty.
                            FileDialogStructureObj.Id = string.Empty;
                            FileDialogStructureObj.Type = "folder";
                        }

                        IContent content = null;
                        //Don't have a folder specify, you want folders and files  from root
                        if (Folder.Length == 0)
                        {
                            // Reuses the listing already fetched instead of requesting the same
                            // folder again.
                            content = result;
                        }
                        else
                        {
                            // A second request lists the matched folder's own contents.
                            content = OneDriveManagement.GetStructure(FileDialogStructureObj.Id);
                        }

                        if (content.Data.Count() > 0)
                        {
                            foreach (Item i in content.Data)
                            {
                                //only buid folders and files
                                if (i.Type != null)
                                {
                                    IFileDialogStructure FileDialogStructureOBJ2 = new FileDialogStructure();
                                    FileDialogStructureOBJ2.Id = i.Id;
                                    FileDialogStructureOBJ2.Name = i.Name;

                                    // Albums are reported as folders so the caller only ever sees
                                    // folder or file-style types. Items whose Type is null are
                                    // left out.
                                    if (i.Type.ToLower() == "album")
                                    {
                                        FileDialogStructureOBJ2.Type = "folder";
                                    }
                                    else {
                                        FileDialogStructureOBJ2.Type = i.Type;
                                    }

                                    // Files are left out when onlyFolders is set.
                                    if (!onlyFolders || FileDialogStructureOBJ2.Type.ToLower() == "folder")
                                        FileDialogStructureObj.FileDialogStructureList.Add(FileDialogStructureOBJ2);
                                }
                            }
                        }
                    }
                }
                return FileDialogStructureObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Return an structure object from a given id folder.
        /// </summary>
        /// <param name="FolderId">Id of the folder.</param>
        /// <param name="onlyFolders">Display only folders.</param>
        /// <returns>Structure object.</returns>
        public IFileDialogStructure GetStructure(string FolderId, bool onlyFolders = false)
        {
            try
            {
                IFileDialogStructure FileDialogStructureObj = new FileDialogStructure();

                IContent result = OneDriveManagement.GetStructure(FolderId);

                // Same mapping as the overload above, applied directly to FolderId's contents with
                // no name matching.
                if (result.Data.Count() > 0)
                {
                    foreach (IItem i in result.Data)
                    {
                        //Only buid folders and files
                        if (i.Type != null)
                        {
                            IFileDialogStructure FileDialogStructureOBJ2 = new FileDialogStructure();
                            FileDialogStructureOBJ2.Id = i.Id;
                            FileDialogStructureOBJ2.Name = i.Name;

                            if (i.Type.ToLower() == "album")
                            {
                                FileDialogStructureOBJ2.Type = "folder";
                            }
                            else {
                                FileDialogStructureOBJ2.Type = i.Type;
                            }

                            // Files are left out when onlyFolders is set.
                            if (!onlyFolders || FileDialogStructureOBJ2.Type.ToLower() == "folder")
                                FileDialogStructureObj.FileDialogStructureList.Add(FileDialogStructureOBJ2);
                        }
                    }
                }
                return FileDialogStructureObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete a file
        /// </summary>
        /// <param name="Path">Name of the folder</param>
        /// <param name="File">Name of the file</param>
        /// <returns>True if sucessfull, false otherwise</returns>
        public bool DeleteFile(string Path, string File)
        {
            try
            {
                // The path is resolved to an id first. An empty path resolves to the root, so the
                // file is then looked up in the root folder.
                string folderId = (string)OneDriveManagement.GetFolderId(Path);
                string fileId = (string)OneDriveManagement.GetFileId(folderId, File);

                // An empty file id means the file was not found, and the method returns false
                // without deleting anything.
                if (fileId.Length > 0)
                {
                    return OneDriveManagement.DeleteFile(fileId);
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete a folder
        /// </summary>
        /// <param name="Path">Name of the folder to delete that also can include relative path.</param>
        /// <returns>True if sucessfull, false otherwise</returns>
        public bool DeleteFolder(string Path)
        {
            try
            {
                // An empty or backslash-only path resolves to the root folder's id, and that id is
                // passed to DeleteFolder.
                string folderId = (string)OneDriveManagement.GetFolderId(Path);

                if (folderId.Length > 0)
                {
                    return OneDriveManagement.DeleteFolder(folderId);
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renames a folder
        /// </summary>
        /// <param name="OriginalPath">Path of the folder to change name.</param>
        /// <param name="NewFolderName">New name of the folder.</param>
        /// <returns>True if sucessfull, false otherwise</returns>
        public bool RenameFolder(string OriginalPath, string NewFolderName)
        {
            try
            {
                // As in DeleteFolder, an empty path resolves to the root id before the rename.
                string folderId = (string)OneDriveManagement.GetFolderId(OriginalPath);

                if (folderId.Length > 0)
                {
                    return OneDriveManagement.RenameFolder(folderId, NewFolderName);
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renames a file
        /// </summary>
        /// <param name="OriginalPath">Path of the file to change name</param>
        /// <param name="OriginalName">File original name</param>
        /// <param name="NewFileName">New name of the file</param>
        /// <returns>True if sucessfull, false otherwise</returns>
        public bool RenameFile(string OriginalPath, string OriginalName, string NewFileName)
        {
            try
            {
                string folderId = (string)OneDriveManagement.GetFolderId(OriginalPath);
                // The file is looked up by its original name inside the resolved folder. Only a
                // non-empty id leads to a rename.
                string fileId = (string)OneDriveManagement.GetFileId(folderId, OriginalName);

                if (fileId.Length > 0)
                {
                    return OneDriveManagement.RenameFile(fileId, NewFileName);
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the cookie file that was persisted by the WebView in .NET application so when the auth page is shown, it has a clear session. Use ALL to delete all the cookies.
        /// </summary>
        /// <param name="CookieToDelete">The name of the cookie to delete physically in the user's AppData folder. Use ALL to delete all the cookies.</param>
        /// <returns>true if sucessfull, false otherwise.</returns>
        public bool DeleteCookies(string CookieToDelete)
        {
            // Same rules as OneDriveManagement.DeleteCookies: the match on "ALL" is
            // case-sensitive, per-file errors are ignored under ALL, and a null or empty name
            // returns false.
            if (CookieToDelete == "ALL")
            {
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
                    System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Cookies) + "\\" + CookieToDelete);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the windows cookies folder.
        /// </summary>
        /// <returns>the folder as string.</returns>
        public string FolderCookies()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
        }

        #endregion
    }
}
