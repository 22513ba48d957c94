/*
 * Wraps a lazily created IManagement object and exposes folder and file operations that forward
 * path and name arguments to it. The private O365Management property builds an O365Management on
 * first use. Whenever that object lacks a RefreshToken or ClientId, the property either copies the
 * cached _Credentials and _ClientId into it or calls RenewToken, which logs in and caches both
 * values back. The public Credentials and ClientId properties let a caller preload or read that
 * cache, so a new connector can skip login. The GetStructure overloads turn listing results into
 * IFileDialogStructure trees one level deep. DeleteFile and RenameFile resolve a folder id and
 * then a file id before acting.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    public class O365Connector
    {
        /// <summary>
        /// Created on first access through the O365Management property and reused afterwards.
        /// </summary>
        private IManagement _O365Management;
        /// <summary>
        /// Cached refresh token, filled by RenewToken or by the Credentials setter and copied into
        /// a management object that has none.
        /// </summary>
        private string _Credentials;
        private string _ClientId;
        public O365Connector()
        {
        }
        /// <summary>
        /// Logs in with an empty argument and, on success, caches the resulting token and client id
        /// so a later rebuilt object can be restored without another login. The getter ignores the
        /// return value, so callers receive the object even when login returned false.
        /// </summary>
        private bool RenewToken()
        {
            var LoggedIn = _O365Management.Login("");

            if (LoggedIn)
            {
               _Credentials =  _O365Management.RefreshToken;
                _ClientId = _O365Management.ClientId;
            }

            return LoggedIn;
        }
        private IManagement O365Management
        {
            get
            {
                // The block runs when there is no object yet, or when the object lacks a token or
                // client id. After one successful login both are set, so later accesses return the
                // object directly.
                if (_O365Management == null || string.IsNullOrEmpty(_O365Management.RefreshToken) || string.IsNullOrEmpty(_O365Management.ClientId))
                {
                if(_O365Management == null)
                    _O365Management = new O365Management();
                
                    // Both cached values must be present. If only one is set, a fresh login is
                    // used instead of a partial restore.
                    if (_Credentials != null && _ClientId != null)
                    {
                        _O365Management.RefreshToken = _Credentials;
                        _O365Management.ClientId = _ClientId;
                    }
                    else
                    {
                        RenewToken();
                    }

                
                }
                return _O365Management;
            }
        }

        /// <summary>
        /// Setting this affects the management object only when the getter next finds its token or
        /// client id empty. An object that already holds both keeps its own values.
        /// </summary>
        public string Credentials {

            get
            {
                return _Credentials;
            }
            set
            {
                _Credentials =  value;
            }


        }

        public string ClientId
        {
            get
            {
                return _ClientId;
            }
            set
            {
                _ClientId = value;
            }
        }


        public bool FolderCreate(string Path)
        {
            try
            {
              // Success means NewFolder returned any non-null result.
              if(  O365Management.NewFolder(Path, "") != null)
                    return true;
                else return false;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool FileExists(string Path, string FileName)
        {

            
            try
            {
                // The call takes the file name before the folder path. Only a result of exactly 1
                // counts as existing, and every other value gives false.
                if (O365Management.ExistsFileNameInFolder(FileName, Path) == 1)
                    return true;
                else return false;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public string GetFileLink(string Path, string FileName)
        {


            try
            {
                return O365Management.GetFileLink(Path,FileName);
               
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public string GetRootLink()
        {


            try
            {
                return O365Management.GetRootLink();

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        public bool UpdloadFile(string FullPathSource, string PathDestination, string FileName)
        {
            try
            {
                // The management call takes destination, source and name in that order, unlike
                // this method's parameter order.
                return O365Management.UploadFile(PathDestination, FullPathSource, FileName);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public string FolderId(string FolderName)
        {
            try
            {
                var item = O365Management.GetFolderId(FolderName);
                // Returns an empty string when the folder is not found. Callers such as
                // O365DriveFolder.FolderExists treat a zero-length id as "does not exist".
                return item != null ? ((IItem)item).Id : string.Empty;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool DownloadFile(string PathSource,string FileName, string FullPathDestination)
        {
            try
            {
                return O365Management.DownloadFile(PathSource,FileName, FullPathDestination);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool OpenFile(string FolderName, string FileName)
        {
            try
            {
                O365Management.OpenDocument(FolderName, FileName);
                // Reports true whenever OpenDocument returns without throwing.
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Lists ParentFolderId's children. With an empty Folder, those children become the
        /// result's list and the result's Id is empty. Otherwise the first folder or album whose
        /// name matches Folder case-insensitively is looked up and its own children are listed. For
        /// example, with Folder "Docs" and a child {Type "Folder", Name "docs"}, the result takes
        /// that child's Id and Name and lists its contents. With no match or an empty listing, an
        /// empty structure is returned.
        /// </summary>
        public IFileDialogStructure GetStructure(string Folder,string ParentFolderId,bool onlyFolders = false)
        {
            try
            {
                IFileDialogStructure fdia = new FileDialogStructure();
                var content =  O365Management.GetStructure(ParentFolderId);
                if(content.Data.Count() > 0)
                {
                    // This check guarantees a match exists, so the First call below cannot throw.
                    if(content.Data.Where(p=>(p.Type.ToLower() =="folder" || p.Type.ToLower() == "album") && (p.Name.ToLower() == Folder.ToLower() || Folder.Length==0)).Count() >0)
                    {
                        if(Folder.Length >0)
                        {
                            var fold = content.Data.Where(p => (p.Type.ToLower() == "folder" || p.Type.ToLower() == "album") && p.Name.ToLower() == Folder.ToLower()).First();
                            fdia.Id = fold.Id;
                            fdia.Name = fold.Name;
                            fdia.Type = "folder";
                        }
                        else
                        {
                            fdia.Id = string.Empty;
                            fdia.Type = "folder";
                        }

                        // For an empty Folder the first listing is reused, which saves a second
                        // call for the same parent.
                        IContent c = null;
                        if (Folder.Length ==0)
                        {
                            c = content;
                        }
                        else
                        {
                            c = O365Management.GetStructure(fdia.Id);
                        }

                        if (c.Data.Count() > 0)
                        {
                            foreach (var item in c.Data)
                            {
                                IFileDialogStructure fileItem = new FileDialogStructure();
                                fileItem.Id = item.Id;
                                fileItem.Name = item.Name;
                                // Albums are reported as folders so callers see a single container
                                // type. Other types pass through unchanged.
                                if (item.Type.ToLower() == "album")
                                    fileItem.Type = "folder";
                                else fileItem.Type = item.Type;
                                fdia.FileDialogStructureList.Add(fileItem);
                            }
                        }
                    }
                }

                
                return fdia;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists one folder's direct children. The returned structure carries no Id or Name of its
        /// own.
        /// </summary>
        public IFileDialogStructure GetStructure(string FolderId)
        {
            try
            {
                var content = O365Management.GetStructure(FolderId);
                IFileDialogStructure fdia = new FileDialogStructure();
                if (content.Data.Count() > 0)
                {
                        foreach (var item in content.Data)
                        {
                            IFileDialogStructure fileItem = new FileDialogStructure();
                            fileItem.Id = item.Id;
                            fileItem.Name = item.Name;
                        if (item.Type.ToLower() == "album")
                            fileItem.Type = "folder";
                        else fileItem.Type = item.Type;
                            fdia.FileDialogStructureList.Add(fileItem);
                        }
                    
                }


                return fdia;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        public bool DeleteFile(string Path,string File)
        {
            try
            {
                // FolderId yields an empty string for an unknown folder, and that value is still
                // passed to GetFileId. A null file id gives false.
                var folderid = FolderId(Path);
                var fileId = O365Management.GetFileId(folderid, File);
                if (fileId != null)
                {
                    return O365Management.DeleteFile(fileId);
                }
                else
                    return false;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool DeleteFolder(string Path)
        {
            try
            {
                // The object returned by GetFolderId is passed to DeleteFolder as is, not its Id.
                var folderid = O365Management.GetFolderId(Path);
                if (folderid != null)
                {
                    return O365Management.DeleteFolder(folderid);
                }
                else
                    return false;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool RenameFolder(string OriginalPath,string NewFolderName)
        {
            try
            {
                // When no folder is found for OriginalPath, nothing is renamed and false is
                // returned.
                var folderid = O365Management.GetFolderId(OriginalPath);
                if (folderid != null)
                {
                   return  O365Management.RenameFolder(folderid, NewFolderName);
                }
                else
                    return false;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        public bool RenameFile(string OriginalPath, string OriginalName, string NewFileName)
        {
            try
            {
                var folderid = FolderId(OriginalPath);
                var fileId = O365Management.GetFileId(folderid, OriginalName);
                if (fileId != null)
                {
                    return O365Management.RenameFile(fileId, NewFileName);
                }
                else
                    return false;

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


    }
}
