namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The mapping a drive is built from: its name and its drive prefix with and without the colon.
    /// </summary>
    public interface IMapDrive
    {
        string Name { get; }

        string DriveName { get; }

        string DriveNameWithoutColon { get; }
    }
}
