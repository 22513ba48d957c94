/*
 * Implements IDriveFolder for paths on the configured drive and maps them onto O365Connector
 * folder operations. Paths are parsed with PathInformation. A folder exists when the connector
 * returns a non-empty id for it, and a path with no directories always counts as existing.
 * FolderCreate walks the path from the top level down, creating only the levels that are missing.
 * FolderFiles returns the names of a folder's direct children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    public class O365DriveFolder : IDriveFolder  
    {
        private O365Connector _O365Connector;
        private IDrive _Drive;

        public O365DriveFolder(O365Connector O365Connector, IDrive Drive)
        {
            _O365Connector = O365Connector;
            _Drive = Drive;
        }
       
       
        public bool FolderCreate(string Path)
        {
            try
            {
                IPathInformation pi = new PathInformation(Path, false);
                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    bool SequenceDone = true;
                    // The prefix starts as the drive followed by a backslash and grows one
                    // directory per pass.
                    string drive = pi.Drive + "\\";
                    // With Directories ["A","B"], the loop checks the prefix ending in "A" and
                    // then the one ending in "A\B". It stops with false at the first level whose
                    // creation fails.
                    for (int i = 0; i < pi.Directories.Length; i++)
                    {
                        drive = drive + pi.Directories[i];
                        // Short-circuit evaluation means the connector is asked to create a level
                        // only when FolderExists reports it missing.
                        if (!FolderExists(drive) && (!_O365Connector.FolderCreate(pi.DirectoriesToString)))
                        {
                            SequenceDone = false;
                            break;
                        }
                        drive = drive + "\\";
                    }
                    return SequenceDone;
                }
                else return false;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// No drive check is made here. The connector returns an empty string when the folder is
        /// not found.
        /// </summary>
        public string FolderId(string Path)
        {
            try
            {
                IPathInformation pi = new PathInformation(Path, false);
                return  _O365Connector.FolderId(pi.DirectoriesToString);
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        public bool FolderExists(string Path)
        {
            try
            {
                IPathInformation pi = new PathInformation(Path, false);
                // A path with no directories returns true without any lookup or drive check.
                if (pi.DirectoriesToString.Length > 0)
                {
                    if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                    {
                        // Existence reduces to a non-empty folder id.
                        return FolderId(Path).Length > 0;
                    }
                    else return false;
                }
                else
                    return true;

            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool FolderDelete(string Path)
        {
            try
            {
                IPathInformation pi = new PathInformation(Path, false);
                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    return _O365Connector.DeleteFolder(pi.DirectoriesToString);
                }
                else return false;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        public bool FolderRename(string OriginalPath,string NewFolderName)
        {
            try
            {
                IPathInformation pi = new PathInformation(OriginalPath, false);
                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    return _O365Connector.RenameFolder(pi.DirectoriesToString,NewFolderName);
                }
                else return false;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns only child names, folders and files mixed. The result is null, not an empty
        /// array, when the drive does not match or the folder has no children.
        /// </summary>
        public string[] FolderFiles(string Path)
        {
            try
            {
                IPathInformation pi = new PathInformation(Path, false);
                if (pi.Drive.ToLower().Contains(_Drive.DriveName))
                {
                    string folderid = FolderId(Path);
                    IFileDialogStructure fileDialog = _O365Connector.GetStructure(folderid);

                    if (fileDialog.FileDialogStructureList.Count > 0)
                    {
                        List<string> list = new List<string>();
                        foreach (IFileDialogStructure fildia in fileDialog.FileDialogStructureList)
                        {
                            list.Add(fildia.Name);
                        }
                        return list.ToArray();
                    }
                    else return null;
                    
                }
                else return null;
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns the connector's root link without looking at any path or drive.
        /// </summary>
        public string GetRootLink()
        {
            try
            {
                return _O365Connector.GetRootLink();
            }

            catch (System.Exception ex)
            {
                throw ex;
            }
        }



    }
}
