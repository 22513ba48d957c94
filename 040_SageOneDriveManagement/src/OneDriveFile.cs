/*
 * Carries out file operations on one cloud drive from paths such as
 * MyFiles:/TestFolder/TestWorkSheet.csv. Each path is split with PathInformation, and its
 * directory part and file name go to the shared OneDriveConnector. Each public method first checks
 * that the path's drive matches this drive, and otherwise returns false or an empty string. Folder
 * checks and creation are handed to a fresh OneDriveFolder built on the same connector and drive.
 * FileOpen, FileDelete and FileRename call FileExists as a guard before acting.
 */
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using System;
using System.IO;

namespace Sage.OneDriveManagement
{
    /// <summary>
    /// OneDrive file manager class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class OneDriveFile : IDriveFile
    {
        /// <summary>
        /// The same connector is handed to every OneDriveFolder created here, so file and folder
        /// calls go through one connection.
        /// </summary>
        private OneDriveConnector _OneDriveConnector = null;
        /// <summary>
        /// Supplies DriveName, which each method compares against the drive part of incoming paths.
        /// </summary>
        private IDrive _Drive = null;

        /// <summary>
        /// Initialize the OneDrive file class.
        /// </summary>
        /// <param name="OneDriveConnector">OneDriveConnector</param>
        public OneDriveFile(OneDriveConnector OneDriveConnector, IDrive Drive)
        {
            _OneDriveConnector = OneDriveConnector;
            _Drive = Drive;
        }

        #region Files
        /// <summary>
        /// File Exists.
        /// </summary>
        /// <param name="FullPath">e.g MyFiles:/TestFolder/TestWorkSheet.csv</param>
        /// <returns>True if exists otherwise false.</returns>
        public bool FileExists(string FullPath)
        {
            try
            {
                // The flag is true for every path parsed in this class, while OneDriveFolder
                // passes false for its folder paths.
                PathInformation objPathInfo = new PathInformation(FullPath, true);

                // Matching is a substring test of the lowercased drive part against DriveName as
                // stored. For example, a drive part MyFiles becomes myfiles, which contains a
                // DriveName of myfiles but never one of MyFiles.
                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    // A path with no file name part counts as not found rather than being treated
                    // as a folder.
                    if (objPathInfo.FileNameWithExtension.Length > 0)
                    {
                        OneDriveFolder objOneDriveFolder = new OneDriveFolder(_OneDriveConnector, _Drive);
                        // The folder is checked first so the connector is only queried once the
                        // directory chain exists. FolderExists also reports true for a root path
                        // with no directories.
                        if (objOneDriveFolder.FolderExists(objPathInfo.DriveAndDirectories_ToString))
                        {
                            return _OneDriveConnector.FileExists(objPathInfo.DirectoriesToString, objPathInfo.FileNameWithExtension);
                        }
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
            catch (Exception exc)
            {
                // Exceptions from parsing or from the connector propagate to the caller; false is
                // returned only for the checked conditions.
                throw exc;
            }
        }

        /// <summary>
        /// To Get File Link for direct access.
        /// </summary>
        /// <param name="FullPath">e.g MyFiles:/TestFolder/TestWorkSheet.csv</param>
        /// <returns>Direct File Link.</returns>
        public string GetFileLink(string FullPath)
        {
            try
            {
                IPathInformation objPathInfo = new PathInformation(FullPath, true);

                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    if (objPathInfo.FileNameWithExtension.Length > 0)
                    {
                        OneDriveFolder objOneDriveFolder = new OneDriveFolder(_OneDriveConnector, _Drive);
                        // There are three outcomes: the connector's link when the folder exists,
                        // the input path itself when the folder is missing, and an empty string
                        // when the drive does not match or no file name is given.
                        if (objOneDriveFolder.FolderExists(objPathInfo.DriveAndDirectories_ToString))
                        {
                            return _OneDriveConnector.GetFileLink(objPathInfo.DirectoriesToString, objPathInfo.FileNameWithExtension);
                        }
                        else return FullPath;
                    }
                    else return string.Empty;
                }
                else return string.Empty;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To upload file.
        /// </summary>
        /// <param name="FullPathSource">e.g C:/Users/User/Documents/TestWorkSheet.csv</param>
        /// <param name="FullPathDestination">e.g MyFiles:/TestFolder/TestWorkSheet.csv</param>
        /// <returns>True if the file uploaded successfully otherwise false</returns>
        public bool FileUpload(string FullPathSource, string FullPathDestination)
        {
            try
            {
                // The local source must exist before anything is touched remotely, so a missing
                // local file returns false with no folder created.
                if (File.Exists(FullPathSource))
                {
                    IPathInformation objPathInfo = new PathInformation(FullPathDestination, true);
                    
                    if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                    {
                        OneDriveFolder objOneDriveFolder = new OneDriveFolder(_OneDriveConnector, _Drive);
                        // Missing destination folders, including intermediate ones, are created
                        // before the upload. If creation fails, the upload is not attempted.
                        if (!objOneDriveFolder.FolderExists(objPathInfo.DriveAndDirectories_ToString))
                        {
                            if (!objOneDriveFolder.FolderCreate(objPathInfo.DriveAndDirectories_ToString))
                            {
                                return false;
                            }                            
                        }

                        // The id is looked up only after any creation, so the connector uploads
                        // into a folder given by id rather than by path.
                        string folderId = objOneDriveFolder.FolderId(objPathInfo.DirectoriesToString);

                        // The uploaded file takes the destination's name, e.g. TestWorkSheet.csv
                        // from MyFiles:/TestFolder/TestWorkSheet.csv, whatever the local file is
                        // called.
                        return _OneDriveConnector.UpdloadFile(FullPathSource, folderId, objPathInfo.FileNameWithExtension);

                    }
                    else return false;
                }
                else return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To download file.
        /// </summary>
        /// <param name="FullPathSource">e.g MyFiles:/TestFolder/TestWorkSheet.csv</param>
        /// <param name="FullPathDestination">e.g C:/Users/User/Documents/TestWorkSheet.csv</param>
        /// <returns>True if the file downloaded successfully otherwise false</returns>
        public bool FileDownload(string FullPathSource, string FullPathDestination)
        {
            try
            {
                IPathInformation objPathInfo = new PathInformation(FullPathSource, true);

                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    // The destination is a local path; it is parsed only to split off its
                    // directory part.
                    IPathInformation objPathInfoDestination = new PathInformation(FullPathDestination, true);

                    // The local target directory is created if needed so the connector has
                    // somewhere to write. No remote existence check runs first, so a missing
                    // remote file is left to DownloadFile to handle.
                    if (!Directory.Exists(objPathInfoDestination.DriveAndDirectories_ToString))
                    {
                        Directory.CreateDirectory(objPathInfoDestination.DriveAndDirectories_ToString);
                    }

                    return _OneDriveConnector.DownloadFile(objPathInfo.DirectoriesToString, objPathInfo.FileNameWithExtension, FullPathDestination);
                    
                }
                else return false;

            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To open file.
        /// </summary>
        /// <param name="FullPath">e.g MyFiles:/TestFolder/TestWorkSheet.csv</param>
        /// <returns>True if the file opened successfully otherwise false.</returns>
        public bool FileOpen(string FullPath)
        {
            try
            {
                PathInformation objPathInfo = new PathInformation(FullPath, true);
               
                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    // FileExists repeats the drive check and also confirms the parent folder, so
                    // the connector is only asked to open a file already found.
                    if (!this.FileExists(FullPath)) return false;                    
                    
                    return _OneDriveConnector.OpenFile(objPathInfo.DirectoriesToString, objPathInfo.FileNameWithExtension);
                }
                else return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To Delete file.
        /// </summary>
        /// <param name="FullPath">e.g MyFiles:/TestFolder/TestWorkSheet.csv</param>
        /// <returns>True if the file deleted successfully otherwise false</returns>
        public bool FileDelete(string FullPath)
        {
            try
            {
                PathInformation objPathInfo = new PathInformation(FullPath, true);

                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    // Same existence guard as FileOpen: a missing file returns false instead of
                    // reaching DeleteFile.
                    if (!this.FileExists(FullPath)) return false;                    
                    
                    return _OneDriveConnector.DeleteFile(objPathInfo.DirectoriesToString, objPathInfo.FileNameWithExtension);
                }
                else return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// To Rename file.
        /// </summary>
        /// <param name="FullPathSource">e.g MyFiles:/TestFolder/TestWorkSheet.csv</param>
        /// <param name="DestinationFile">e.g MTestWorkSheet</param>
        /// <returns>True if the file renamed successfully otherwise false</returns>
        public bool FileRename(string FullPathSource, string DestinationFile)
        {
            try
            {
                PathInformation objPathInfo = new PathInformation(FullPathSource, true);

                if (objPathInfo.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    // DestinationFile is a bare new name, not a path, e.g. MTestWorkSheet.
                    if (!this.FileExists(FullPathSource)) return false;                   
                    
                    // Unlike the other connector calls in this class, this one receives the
                    // drive-and-directories string rather than the directories-only string.
                    return _OneDriveConnector.RenameFile(objPathInfo.DriveAndDirectories_ToString, objPathInfo.FileNameWithExtension, DestinationFile);
                }
                else return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        #endregion
    }
}
