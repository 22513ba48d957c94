namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// Sharing state of an item.
    /// </summary>
    public interface ISharedWith
    {
    }
}
