namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The folder handler of an IDrive (IDrive.DriveFolder).
    /// </summary>
    public interface IDriveFolder
    {
        string GetRootLink();
    }
}
