namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// A cloud drive mapped to a virtual drive letter; its folder and file handlers check paths
    /// against DriveName.
    /// </summary>
    public interface IDrive
    {
        string DriveName { get; }

        ICredentials Credentials { get; set; }

        IDriveFolder DriveFolder { get; }

        IDriveFile DriveFile { get; }

        bool Allowed { get; set; }

        string FullDriveName { get; }

        string Name { get; }

        string Drive_Literal { get; }

        string DriveNameWithoutColon { get; }

        System.Drawing.Image FolderImage { get; }

        System.Drawing.Image DriveImage { get; }

        System.Drawing.Image FileImage { get; }

        System.Drawing.Image PlusNodeImage { get; }

        System.Drawing.Image MinusNodeImage { get; }

        IFileDialogStructure GetStructure(string FolderOrID, bool IsId);
    }
}
