namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The signed-in account as a client's GetAccountInfo returns it: the service's own id
    /// (ODataId), the display name, and the sign-in name (Id).
    /// </summary>
    public class AccountInfo : IAccountInfo
    {
        public string ODataId { get; set; }

        public string DisplayName { get; set; }

        public string Id { get; set; }
    }
}
