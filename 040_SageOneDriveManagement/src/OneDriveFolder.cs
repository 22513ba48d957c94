/*
 * Carries out folder operations on one cloud drive from paths such as MyFiles:/TestFolder. Each
 * path is parsed with PathInformation, and its directories part goes to the shared
 * OneDriveConnector. A folder exists when the connector returns a non-empty id for it, and
 * FolderCreate and FolderFiles build on FolderExists and FolderId. Apart from FolderId, each
 * method taking a path first checks the drive part against DriveName and gives false or null on a
 * mismatch.
 */
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using System;
using System.Collections.Generic;

namespace Sage.OneDriveManagement
{
    /// <summary>
    /// OneDrive folder manager class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class OneDriveFolder : IDriveFolder
    {
        /// <summary>
        /// Supplied by the creator; OneDriveFile passes in its own connector so both classes share
        /// it.
        /// </summary>
        private OneDriveConnector _OneDriveConnector = null;
        private IDrive _Drive = null;

        /// <summary>
        /// Initialize the OneDrive folder class.
        /// </summary>
        /// <param name="OneDriveConnector">OneDriveConnector</param>
        public OneDriveFolder(OneDriveConnector OneDriveConnector, IDrive Drive)
        {
            _OneDriveConnector = OneDriveConnector;
            _Drive = Drive;
        }

        #region Folders
        /// <summary>
        /// To Create Folder.
        /// </summary>
        /// <param name="Path">e.g MyFiles:/TestFolder</param>
        /// <returns>True if folder has created successfully otherwise false</returns>
        public bool FolderCreate(string Path)
        {
            try
            {
                // The flag is false because folder paths carry no file name, unlike the true used
                // for file paths in OneDriveFile.
                IPathInformation objPathInfo = new PathInformation(Path, false);

                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {                    
                    bool Created = true;
                    // CurrentPath grows one level per pass, with backslash separators, so each
                    // ancestor is checked in turn. For example, directories TestFolder and Sub
                    // give drive\TestFolder, then drive\TestFolder\Sub.
                    string CurrentPath = objPathInfo.Drive + "\\";

                    // With no directories the loop never runs, and the method returns true without
                    // calling the connector.
                    for (int iItem = 0; iItem < objPathInfo.Directories.Length; iItem++)
                    {                        
                        CurrentPath = CurrentPath + objPathInfo.Directories[iItem];

                        // Levels that already exist are skipped. For a missing level the connector
                        // is called with the full directories string, and the first failure stops
                        // the loop and returns false.
                        if (!this.FolderExists(CurrentPath))
                        {
                            if (!_OneDriveConnector.FolderCreate(objPathInfo.DirectoriesToString))
                            {
                                Created = false;
                                break;
                            }
                        }

                        CurrentPath = CurrentPath + "\\";
                    }

                    return Created;
                }
                else return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To Get Path Id.
        /// </summary>
        /// <param name="Path">e.g MyFiles:/TestFolder</param>
        /// <returns>Id of the path.</returns>
        public string FolderId(string Path)
        {
            try
            {
                IPathInformation objPathInfo = new PathInformation(Path, false);
                
                // No drive check happens here, so an id is looked up for any path's directories;
                // FolderExists does the drive check before calling this.
                return _OneDriveConnector.FolderId(objPathInfo.DirectoriesToString);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Folder Exists.
        /// </summary>
        /// <param name="Path">e.g MyFiles:/TestFolder</param>
        /// <returns>True if exists otherwise false.</returns>
        public bool FolderExists(string Path)
        {
            try
            {
                IPathInformation objPathInfo = new PathInformation(Path, false);

                // A path with no directories is the drive root. It is reported as existing without
                // a drive check or a connector call.
                if (objPathInfo.DirectoriesToString.Length > 0)
                {
                    if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                    {
                        // The folder exists when the connector returns a non-empty id. Path is
                        // parsed again inside FolderId.
                        return FolderId(Path).Length > 0;
                    }
                    else return false;
                }
                else return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To Delete Folder.
        /// </summary>
        /// <param name="Path">e.g MyFiles:/TestFolder</param>
        /// <returns>True if the folder deleted successfully otherwise false</returns>
        public bool FolderDelete(string Path)
        {
            try
            {
                IPathInformation objPathInfo = new PathInformation(Path, false);

                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    // Only the directories-only string is passed, so the drive part plays no
                    // further role once matched.
                    return _OneDriveConnector.DeleteFolder(objPathInfo.DirectoriesToString);
                }
                else return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To Rename Folder.
        /// </summary>
        /// <param name="OriginalPath">e.g MyFiles:/TestFolder</param>
        /// <param name="NewFolderName">e.g MyTestFolder</param>
        /// <returns>True if the folder folder renamed successfully otherwise false</returns>
        public bool FolderRename(string OriginalPath, string NewFolderName)
        {
            try
            {
                IPathInformation objPathInfo = new PathInformation(OriginalPath, false);

                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    return _OneDriveConnector.RenameFolder(objPathInfo.DirectoriesToString, NewFolderName);
                }
                else return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Folders' Files.
        /// </summary>
        /// <param name="Path">e.g MyFiles:/TestFolder</param>
        /// <returns>Folder's file List.</returns>
        public string[] FolderFiles(string Path)
        {
            try
            {
                IPathInformation objPathInfo = new PathInformation(Path, false);
                
                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    // The folder is resolved to its id first because GetStructure takes an id, not
                    // a path.
                    string FolderId = this.FolderId(Path);
                    IFileDialogStructure FileDialogList = _OneDriveConnector.GetStructure(FolderId);

                    // An empty listing returns null rather than an empty array, just like a drive
                    // mismatch, so callers must handle null.
                    if(FileDialogList.FileDialogStructureList.Count > 0)
                    {
                        List<string> FilesName = new List<string>();

                        // Every entry's Name is collected in the order the listing returns them.
                        foreach(IFileDialogStructure FileDialog in FileDialogList.FileDialogStructureList)
                        {
                            FilesName.Add(FileDialog.Name);
                        }

                        return FilesName.ToArray();
                    }
                    else return null;
                }
                else return null;                
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To get the full path link for root folder.
        /// </summary>
        /// <returns>Full path link for root folder.</returns>
        public string GetRootLink()
        {
            return string.Empty;
        }
        #endregion
    }
}
