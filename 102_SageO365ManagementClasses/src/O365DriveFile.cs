/*
 * Implements IDriveFile for full paths on one configured drive. Each call splits the path with
 * PathInformation into drive, directories and file name, then delegates to the shared
 * O365Connector. Every method first checks that the path's lowercased drive contains
 * _Drive.DriveName and otherwise returns false or an empty string. Where a parent folder matters,
 * a new O365DriveFolder sharing the same connector and drive checks or creates it. FileOpen,
 * FileDelete and FileRename call FileExists first, so each performs an extra folder and file
 * lookup before acting.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    public class O365DriveFile : IDriveFile
    {
        /// <summary>
        /// Shared with every O365DriveFolder this class creates, so they all use one login state.
        /// </summary>
        private O365Connector _O365Connector;
        private IDrive _Drive;

        public O365DriveFile(O365Connector O365Connector, IDrive Drive)
        {
            _O365Connector = O365Connector;
            _Drive = Drive;
        }

        public bool FileExists(string FullPath)
        {
            try
            {
                IPathInformation pi = new PathInformation(FullPath, true);

                // DriveName is compared as given against the lowercased drive, so it matches only
                // where its case agrees.
                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    if (pi.FileNameWithExtension.Length > 0)
                    {
                        O365DriveFolder of = new O365DriveFolder(_O365Connector, _Drive);
                        // The parent folder must exist before the file lookup, and a missing
                        // folder gives false without asking the connector about the file.
                        if(of.FolderExists(pi.DriveAndDirectories_ToString))
                        return _O365Connector.FileExists(pi.DirectoriesToString, pi.FileNameWithExtension);
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public string GetFileLink(string FullPath)
        {
            try
            {
                IPathInformation pi = new PathInformation(FullPath, true);

                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    if (pi.FileNameWithExtension.Length > 0)
                    {
                        O365DriveFolder of = new O365DriveFolder(_O365Connector, _Drive);
                        // When the folder is missing, the input FullPath is returned unchanged. A
                        // wrong drive or a missing file name returns an empty string instead.
                        if (of.FolderExists(pi.DriveAndDirectories_ToString))
                            return _O365Connector.GetFileLink(pi.DirectoriesToString, pi.FileNameWithExtension);
                        else return FullPath;
                    }
                    else return string.Empty;
                }
                else return string.Empty;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool FileUpload(string FullPathSource, string FullPathDestination)
        {
            try
            {
                // The local source must exist. Otherwise nothing remote is touched and false is
                // returned.
                if (File.Exists(FullPathSource))
                {
                    IPathInformation pi = new PathInformation(FullPathDestination, true);
                    if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                    {


                        O365DriveFolder of = new O365DriveFolder(_O365Connector, _Drive);

                        // Missing destination folders are created level by level before the
                        // upload, and a failed creation aborts with false.
                        if (!of.FolderExists(pi.DriveAndDirectories_ToString))
                        {
                            if (!of.FolderCreate(pi.DriveAndDirectories_ToString))
                                return false;
                        }

                        // The upload targets the folder's id rather than its path, and the
                        // connector passes it on as PathDestination.
                        string folderid = of.FolderId(pi.DirectoriesToString);

                        return _O365Connector.UpdloadFile(FullPathSource, folderid, pi.FileNameWithExtension);
                    }
                    else return false;


                }
                else return false;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool FileDownload(string FullPathSource, string FullPathDestination) 
        {
            try
            {
                IPathInformation pisource = new PathInformation(FullPathSource, true);
                if (pisource.Drive.ToLower().Contains(_Drive.DriveName))
                {

                    IPathInformation pi = new PathInformation(FullPathDestination, true);

                    // Creates the local destination directory, including any missing parents, so
                    // the download has somewhere to write.
                    if(!System.IO.Directory.Exists(pi.DriveAndDirectories_ToString))
                    {
                        System.IO.Directory.CreateDirectory(pi.DriveAndDirectories_ToString);
                    }


                    // No remote existence check is made here, so the result depends on the
                    // connector's DownloadFile.
                    return _O365Connector.DownloadFile(pisource.DirectoriesToString, pisource.FileNameWithExtension,FullPathDestination);



      
                }
                else return false;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool FileOpen(string FullPath)
        {
            try
            {
                IPathInformation pi = new PathInformation(FullPath, true);

                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    // FileExists repeats the drive check and also confirms the parent folder and
                    // the file.
                    if (FileExists(FullPath) == false)
                        return false;

                     return _O365Connector.OpenFile(pi.DirectoriesToString, pi.FileNameWithExtension);
                }
                else return false;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool FileDelete(string FullPath)
        {
            try
            {
                IPathInformation pi = new PathInformation(FullPath, true);

                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    if (FileExists(FullPath) == false)
                        return false;

                    return _O365Connector.DeleteFile(pi.DirectoriesToString, pi.FileNameWithExtension);
                }
                else return false;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool FileRename(string FullPathSource, string DestinationFile)
        {
            try
            {
                IPathInformation pi = new PathInformation(FullPathSource, true);

                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    if (FileExists(FullPathSource) == false)
                        return false;


                   

                    // The connector resolves this folder path to a folder id and then the file id.
                    // DestinationFile is used as the new name only.
                    return _O365Connector.RenameFile(pi.DriveAndDirectories_ToString,pi.FileNameWithExtension, DestinationFile);
                }
                else return false;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }

    }
}
