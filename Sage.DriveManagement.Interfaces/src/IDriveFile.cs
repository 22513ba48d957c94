namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The file handler of an IDrive (IDrive.DriveFile).
    /// </summary>
    public interface IDriveFile
    {
    }
}
