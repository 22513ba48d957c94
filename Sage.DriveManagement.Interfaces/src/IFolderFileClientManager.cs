namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// COM source interface of the file dialog's folder and file client manager.
    /// </summary>
    public interface IFolderFileClientManager
    {
    }
}
