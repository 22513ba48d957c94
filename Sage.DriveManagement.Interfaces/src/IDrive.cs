namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// A cloud drive mapped to a virtual drive letter; its folder and file handlers check paths
    /// against DriveName.
    /// </summary>
    public interface IDrive
    {
        string DriveName { get; }
    }
}
