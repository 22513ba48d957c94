namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The folder handler of an IDrive (IDrive.DriveFolder).
    /// </summary>
    public interface IDriveFolder
    {
        string GetRootLink();

        bool FolderCreate(string Path);

        bool FolderExists(string Path);

        bool FolderDelete(string Path);

        bool FolderRename(string OriginalPath, string NewFolderName);

        string[] FolderFiles(string Path);
    }
}
