namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// Name of a drive connection with its client id and token.
    /// </summary>
    public interface ICredentials
    {
        string Name { get; set; }

        string ClientId { get; set; }

        string Credential { get; set; }
    }
}
