namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// A file, folder or album of a drive listing.
    /// </summary>
    public interface IItem
    {
        string Id { get; set; }

        string Name { get; set; }

        string Type { get; set; }

        string Link { get; set; }

        string eTag { get; set; }
    }
}
