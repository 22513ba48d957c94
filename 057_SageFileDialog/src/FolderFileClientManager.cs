using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Sage.Zip;
using Sage.FileDialog.Helpers;

namespace Sage.FileDialog
{
    /// <summary>
    /// This class is mirroring the COMClass in VB, so customers have the option to use it as a compiled DLL or completing the compilation on their side. If a customer has 
    /// its own defined repositories that sit behind our IDrive interface, it gets complicated when it comes to compile the code, as our code knows nothing about customer's classes.
    /// Therefore, this mirror class allows customers to simply add customer's repositories to this class, and then compile code without issues, as now this is a .net class 
    /// </summary>
    [Guid("04360E4A-F01A-42C8-A4EF-11DF406B1B16")]
    [ComVisible(true)]
    [ProgId("Sage_FileDialog.FolderFileClientManager")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IFolderFileClientManager))]
    public class FolderFileClientManager : IFolderFileClientManager
    {
        // Upload or Download files limited to 102400000 bytes
        const long _UploadDownloadLimit = 102400000;

        private string[] _AllowedDrives;

        /// <summary>
        /// Setting the list also registers the drives in StaticObjects. That shared list is what
        /// every GetIDriveBy* lookup in this class searches, so drive names must be set before any
        /// remote path can be resolved.
        /// </summary>
        public string[] AllowedDrives { get => _AllowedDrives; set { _AllowedDrives = value; StaticObjects.AddDrives(_AllowedDrives); } }

        /// <summary>
        /// COM clients cannot assign arrays through a property setter in every host, so the array
        /// is passed by reference and routed through the property. That way the drives are still
        /// registered.
        /// </summary>
        public void SetAllowedDrives(ref string[] stringArray) => AllowedDrives = stringArray;

        public string[] GetAllowedDrives() => AllowedDrives;

        /// <summary>
        /// The setter is write-only. Each credential is attached to the drive whose name matches
        /// crd.Name. Null entries and names with no registered drive are skipped without an error,
        /// so drives must already be registered.
        /// </summary>
        public ICredentials[] Credentials
        {
            set
            {
                if (value != null && value.Length > 0)
                {
                    foreach (ICredentials crd in value)
                    {
                        if (!(crd is null))
                        {
                            IDrive drv = StaticObjects.GetIDriveByName(crd.Name);
                            if (!(drv is null))
                                drv.Credentials = crd;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null array from COM is turned into an empty one, which leaves every drive's
        /// credentials as they were.
        /// </summary>
        public void SetCredentials(ref ICredentials[] credentialsArray) => Credentials = (credentialsArray ?? new ICredentials[0]);

        public string[] GetDriveNameWithoutColonList()
        {
            // The DriveNameWithoutColon of each registered drive is returned. With no drives, the
            // result is an empty array rather than null, so COM callers can always take its
            // length.
            if (!(StaticObjects.DriveList is null) && StaticObjects.DriveList.Any()) return StaticObjects.DriveList.Select(x => x.DriveNameWithoutColon).ToArray();
            else return (new string[0]);
        }

        /// <summary>
        /// The dictionary is created lazily and lives in StaticObjects, so every
        /// FolderFileClientManager instance sees the same original-to-temp mapping.
        /// </summary>
        private Dictionary<string, string> FileDictionary
        {
            get
            {
                if (StaticObjects._FileDictionary == null) StaticObjects._FileDictionary = new Dictionary<string, string>();
                return StaticObjects._FileDictionary;
            }
        }

        private string CallFileFolderDialog()
        {
            try
            {
                FileDialogLauncher fLauncher = new FileDialogLauncher();
                fLauncher.LaunchFileDialog(_AllowedDrives, null, DialogTypes.FolderDialog, false, false, StaticObjects.DriveCredentials(), true, "", false, false, true, true, true, true);
                return fLauncher.Path;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        private void CallFileSaveDialog(bool AllInFolder, out string Folder, out string File)
        {
            try
            {
                FileDialogLauncher fLauncher = new FileDialogLauncher();
                fLauncher.LaunchFileDialog(_AllowedDrives, null, DialogTypes.SaveDialog, false, false, StaticObjects.DriveCredentials(), false, "", false, false, true, true, true, true);
                Folder = null; File = null;
                if (fLauncher.Files.Length > 0)
                {
                    if (AllInFolder)
                        Folder = Path.Combine(fLauncher.Path, fLauncher.Files[0]);
                    else
                    {
                        Folder = fLauncher.Path;
                        File = fLauncher.Files[0];
                    }
                }
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        private string CallFileOpenDialog()
        {
            try
            {
                FileDialogLauncher fLauncher = new FileDialogLauncher();
                fLauncher.LaunchFileDialog(_AllowedDrives, null, DialogTypes.OpenDialog, false, false, StaticObjects.DriveCredentials(), false, "", false, false, true, true, true, true);
                if (fLauncher.Files.Length > 0)
                    return Path.Combine(fLauncher.Path, fLauncher.Files[0]);
                else
                    return fLauncher.Path;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Downloads a whole folder from a remote repository to a local device
        /// </summary>
        /// <param name="OriginalPath">Specifies the folder of a file that will be downloaded to a local device</param>
        /// <param name="DestinationPath">Specifies the location in a local device where the file will be downloaded. When an emptry string is specify, a dialog is launched to select the location.</param>
        /// <param name="IncludeSubDirectories">Boolean indicating if the folder to be downloaded contains sub-folders and needs to download them as well</param>
        /// <returns></returns>
        public bool FolderDownload(string OriginalPath, string DestinationPath = "", bool IncludeSubDirectories = false)
        {
            try
            {
                if (string.IsNullOrEmpty(OriginalPath))
                    return false;

                // The trailing backslash is needed because PathInformation is built with false,
                // which appears to treat the text as a folder, and because child paths are built
                // by appending names.
                if (!OriginalPath.EndsWith("\\"))
                    OriginalPath += "\\";

                // A path that does not belong to a registered drive is not downloaded at all;
                // local-to-local copying is not handled here.
                IDrive DriveOrigin = StaticObjects.GetIDriveByPath(OriginalPath);

                if (DriveOrigin is null)
                    return false;

                // Only an exact empty string opens the folder dialog. Null would fail at the
                // length check on the next line. A cancelled dialog returns an empty path, and the
                // method then returns false.
                if (DestinationPath == "")
                    DestinationPath = CallFileFolderDialog();
                if (DestinationPath.Length == 0)
                    return false;

                if (!DestinationPath.EndsWith("\\"))
                    DestinationPath += "\\";

                return (FolderDownloadRecursive(OriginalPath, DestinationPath, IncludeSubDirectories, DriveOrigin));
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        private bool FolderDownloadRecursive(string OriginalPath, string DestinationPath, bool IncludeSubDirectories, IDrive Drive)
        {
            try
            {
                Regex reg = new Regex(StaticResources.InvalidFormatPath_Regex);
                if (!reg.IsMatch(DestinationPath))
                    throw (new Exception(StaticResources.InvalidFormatPath_Literal));

                IPathInformation PathOriginInformation = new PathInformation(OriginalPath, false);
                IFileDialogStructure fileDialogStructure = Drive.GetStructure(PathOriginInformation.DirectoriesToString, false);
                bool success = true;
                // The local target folder is created before the listing is checked, so an empty
                // remote folder still leaves an empty local folder.
                if (!Directory.Exists(DestinationPath))
                    Directory.CreateDirectory(DestinationPath);
                // An empty remote folder counts as success.
                if (fileDialogStructure.FileDialogStructureList.Count > 0)
                {
                    foreach (IFileDialogStructure item in fileDialogStructure.FileDialogStructureList)
                    {
                        // Each remote entry name is resolved against the destination, and the
                        // whole download stops if the result leaves that folder. This keeps a name
                        // containing ".." or a rooted path from writing outside DestinationPath.
                        if (!IsInsideFolder(DestinationPath, Path.Combine(DestinationPath, item.Name)))
                            throw (new Exception(StaticResources.InvalidFormatPath_Literal));
                        // Subfolders are entered only when IncludeSubDirectories is set. Folder
                        // entries are otherwise ignored, because the file branch below skips
                        // anything typed "folder". The type comparison ignores case.
                        if (IncludeSubDirectories && item.Type.ToLowerInvariant() == "folder")
                        {
                            string newPath = OriginalPath + "\\" + item.Name + "\\";
                            string newDestination = Path.Combine(DestinationPath, item.Name);
                            // The first failure in any branch stops the whole walk. Files already
                            // written stay on disk.
                            if (!FolderDownloadRecursive(newPath, newDestination, IncludeSubDirectories, Drive))
                            {
                                success = false;
                                break;
                            }
                        }
                        if (item.Type.ToLowerInvariant() != "folder" && !FileDownload(Path.Combine(OriginalPath, item.Name), Path.Combine(DestinationPath, item.Name)))
                        {
                            success = false;
                            break;
                        }
                    }
                    return (success);
                }
                else
                    return (true);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Downloads a file from a remote repository to a local device
        /// </summary>
        /// <param name="OriginalPath">Specifies the full path of a file that will be downloaded to a local device</param>
        /// <param name="DestinationPath">Specifies the location in a local device where the file will be downloaded. When an emptry string is specify, a dialog is launched to select the location.</param>
        /// <returns></returns>
        public bool FileDownload(string OriginalPath, string DestinationPath = "")
        {
            try
            {
                // The destination format is checked before the empty-destination case, so an empty
                // DestinationPath must also satisfy the InvalidFormatPath pattern to reach the
                // save dialog.
                Regex reg = new Regex(StaticResources.InvalidFormatPath_Regex);
                if (!reg.IsMatch(DestinationPath))
                    throw (new Exception(StaticResources.InvalidFormatPath_Literal));
                if (string.IsNullOrEmpty(OriginalPath))
                    return (false);

                IPathInformation PathOriginInformation = new PathInformation(OriginalPath, true);
                // A source without a file name, such as a bare folder path, is rejected rather
                // than downloaded.
                if (PathOriginInformation.FileNameWithExtension.Length == 0)
                    return (false);

                IDrive DriveOrigin = StaticObjects.GetIDriveByDrive(PathOriginInformation.Drive);
                if (DriveOrigin is null)
                    return (false);

                // The save dialog opens when the destination is empty or has no file name. A
                // folder-only destination therefore prompts the user instead of reusing the source
                // name.
                bool bFileDestExists = true;
                if (DestinationPath.Length == 0)
                    bFileDestExists = false;
                IPathInformation DestinationFilePath = new PathInformation(DestinationPath, true);
                if (DestinationFilePath.FileNameWithExtension.Length == 0)
                    bFileDestExists = false;

                if (!bFileDestExists)
                {
                    // With AllInFolder true, the dialog returns the folder and chosen name joined
                    // into one full path in DestinationPath.
                    CallFileSaveDialog(true, out DestinationPath, out string _);
                }

                if (DestinationPath.Length == 0)
                    return (false);

                // The transfer itself is done by the drive implementation; this method only
                // resolves paths and chooses the drive from the source's drive letter.
                return (DriveOrigin.DriveFile.FileDownload(OriginalPath, DestinationPath));
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Uploads a whole folder from a local device to a remote repository
        /// </summary>
        /// <param name="OriginalPath">Specifies the folder of a file that will be uploaded to the repository</param>
        /// <param name="DestinationPath">Specifies the location in the repository where the file will be uploaded. When an emptry string is specify, a dialog is launched to select the location.</param>
        /// <param name="IncludeSubFolders">Boolean to specifies if the sub-folders also need to be uploaded to the remote repository</param>
        /// <returns></returns>
        public bool FolderUpload(string DestinationPath, string OriginalPath = "", bool IncludeSubFolders = false)
        {
            try
            {
                // Only an exact empty string is rejected here. Null fails at EndsWith and surfaces
                // as an exception.
                if (DestinationPath == string.Empty)
                    return (false);

                if (!DestinationPath.EndsWith("\\"))
                    DestinationPath += "\\";

                IDrive DriveDest = StaticObjects.GetIDriveByPath(DestinationPath);
                if (DriveDest is null)
                    return (false);

                // The folder dialog picks the local source folder when none is given. Cancelling
                // returns false.
                if (OriginalPath == "")
                    OriginalPath = CallFileFolderDialog();
                if (OriginalPath.Length == 0)
                    return (false);

                if (!OriginalPath.EndsWith("\\"))
                    OriginalPath += "\\";

                // The remote destination folder itself is not created here; only subfolders are
                // created during recursion.
                if (!FolderUploadRecursive(OriginalPath, DestinationPath, IncludeSubFolders, DriveDest))
                    return false;

                return (true);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        private bool FolderUploadRecursive(string OriginalPath, string DestinationPath, bool IncludeSubFolders, IDrive Drive)
        {
            try
            {
                Regex reg = new Regex(StaticResources.InvalidFormatPath_Regex);
                if (!reg.IsMatch(DestinationPath))
                    throw (new Exception(StaticResources.InvalidFormatPath_Literal));

                // Both listings are taken before any upload, so files written into OriginalPath
                // during the walk are not picked up.
                string[] files = System.IO.Directory.GetFiles(OriginalPath);
                string[] dirs = System.IO.Directory.GetDirectories(OriginalPath);
                // Subfolders are uploaded before the files of the current folder.
                if (IncludeSubFolders && dirs.Length > 0)
                {
                    foreach (string dir in dirs)
                    {
                        IPathInformation PathOriginInformation = new PathInformation(dir + "\\", false);
                        // The last directory segment of the local subfolder becomes the remote
                        // folder name. For example, "C:\\data\\img\\" under a remote "X:\\out\\"
                        // becomes "X:\\out\\\\img\\". The doubled separator comes from appending
                        // to a path that already ends in one.
                        string newItem = DestinationPath + "\\" + PathOriginInformation.Directories[PathOriginInformation.Directories.Length - 1] + "\\";
                        // The remote folder must exist before its files are uploaded, so its
                        // creation comes before the recursive call.
                        if (!Drive.DriveFolder.FolderCreate(newItem))
                            return (false);
                        if (!FolderUploadRecursive(dir, newItem, IncludeSubFolders, Drive))
                            return (false);
                    }
                }
                if (files.Length > 0)
                {
                    foreach (string file in files)
                    {
                        IPathInformation PathOriginInformation = new PathInformation(file, true);
                        // Files over 102400000 bytes abort the whole folder upload with an
                        // exception rather than being skipped. Earlier files stay uploaded.
                        if (!IsFileLimit(file))
                            throw (new Exception(StaticResources.UploadLimit_Literal));
                        // FileUpload takes the remote target first and the local source second,
                        // which is the reverse of the method names' usual order.
                        if (!FileUpload(DestinationPath + "\\" + PathOriginInformation.FileNameWithExtension, Path.Combine(OriginalPath, PathOriginInformation.FileNameWithExtension)))
                            return (false);
                    }
                }
                return (true);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Uploads a file from a local device to a remote repository
        /// </summary>
        /// <param name="OriginalPath">Specifies the full path of a file that will be uploaded to the repository</param>
        /// <param name="DestinationPath">Specifies the location in the repository where the file will be uploaded. When an emptry string is specify, a dialog is launched to select the location.</param>
        /// <returns></returns>
        public bool FileUpload(string DestinationPath, string OriginalPath = "")
        {
            try
            {
                Regex reg = new Regex(StaticResources.InvalidFormatPath_Regex);
                if (!reg.IsMatch(DestinationPath))
                    throw (new Exception(StaticResources.InvalidFormatPath_Literal));
                // The format check above runs first, so a null DestinationPath throws inside the
                // regex match rather than returning false here.
                if (string.IsNullOrEmpty(DestinationPath))
                    return (false);

                IPathInformation PathOriginInformation = new PathInformation(DestinationPath, true);
                if (PathOriginInformation.FileNameWithExtension.Length == 0)
                    return (false);

                // The remote drive is chosen by the drive part of the destination. A destination
                // on an unregistered drive returns false.
                IDrive DriveOrigin = StaticObjects.GetIDriveByDrive(PathOriginInformation.Drive);
                if (DriveOrigin is null)
                    return (false);

                // The open dialog is shown when no local source is given or the source has no file
                // name.
                bool bFileDestExists = true;
                if (OriginalPath.Length == 0)
                    bFileDestExists = false;
                IPathInformation OriginalFilePath = new PathInformation(OriginalPath, true);
                if (OriginalFilePath.FileNameWithExtension.Length == 0)
                    bFileDestExists = false;

                if (!bFileDestExists)
                {
                    OriginalPath = CallFileOpenDialog();
                }

                if (OriginalPath.Length == 0)
                    return (false);

                // The size limit is checked on the local file just before sending. A missing file
                // makes FileInfo.Length throw, so the error surfaces as an exception.
                if (!IsFileLimit(OriginalPath))
                    throw (new Exception(StaticResources.UploadLimit_Literal));

                return (DriveOrigin.DriveFile.FileUpload(OriginalPath, DestinationPath));
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Both paths are made absolute, and the base gets a trailing separator before the prefix
        /// test. Without it, "C:\\out" would also accept "C:\\outside\\x". The comparison ignores
        /// case, as Windows paths do.
        /// </summary>
        private static bool IsInsideFolder(string folder, string candidate)
        {
            string baseFull = Path.GetFullPath(folder);
            if (!baseFull.EndsWith("\\"))
                baseFull += "\\";
            string candidateFull = Path.GetFullPath(candidate);
            return candidateFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns true when the file is within the size limit, that is, at or below 102400000
        /// bytes. Reading the length needs the file to exist.
        /// </summary>
        private bool IsFileLimit(string Path)
        {
            try
            {
                FileInfo fi = new FileInfo(Path);
                if (fi.Length > _UploadDownloadLimit)
                    return (false);
                else
                    return (true);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// An empty or whitespace name becomes either a random "xxxxxxxx.zip" name, the random file
        /// name without its extension plus ".zip", or the default zip name. Any other name is
        /// returned unchanged, without adding ".zip".
        /// </summary>
        private string GetFileZipName(string destinationZipName, bool randomFileName)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(destinationZipName))
                    return (randomFileName ? Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".zip" : StaticResources.DefaultZipName);
                else
                    return (destinationZipName);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }
        /// <summary>
        /// Returns the fullpath to a unique zip filename, given a fullpath of a file. This method ensures to return a unqiue filename by adding a number, or 
        /// when a large number is reached it adds date and time at the end, so it is 150% sure a unique name is returned.
        /// </summary>
        /// <param name="fullPath">Specifies a full path of a file</param>
        /// <param name="drive">When it is null, it assumes the file is local.</param>
        /// <returns>A fullpath of a unique zip filename</returns>
        private string GetZipUniqueFileName(string fullPath, IDrive drive = null)
        {
            // check to the target file to save zip as.
            string folderName = Path.GetDirectoryName(fullPath);
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fullPath);

            // Check path is terminate with a trailing backslash
            if (!folderName.EndsWith("\\")) folderName += "\\";

            // Check the file does not exist
            int i = 0;
            string targetFileName = Path.Combine(folderName, fileNameWithoutExtension) + ".zip";
            // Existence is checked on the local disk when drive is null and on the remote drive
            // otherwise, so the unique name is unique where the zip will finally live.
            while (drive is null ? File.Exists(targetFileName) : drive.DriveFile.FileExists(targetFileName))
            {
                // After the first 100 numbered attempts, a timestamp suffix is used without
                // checking it. Two calls within the same second could still produce the same name.
                if (i > 100)
                    return ($"{Path.Combine(folderName, fileNameWithoutExtension)}_{DateTime.Now.ToString("yyyyMMdd_HHmmss")}{".zip"}");
                i++;
                // Candidates follow the pattern "name.zip", "name (1).zip", "name (2).zip" and so
                // on.
                targetFileName = $"{Path.Combine(folderName, fileNameWithoutExtension)} ({i}){".zip"}";
            }
            return (targetFileName);
        }

        /// <summary>
        /// Zips in a local device a folder of a remote repository
        /// </summary>
        /// <param name="OriginalFolder">Specifies the folder in the repository containing the files to be compress to a Zip file</param>
        /// <param name="Files">Specifies an array of files contained in OriginalFolder that need to be included in the ZIP package. If empty array or null, it includes all files in OriginalFolder</param>
        /// <param name="DestinationFolder">Specifies the folder in the local device where the ZIP package needs to be saved</param>
        /// <param name="DestinationZipName">Specifies the name of the ZIP file that will be created in the local device</param>
        /// <param name="IncludeSubFolders">Boolean indicating if the zipping operation needs to include the sub-folders of the original folder</param>
        /// <returns></returns>
        public bool Zip(string OriginalFolder, string[] Files, string DestinationFolder, string DestinationZipName, bool IncludeSubFolders, bool DeleteFilesAfterZip)
        {
            try
            {
                if (string.IsNullOrEmpty(OriginalFolder))
                    throw (new MissingFieldException(StaticResources.Missing_OriginalFolder_Field_Literal));

                if (string.IsNullOrEmpty(DestinationFolder))
                {
                    // When no destination folder is given, the save dialog supplies both folder
                    // and zip name, and any DestinationZipName passed in is replaced.
                    CallFileSaveDialog(false, out DestinationFolder, out DestinationZipName);
                    if (string.IsNullOrEmpty(DestinationFolder))
                        throw (new MissingFieldException(StaticResources.Missing_DestinationFolder_Field_Literal));
                }
                // A missing zip name gets a random one in this overload.
                DestinationZipName = GetFileZipName(DestinationZipName, true);

                // Check if source folder is remote or local
                IDrive OriginalDrive = StaticObjects.GetIDriveByPath(OriginalFolder);
                string OriginalFolderFile;
                if (!(OriginalDrive is null))
                {
                    if (!OriginalFolder.EndsWith("\\"))
                        OriginalFolder += "\\";
                    string temp = Path.GetTempPath();
                    // Remote sources are first copied into a new uniquely named folder under the
                    // system temp path, so the zip library only ever reads local files.
                    OriginalFolderFile = Path.Combine(temp, Guid.NewGuid().ToString("N"));
                    // files is null or is empty
                    if (Files is null || Files.Length == 0)
                    {
                        ///perform the origin sub-folders download
                        if (!FolderDownloadRecursive(OriginalFolder, OriginalFolderFile, IncludeSubFolders, OriginalDrive))
                            return (false);
                    }
                    else
                    {
                        ///perform the origin files download
                        foreach (string file in Files)
                        {
                            string origin = OriginalFolder + "\\" + file;

                            // Selected files that do not exist remotely are skipped silently. Only
                            // a failed download of an existing file aborts the zip.
                            if (OriginalDrive.DriveFile.FileExists(origin) && (!FileDownload(origin, Path.Combine(OriginalFolderFile, file))))
                                return (false);
                        }
                    }
                }
                else
                    OriginalFolderFile = OriginalFolder;

                //when destination is inside a remote repository, we need to compress it in a temp folder and upload it after it
                IDrive DestinationDrive = StaticObjects.GetIDriveByPath(DestinationFolder + "\\" + DestinationZipName);
                string DestinationZipNameFile;
                if (!(DestinationDrive is null))
                {
                    //do zipping in a temporal folder
                    DestinationZipNameFile = Path.GetTempPath();
                    DestinationZipNameFile = Path.Combine(DestinationZipNameFile, DestinationZipName);
                }
                else
                    DestinationZipNameFile = Path.Combine(DestinationFolder, DestinationZipName);

                // Ready to compress the files
                SageZip zpTest = new SageZip(DestinationZipNameFile);
                if (Files is null || Files.Length == 0)
                {
                    // For a whole-folder zip, the folder itself is added, and when subfolders are
                    // excluded its top-level files are added one by one as well.
                    zpTest.CompressionFolderInfo = CompressionFolderInfo.SaveRelativePath;
                    zpTest.AddPath(OriginalFolderFile, IncludeSubFolders);
                    if (!IncludeSubFolders)
                    {
                        string[] d = (Directory.GetFiles(OriginalFolderFile));
                        if (d.Length > 0)
                            foreach (string s in d)
                                zpTest.AddFile(Path.Combine(OriginalFolderFile, s));
                    }
                }
                else
                {
                    foreach (string file in Files)
                    {
                        var combinedPath = Path.Combine(OriginalFolderFile, file);
                        if (File.Exists(combinedPath))
                            zpTest.AddFile(combinedPath);
                    }
                }
                zpTest.ShowProgressForm = true;
                // Nothing to compress returns false. The temp download folder is not removed on
                // this path.
                if (zpTest.Files.Count > 0) zpTest.Compress();
                else return (false);

                //whatever is in the Temporal folder is no longer required since it is already compressed
                if (!(OriginalDrive is null))
                    Directory.Delete(OriginalFolderFile, true);

                if (!(DestinationDrive is null))
                {
                    //we upload-delete the local packaged zipfile to the remote repository
                    if (!FileUpload(DestinationFolder + "\\" + DestinationZipName, DestinationZipNameFile))
                        return (false);
                    File.Delete(DestinationZipNameFile);
                }

                //return if the origin files/folders need to be deleted since they have already been added to the Zip file
                if (DeleteFilesAfterZip)
                {
                    if (!(OriginalDrive is null))
                    {
                        if (Files is null || Files.Length == 0)
                        {
                            // For a whole-folder remote zip, the entire remote folder is deleted,
                            // even when IncludeSubFolders was false.
                            if (!OriginalDrive.DriveFolder.FolderDelete(OriginalFolder))
                                return false;
                        }
                        else
                        {
                            foreach (string file in Files)
                            {
                                string sFileRemote = OriginalFolder + "\\" + file;

                                if (!OriginalDrive.DriveFile.FileDelete(sFileRemote))
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        if (Files is null || Files.Length == 0)
                        {
                            // For a local whole-folder zip without subfolders, only the top-level
                            // files are deleted and the folder is kept. With subfolders, the
                            // folder and everything under it is removed.
                            if (!IncludeSubFolders)
                            {
                                string[] sDirFiles = Directory.GetFiles(OriginalFolderFile);
                                if (sDirFiles.Length > 0)
                                    foreach (string sFile in sDirFiles)
                                        File.Delete(sFile);
                            }
                            else
                                Directory.Delete(OriginalFolderFile, IncludeSubFolders);
                        }
                        else
                        {
                            foreach (string file in Files)
                                File.Delete(Path.Combine(OriginalFolder, file));
                        }
                    }
                }
                return (true);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <returns>A string value representing the full path of the zipped file. When string is empty, it means no zip file was created</returns>
        public string Zip(string originalFolder, List<string> files, List<string> folders, string destinationFolder, string destinationZipName, bool includeSubFolders, bool deleteFilesAfterZip, Action<string> action)
        {
            SageZip sageZip = null;
            IDrive originalDrive = null;
            IDrive destinationDrive = null;
            string originalFolderFile = null;
            string destinationZipNameFile = null;
            // The caller's zip name is kept apart from destinationZipName, because the remote
            // branch replaces destinationZipName with a random name for the local temp zip.
            string _destinationZipName = destinationZipName;

            try
            {
                if (string.IsNullOrEmpty(originalFolder))
                    throw new MissingFieldException(StaticResources.Missing_OriginalFolder_Field_Literal);

                if (string.IsNullOrEmpty(destinationFolder))
                {
                    CallFileSaveDialog(false, out destinationFolder, out destinationZipName);
                    _destinationZipName = destinationZipName;
                    if (string.IsNullOrEmpty(destinationFolder))
                        throw new MissingFieldException(StaticResources.Missing_DestinationFolder_Field_Literal);
                }

                //Ready to zip message to show
                action?.Invoke(StaticResources.Zipping1_Literal(null));

                // Check if source folder is remote or local
                originalDrive = StaticObjects.GetIDriveByPath(originalFolder);
                if (!(originalDrive is null))
                {
                    /* To ensure files from remote to local, we need to download them all to a temp folder and then zip them. */
                    if (!originalFolder.EndsWith("\\"))
                        originalFolder += "\\";

                    //Temporal Source Folder
                    originalFolderFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                    // The temp folder is created up front so the finally block always has a real
                    // folder to remove, even when nothing gets downloaded.
                    Directory.CreateDirectory(originalFolderFile);

                    // With null lists, the "?." comparisons yield false, so the selection branch
                    // runs with nothing selected. Only two empty lists mean the whole folder.
                    if (files?.Count == 0 && folders?.Count == 0)
                    {
                        /* files and folders are empty, download full original folder and its contents */
                        if (!FolderDownloadRecursive(originalFolder, originalFolderFile, includeSubFolders, originalDrive))
                            return null;
                    }
                    else
                    {
                        /* There are some files and folders selected to be zipped */
                        bool downloadSelectionSuccessfull = true;

                        /* downloading files */
                        files?.ForEach(file =>
                        {
                            string originFile = Path.Combine(originalFolder, file);
                            string destinationFile = Path.Combine(originalFolderFile, file);

                            // The lambda's return only leaves the current item. ForEach still
                            // visits the rest, but the flag makes the method return null once the
                            // loop ends.
                            if (originalDrive.DriveFile.FileExists(originFile) && !FileDownload(originFile, destinationFile))
                            {
                                downloadSelectionSuccessfull = false;
                                return;
                            }
                        });
                        if (!downloadSelectionSuccessfull)
                            return null;

                        /* downloading folders */
                        folders?.ForEach(folder =>
                        {
                            string originFolder = Path.Combine(originalFolder, folder);
                            string destinationSubFolder = Path.Combine(originalFolderFile, folder);

                            // Selected folders that do not exist remotely are skipped without
                            // failing.
                            if (originalDrive.DriveFolder.FolderExists(originFolder) && !FolderDownloadRecursive(originFolder, destinationSubFolder, includeSubFolders, originalDrive))
                            {
                                downloadSelectionSuccessfull = false;
                                return;
                            }
                        });
                        if (!downloadSelectionSuccessfull)
                            return null;
                    }
                }
                else
                {
                    originalFolderFile = originalFolder;
                }

                /* when destination is inside a remote repository, we need to compress it in a temp folder and upload it after it */
                destinationDrive = StaticObjects.GetIDriveByPath(destinationFolder);
                if (!(destinationDrive is null))
                {
                    /* Destination is remote
                     * Do zipping in a temporal destination folder with a random file name */
                    destinationZipName = GetFileZipName(null, true);
                    destinationZipNameFile = Path.Combine(Path.GetTempPath(), destinationZipName);
                }
                else
                {
                    /* Destination is local */
                    destinationZipName = GetFileZipName(destinationZipName, false);
                    destinationZipNameFile = Path.Combine(destinationFolder, destinationZipName);
                    // A local destination gets a non-clashing name such as "name (1).zip", so an
                    // existing zip is never overwritten.
                    destinationZipNameFile = GetZipUniqueFileName(destinationZipNameFile);
                }

                //Zipping local folder
                action?.Invoke(StaticResources.Zipping2_Literal(destinationZipNameFile));

                // Ready to compress the files
                sageZip = new SageZip(destinationZipNameFile)
                {
                    CompressionFolderInfo = CompressionFolderInfo.SaveRelativePath,
                    CreateEmptyDirectories = true,
                    ShowProgressForm = true
                };

                if (files?.Count == 0 && folders?.Count == 0)
                {
                    sageZip.AddPath(originalFolderFile, includeSubFolders);
                    if (!includeSubFolders)
                        Directory.GetFiles(originalFolderFile)?.Select((file) =>
                        {
                            sageZip.AddPath(file, false);
                            return (file);
                        }).ToList();
                }
                else
                {
                    files?.ForEach((file) =>
                    {
                        var combinedPath = Path.Combine(originalFolderFile, file);
                        if (File.Exists(combinedPath))
                            sageZip.AddPath(combinedPath, false);
                    });

                    folders?.ForEach((path) =>
                    {
                        var combinedPath = Path.Combine(originalFolderFile, path);
                        if (Directory.Exists(combinedPath))
                            sageZip.AddPath(combinedPath, includeSubFolders);
                    });
                }
                
                sageZip.Compress();

                if (!(destinationDrive is null))
                {
                    /* Upload the local packaged zipfile to the remote repository */
                    string zipTempName = GetFileZipName(_destinationZipName, false);
                    string destinationZipNameFileFull = Path.Combine(destinationFolder, zipTempName);
                    destinationZipNameFileFull = GetZipUniqueFileName(destinationZipNameFileFull, destinationDrive);

                    //Uploading zip message to show
                    action?.Invoke(StaticResources.Zipping3_Literal(destinationZipNameFileFull));

                    if (!FileUpload(destinationZipNameFileFull, destinationZipNameFile))
                        return null;

                    // The remote path is returned for remote destinations and the local zip path
                    // otherwise. Null means a download or upload failed.
                    return destinationZipNameFileFull;
                }

                // Return destination zip filename
                return destinationZipNameFile;
            }
            catch (Exception _ex)
            { 
                // An ObjectDisposedException once the zip has been started is treated as a
                // cancellation. The partial zip is deleted and a cancellation message naming the
                // file is thrown instead.
                if(_ex is ObjectDisposedException && !string.IsNullOrWhiteSpace(destinationZipNameFile) && !(sageZip is null))
                {
                    // in the event the file is disposed, it could be a manual cancellation, so we delete the file and exit
                    FileHelper.FileDelete(destinationZipNameFile);
                    throw new Exception(StaticResources.ZipCancelled_Literal(destinationZipNameFile));
                }
                else
                    throw _ex;

            }
            finally
            {
                // Deleting the temporal folder with files
                if (!(originalDrive is null) && !string.IsNullOrWhiteSpace(originalFolderFile))
                {
                    //Deleting temporal local folder where the files were locally downloaded to. Message to show
                    action?.Invoke(StaticResources.Zipping4_Literal(originalFolderFile));
                    FileHelper.DirectoryDelete(originalFolderFile, true);
                }

                // Deleting the temporal local destination zip file, since we already uploaded it to the final destination
                if (!(destinationDrive is null) && !string.IsNullOrWhiteSpace(destinationZipNameFile))
                {
                    //Deleting the temporal local zip file, since it has already been uploaded to the final destination. Message to show
                    action?.Invoke(StaticResources.Zipping4_Literal(destinationZipNameFile));
                    FileHelper.FileDelete(destinationZipNameFile);
                }
            }
        }

        /// <summary>
        /// Unzips a ZIP file from a Remote or Local repository. When it unzip in a remote repository, it will unzip it in a local folder and upload it to the remote repository.
        /// </summary>
        /// <param name="ZipFilePath">Specifies the full path of the ZIP file</param>
        /// <param name="DestinationFolderPath">Specifies the folder where the files inside the ZIP file will be extracted</param>
        /// <param name="DeleteZipFile">Specifies if after performing the unzipping action, the ZIP file needs to be deleted</param>
        /// <param name="PromptOnOverwrite">Specifies if overwriting or skipping a file will be performed always by default without asking the user</param>
        /// <returns></returns>
        public bool Unzip(string ZipFilePath, string DestinationFolderPath, bool DeleteZipFile, bool PromptOnOverwrite)
        {
            try
            {
                if (string.IsNullOrEmpty(ZipFilePath))
                    throw (new MissingFieldException(StaticResources.OriginalZipFile_Field_Literal));

                if (string.IsNullOrEmpty(DestinationFolderPath))
                {
                    // With no destination, the folder dialog is shown. Cancelling returns false
                    // rather than throwing.
                    DestinationFolderPath = CallFileFolderDialog();
                    if (string.IsNullOrEmpty(DestinationFolderPath))
                        return (false);
                }

                // Check if Zip file is remote or local
                IPathInformation PathOriginInformation = new PathInformation(ZipFilePath, true);
                IDrive OriginalDrive = StaticObjects.GetIDriveByDrive(PathOriginInformation.Drive);
                string OriginalFolderFile;
                if (!(OriginalDrive is null))
                {
                    // A missing remote zip throws instead of returning false, so callers can tell
                    // a bad path from a failed transfer.
                    if (!OriginalDrive.DriveFile.FileExists(ZipFilePath))
                        throw new FileNotFoundException(StaticResources.OriginalZipFile_NotFound_Literal(ZipFilePath));

                    //To ensure files from remote to local, we need to download them to a temp zip file and then unzip it.
                    OriginalFolderFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                    OriginalFolderFile = Path.Combine(OriginalFolderFile, PathOriginInformation.FileNameWithExtension);

                    //Origin Zip File does not exist or could not download dude to exception issues
                    if (!FileDownload(ZipFilePath, OriginalFolderFile))
                        return (false);
                }
                else
                {
                    // Local file may not exist
                    if (!File.Exists(ZipFilePath))
                        throw new FileNotFoundException(StaticResources.OriginalZipFile_NotFound_Literal(ZipFilePath));

                    OriginalFolderFile = ZipFilePath;
                }

                if (DestinationFolderPath.EndsWith("\\"))
                    DestinationFolderPath += "\\";

                // check if destination folder is remote or local
                IDrive DestinationDrive = StaticObjects.GetIDriveByPath(DestinationFolderPath);
                string DestinationFolderFile;
                if (!(DestinationDrive is null))
                {
                    //Now I need to deflate into a temp directory and upload it afterwards
                    DestinationFolderFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                }
                else
                    DestinationFolderFile = DestinationFolderPath;

                // Ready toUnzip the local zip file
                SageZip zpTest = new SageZip(OriginalFolderFile)
                {
                    RestoreAttributesOnExtract = true,
                    RestoreDateTimeOnExtract = true,
                    CreateEmptyDirectories = true,
                    ShowProgressForm = true
                };

                // Overwrite Option, by default it indicates always overwrite without ask the user
                ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite overwrite = ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always;
                if (PromptOnOverwrite)
                    overwrite = ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Prompt;

                zpTest.Extract(DestinationFolderFile, (byte)overwrite, string.Empty, string.Empty);

                if (!(DestinationDrive is null))
                {
                    // On upload failure, false is returned and both temp folders are left behind.
                    if (!FolderUploadRecursive(DestinationFolderFile, DestinationFolderPath, true, DestinationDrive))
                        return (false);

                    Directory.Delete(DestinationFolderFile, true);
                }

                // We cannot return too early since the remote folder would not be deleted
                if (!(OriginalDrive is null))
                    Directory.Delete(System.IO.Path.GetDirectoryName(OriginalFolderFile), true);

                if (DeleteZipFile)
                {
                    // Deleting the Zip file
                    if (!(OriginalDrive is null))
                        OriginalDrive.DriveFile.FileDelete(ZipFilePath);
                    else
                        File.Delete(ZipFilePath);
                }

                return (true);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        public bool Unzip(string zipFilePath, string destinationFolderPath, bool deleteZipFile, bool promptOnOverwrite, Action<string> action)
        {
            IDrive remoteDrive = null;
            IDrive destinationDrive = null;
            string originalFolderFileRoot = null;
            string destinationFolderFileRoot = null;

            try
            {
                if (string.IsNullOrEmpty(zipFilePath))
                    throw (new MissingFieldException(StaticResources.OriginalZipFile_Field_Literal));

                if (string.IsNullOrEmpty(destinationFolderPath))
                {
                    destinationFolderPath = CallFileFolderDialog();
                    if (string.IsNullOrEmpty(destinationFolderPath))
                        return (false);
                }

                //Ready to unzip message to show
                action?.Invoke(StaticResources.Unzipping1_Literal(null));

                // Check if Zip file is remote or local
                IPathInformation zipFile = new PathInformation(zipFilePath, true);
                // The drive is looked up from the zip path's drive part, as in the first Unzip
                // overload.
                remoteDrive = StaticObjects.GetIDriveByDrive(zipFile.Drive);
                if (!(remoteDrive is null))
                {
                    if (!remoteDrive.DriveFile.FileExists(zipFilePath))
                        throw new FileNotFoundException(StaticResources.OriginalZipFile_NotFound_Literal(zipFilePath));

                    //To ensure files from remote to local, we need to download them to a temp zip file and then unzip it.
                    originalFolderFileRoot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                    originalFolderFileRoot = Path.Combine(originalFolderFileRoot, zipFile.FileNameWithExtension);

                    //Origin Zip File does not exist or could not download dude to exception issues
                    if (!FileDownload(zipFilePath, originalFolderFileRoot))
                        return (false);
                }
                else
                {
                    // Local file may not exist
                    if (!File.Exists(zipFilePath))
                        throw new FileNotFoundException(StaticResources.OriginalZipFile_NotFound_Literal(zipFilePath));

                    originalFolderFileRoot = zipFilePath;
                }

                if (destinationFolderPath.EndsWith("\\"))
                    destinationFolderPath += "\\";

                // check if destination folder is remote or local
                destinationDrive = StaticObjects.GetIDriveByPath(destinationFolderPath);
                if (!(destinationDrive is null))
                {
                    // Now I need to deflate into a temp directory and upload it afterwards
                    destinationFolderFileRoot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                }
                else
                    destinationFolderFileRoot = destinationFolderPath;

                //Extracting zip file to a local folder. Message to show
                action?.Invoke(StaticResources.Unzipping2_Literal(zipFilePath));

                // Ready to unzip the local zip file
                SageZip zpTest = new SageZip(originalFolderFileRoot);
                zpTest.ShowProgressForm = true;
                // This overload lets the zip library ask for a password when the archive needs
                // one.
                zpTest.PromptPassword = true;
                zpTest.RestoreDateTimeOnExtract = true;
                zpTest.RestoreAttributesOnExtract = true;
                zpTest.CreateEmptyDirectories = true;

                // Overwrite Option, by default it indicates always overwrite without ask the user
                ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite overwrite = ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always;
                if (promptOnOverwrite)
                    overwrite = ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Prompt;

                zpTest.Extract(destinationFolderFileRoot, (byte)overwrite, string.Empty, string.Empty);

                if (!(destinationDrive is null))
                {
                    if (!FolderUploadRecursive(destinationFolderFileRoot, destinationFolderPath, true, destinationDrive))
                        return false;
                }

                return true;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
            finally
            {
                // The parent folder of the downloaded zip is the unique temp folder, so removing
                // it deletes the download whatever the outcome.
                if (!(remoteDrive is null) && !string.IsNullOrWhiteSpace(originalFolderFileRoot))
                {
                    FileHelper.DirectoryDelete(Path.GetDirectoryName(originalFolderFileRoot), true);
                }
                // The temp extraction folder exists only for remote destinations and is removed
                // after upload, or after a failure.
                if (!(destinationDrive is null) && !string.IsNullOrWhiteSpace(destinationFolderFileRoot))
                {
                    FileHelper.DirectoryDelete(destinationFolderFileRoot, true);
                }
            }
        }

        /// <summary>
        /// Retrieves the SMB drive from a file path starting with file://Sage_FileDialog.FolderFileClientManager/ or file://Sage_FileDialog.Parameters/Label/
        /// So it extracts the information from a SMB file
        /// </summary>
        /// <param name="Folder">It contains information form a SMB file path</param>
        /// <returns></returns>
        public IDrive ReturnDriveFromFolder(string Folder)
        {
            try
            {
                // The PathInformation result is unused, but building it still runs its parsing,
                // which may throw for a malformed path before the lookup.
                IPathInformation PathOriginInformation = new PathInformation(Folder, false);
                return (StaticObjects.GetIDriveByPath(Folder));
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Desides wheter or not the folder exists in the repository
        /// </summary>
        /// <param name="Folder">It contains information to locate a folder in a SMB file path</param>
        /// <returns></returns>
        public bool FolderExists(string Folder)
        {
            try
            {
                IDrive idrv = ReturnDriveFromFolder(Folder);
                if (!(idrv is null))
                    return (idrv.DriveFolder.FolderExists(Folder));
                else
                    return (false);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Retrieves information on the drive, path, directories, name and file extension of the file passed as a parameter in Source.
        /// The methods are compatible with VB6 version, although the "PathName" has been changed to "Path" since VB6 does not return
        /// the full path of the file, while the current version will return the path of the file and drive, this all requires a
        /// variable/method wich call this function to be updated and mark it as full path of the file, since it is not.
        /// </summary>
        /// <param name="Source">File with full path to retrieves information</param>
        /// <param name="Drive">Return drive name</param>
        /// <param name="Path">Return path name. It is different in VB6 since this method will return the full path of the file retrieved in Source</param>
        /// <param name="Name">Return the name of the file</param>
        /// <param name="Extension">Return the extension of the file</param>
        /// <returns></returns>
        public bool SplitPath(string Source, out string Drive, out string Path, out string Name, out string Extension)
        {
            try
            {
                IPathInformation PathOriginInformation = new PathInformation(Source, true);
                // The drive comes back without its colon. DirectoryFilesPath adds ":\\" back when
                // rebuilding the folder.
                Drive = PathOriginInformation.DriveWithoutColon;
                if (PathOriginInformation.DirectoriesToString.Length > 0)
                    Path = PathOriginInformation.DirectoriesToString;
                else
                    Path = string.Empty;
                int iPosInWord;

                // The split is at the last dot, so "a.b.zip" gives name "a.b" and extension "zip".
                // A name with no dot gets an empty extension.
                iPosInWord = PathOriginInformation.FileNameWithExtension.LastIndexOf('.');
                if (iPosInWord > -1)
                {
                    Name = PathOriginInformation.FileNameWithExtension.Substring(0, iPosInWord);
                    // The pre-increment skips the dot itself.
                    Extension = PathOriginInformation.FileNameWithExtension.Substring(++iPosInWord);
                }
                else
                {
                    Name = PathOriginInformation.FileNameWithExtension;
                    Extension = string.Empty;
                }

                return (true);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Retrives the SMB drive from a file path in a File path SMB starting with file://Sage_FileDialog.FolderFileClientManager/ or file://Sage_FileDialog.Parameters/Label/
        /// </summary>
        /// <param name="File">Retrieves drive SMB from a file path</param>
        /// <returns></returns>
        public IDrive ReturnDriveFromFile(string File)
        {
            try
            {
                IPathInformation PathOriginInformation = new PathInformation(File, true);
                return (StaticObjects.GetIDriveByPath(File));
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Because COM technology works with file locations using path, the GetFileTemp method creates a unique path string representing a temporal file. That means from Repository,
        /// the method will download remote file and store it in a temporal unique path name, so it is compatible with COM since all the components use path to locate docuemnts.
        /// </summary>
        /// <param name="FileName">Path of the original file. When the path is a local path, it returns this path</param>
        /// <param name="CopyIfDifferent">Bolean to specify if the temporal file will be copied with the most recent information of the original file</param>
        /// <returns></returns>
        public string GetFileTemp(string FileName, bool CopyIfDifferent)
        {
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    // Keys are lowercased, so "A.TXT" and "a.txt" share one temp file. The stored
                    // temp path is lowercased too, so SetFileTemp can match it whatever case the
                    // caller uses.
                    string _FileName = FileName.ToLower();
                    string _FileNameTemp;
                    if (FileDictionary.ContainsKey(_FileName) == false)
                    {
                        IPathInformation PathOriginInformation = new PathInformation(FileName, true);
                        // GetTempFileName creates an empty file to reserve a unique name. That
                        // file is deleted at once because only its name is wanted, rebuilt below
                        // with the original file's extension.
                        _FileNameTemp = Path.GetTempFileName();
                        File.Delete(_FileNameTemp);
                        IPathInformation PathInformationTemp = new PathInformation(_FileNameTemp, true);
                        // This keeps the temp folder and the unique base name but swaps the
                        // extension for the source's. For example, a temp name ending
                        // "tmp1A2B.tmp" for a source "report.docx" becomes "tmp1A2B.docx", so COM
                        // components that choose a handler by extension still work.
                        _FileNameTemp = PathInformationTemp.DriveAndDirectories_ToString + PathInformationTemp.FileNameWithoutExtension + "." + PathOriginInformation.Extension;
                        // Another file may already carry the rebuilt name with the new extension,
                        // so it is removed before the name is recorded.
                        if (File.Exists(_FileNameTemp))
                            File.Delete(_FileNameTemp);
                        // The mapping is stored in a static dictionary, so it is shared by every
                        // instance of this class in the process and lasts until the process ends.
                        // Later calls for the same file reuse the same temp path.
                        FileDictionary.Add(_FileName, _FileNameTemp.ToLower());
                    }
                    else
                    {
                        FileDictionary.TryGetValue(_FileName, out _FileNameTemp);
                    }

                    // The copy is skipped when the path maps to itself or the source does not
                    // exist. In that case the temp path is still returned, even though no file may
                    // be behind it yet.
                    if ((CopyIfDifferent == true) && (_FileName != _FileNameTemp) && FileExists(_FileName))
                        CopyFile(_FileName, _FileNameTemp);

                    return _FileNameTemp;
                }
                else
                    return (string.Empty);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Creates a path string in the repository, following a format validation to ensure the path is created in the correct place
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public bool CreatePath(string Path)
        {
            try
            {
                Regex reg = new Regex(StaticResources.InvalidFormatPath_Regex);
                if (!reg.IsMatch(Path))
                    throw (new Exception(StaticResources.InvalidFormatPath_Literal));

                IPathInformation PathInformation = new PathInformation(Path, false);
                IDrive DriveOrigin = StaticObjects.GetIDriveByPath(Path);
                // No null check is made here. A path on an unregistered drive fails with an
                // exception rather than creating a local folder.
                return (DriveOrigin.DriveFolder.FolderCreate(Path));
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Checks if a file exists in the repository. If the repository is not remote, it checks in the local computer/directory
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public bool FileExists(string Path)
        {
            try
            {
                IPathInformation PathInformation = new PathInformation(Path, true);
                IDrive DriveOrigin = StaticObjects.GetIDriveByPath(Path);
                // Paths on unregistered drives fall back to the local file system.
                if (DriveOrigin != null)
                    return (DriveOrigin.DriveFile.FileExists(Path));
                else
                    return (File.Exists(Path));
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Takes a file original path as an input and return the new PATH if the file repository is changed after invoking the ChangeDialog method.
        /// That's is necessary if we must update the information in some storage db tables.
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public string GetFileLink(string Path)
        {
            try
            {
                IPathInformation PathInformation = new PathInformation(Path, true);
                IDrive DriveOrigin = StaticObjects.GetIDriveByPath(Path);
                if (!(DriveOrigin is null))
                {
                    return (DriveOrigin.DriveFile.GetFileLink(Path));
                }
                else
                    return (Path);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Takes a source file name and its path, and make a copy to the target file name, the method decides wheter something needs to be updated
        /// or not in the original repository, if the source file name is remote and taregtName local it requires to update its local copy.
        /// </summary>
        /// <param name="SourceName"></param>
        /// <param name="TargetName"></param>
        /// <returns></returns>
        public bool CopyFile(string SourceName, string TargetName)
        {
            try
            {
                Regex reg = new Regex(StaticResources.InvalidFormatPath_Regex);
                if (!reg.IsMatch(TargetName))
                    throw (new Exception(StaticResources.InvalidFormatPath_Literal));

                IDrive origDrive = StaticObjects.GetIDriveByPath(SourceName);
                IDrive destDrive = StaticObjects.GetIDriveByPath(TargetName);
                // Remote-to-remote copies go through the shared temp file: it is refreshed from
                // the source and then uploaded to the target.
                if (!(origDrive is null) && !(destDrive is null))
                {
                    //destination and origin are remote
                    string origNameTemp = GetFileTemp(SourceName, true);
                    if (!(origNameTemp is null) && origNameTemp.Length > 0)
                        return (FileUpload(TargetName, origNameTemp));
                    else
                        return (false);
                }
                else
                if (!(origDrive is null))
                    return (FileDownload(SourceName, TargetName));
                else
                    return (FileUpload(TargetName, SourceName));
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// When the file resides in a remote repository, the call is mirrored with the GetFileTemp method, simple checkes if the path was a temporal file, if so, it returns the original SMB path name starting
        /// with file://Sage_FileDialog.FolderFileClientManager/ or file://Sage_FileDialog.Parameters/Label/
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="CopyIfDifferent"></param>
        /// <returns></returns>
        public string SetFileTemp(string FileName, bool CopyIfDifferent)
        {
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    string _FileNameTemp = FileName.ToLower();
                    // Only paths handed out earlier by GetFileTemp are recognised here. Any other
                    // path comes back unchanged, so a caller can pass every path through this
                    // method without checking it first.
                    if (FileDictionary.ContainsValue(_FileNameTemp) == true)
                    {
                        // The dictionary maps the lowercased original path to the lowercased temp
                        // path, so the reverse lookup scans the values. If two originals ever
                        // shared one temp path, the first match would win.
                        string _FileName = FileDictionary.FirstOrDefault(x => x.Value == _FileNameTemp).Key;
                        // The copy back to the repository happens only when the temp file still
                        // exists. After it is uploaded, the temp file is deleted, so a second call
                        // with the same name returns the original path and copies nothing.
                        if (CopyIfDifferent == true && (_FileNameTemp != _FileName) && FileExists(_FileNameTemp))
                        {
                            if (CopyFile(_FileNameTemp, _FileName))
                                File.Delete(_FileNameTemp);
                        }

                        return _FileName;
                    }
                    else
                    {
                        return FileName;
                    }
                }
                else
                    return FileName;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Rename a file within the original repository
        /// </summary>
        /// <param name="SourceName"></param>
        /// <param name="TargetName"></param>
        /// <returns></returns>
        public bool RenameFile(string SourceName, string TargetName)
        {
            try
            {
                Regex reg = new Regex(StaticResources.InvalidFormatPath_Regex);
                if (!reg.IsMatch(TargetName))
                    throw (new Exception(StaticResources.InvalidFormatPath_Literal));
                IPathInformation PathOriginInformation = new PathInformation(SourceName, true);
                // When repository from source name is remote
                IDrive origDrive = StaticObjects.GetIDriveByPath(SourceName);
                if (!(origDrive is null))
                {
                    // A remote rename is done as download, delete, then upload. If the upload
                    // fails after the delete, the file remains only in the local temp copy.
                    string origNameTemp = Path.GetTempFileName();
                    // Downloading the file from remote to local
                    if (FileDownload(SourceName, origNameTemp))
                    {
                        // Delete the original file in remote repository
                        if (DeleteFile(SourceName))
                            return FileUpload(TargetName, origNameTemp);
                        else
                            return false;
                    }
                    else
                    {
                        return (false);
                    }
                }
                else
                {
                    // File is not remote, it's local repository move
                    File.Move(SourceName, TargetName);

                    // Ensure it has been renamed
                    if (File.Exists(TargetName))
                        return true;
                    else
                        return (false);
                }
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Deletes a file in the original repository
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public bool DeleteFile(string Path)
        {
            try
            {
                IPathInformation PathOriginInformation = new PathInformation(Path, true);
                IDrive DriveOrigin = StaticObjects.GetIDriveByPath(Path);
                return DriveOrigin.DriveFile.FileDelete(Path);
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Takes a full path including a regex format to retrieve a list of files in the original repository. The content of the files must match the regex format inside the Path information
        /// Ex. "file://Sage_FileDialog.FolderFileClientManager/K:Shared@Y/Save_as/*.*"
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public string[] DirectoryFilesPath(string Path)
        {
            try
            {
                string Drive = string.Empty;
                string target = string.Empty;
                string file = string.Empty;
                string ext = string.Empty;

                if (SplitPath(Path, out Drive, out target, out file, out ext) == true)
                {
                    return DirectoryFiles(Drive + ":\\" + target, file + "." + ext);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }



        /// <summary>
        /// Returns a list of files in a given Path, the content of the object File must match with the Regex format else is not returned.
        /// For retrieving the file, we decumpose the path into two parts: 
        ///     path -> retrieves a full path string as it resides in the repository, including its drive
        ///     File -> retrieves only the name of the file without its path
        ///     
        /// Ex. DirectoryFiles('N:\Exchange_Temp','*.*'). Path = "N:\Exchange_Temp" and File = "*.*"
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="File"></param>
        /// <returns></returns>
        public string[] DirectoryFiles(string Path, string File)
        {
            // Note to client: this function has been written to be compatible with VB6 legacy, so it is written on this format
            try
            {
                new PathInformation(Path, false);

                // Access the remote source from SMB
                IDrive DriveOrigin = ReturnDriveFromFolder(Path);

                // Retrieves a list of files in a path/subpath
                string[] fileList = null;

                // The drive can only be obtained from the repository if all configuration works, else is a local path
                if (DriveOrigin == null)
                {
                    fileList = Directory.GetFiles(Path, File);
                    if (fileList.Length > 0)
                    {
                        for (int i = 0; i < fileList.Length; i++)
                        {
                            // Local results are made relative by removing the folder prefix,
                            // ignoring case. A name that repeats the folder text elsewhere loses
                            // that part too.
                            fileList[i] = Regex.Replace(fileList[i], Regex.Escape(Path), "", RegexOptions.IgnoreCase);
                        }
                    }
                }
                else
                {
                    string[] files = DriveOrigin.DriveFolder.FolderFiles(Path);

                    // A null remote listing gives an empty array, unlike the local branch, which
                    // throws on a missing folder.
                    if (files == null)
                        return new string[] { };

                    // The wildcard mask is turned into an anchored pattern. "*.*" means any name,
                    // "*" becomes ".*" and "?" becomes "."; everything else is escaped and
                    // lowercased. For example, "*.TXT" becomes "^.*\\.txt$", tested against
                    // lowercased names.
                    Regex reg = new Regex("^" + Regex.Escape(File.Replace("*.*", "*").ToLower()).Replace("\\*", ".*").Replace("\\?", ".") + "$");
                    List<string> ListFiles = new List<string>();
                    foreach (string fileRemote in files)
                    {
                        if (reg.IsMatch(fileRemote.ToLower()))
                            ListFiles.Add(fileRemote);
                    }

                    fileList = ListFiles.ToArray();
                }

                return fileList;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// Special function, destroy all drives, clear the list. Useful for, in a Microsoft Dynamics Business Central extension, when the payload is closed.

        public void DestroyAllDrives()
        {
            try
            {
                // This clears the shared drive list for every instance in the process. Later
                // remote paths resolve to no drive until drives are set again.
                if (StaticObjects.DriveList.Count > 0) StaticObjects.DriveList.Clear();
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }
    }
}
