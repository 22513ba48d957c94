namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// Sender or owner of an item.
    /// </summary>
    public interface IFrom
    {
    }
}
