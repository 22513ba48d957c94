namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// One service of a signed-in account: its capability name, the resource its token is for,
    /// and its endpoint.
    /// </summary>
    public interface IService
    {
        string capability { get; set; }

        string serviceResourceId { get; set; }

        string serviceEndpointUri { get; set; }
    }
}
