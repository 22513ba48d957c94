namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The file handler of an IDrive (IDrive.DriveFile).
    /// </summary>
    public interface IDriveFile
    {
        bool FileExists(string FullPath);

        string GetFileLink(string FullPath);

        bool FileUpload(string FullPathSource, string FullPathDestination);

        bool FileDownload(string FullPathSource, string FullPathDestination);

        bool FileDelete(string FullPath);

        bool FileRename(string FullPathSource, string DestinationFile);
    }
}
