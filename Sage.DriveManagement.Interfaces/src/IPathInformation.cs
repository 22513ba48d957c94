namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// A path split into drive, directories and file name.
    /// </summary>
    public interface IPathInformation
    {
        string Drive { get; }

        string[] Directories { get; }

        string DirectoriesToString { get; }

        string DriveAndDirectories_ToString { get; }

        string FileNameWithExtension { get; }

        string DriveWithoutColon { get; }

        string FullPath { get; }

        string FileNameWithoutExtension { get; }

        string Extension { get; }

        bool IsNetwork();
    }
}
