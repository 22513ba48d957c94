namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The signed-in account as the office forms show it: its sign-in name (Id) and display name.
    /// </summary>
    public interface IAccountInfo
    {
        string Id { get; set; }

        string DisplayName { get; set; }
    }
}
