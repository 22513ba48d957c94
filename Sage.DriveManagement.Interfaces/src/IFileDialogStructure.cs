using System.Collections.Generic;

namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// A node of the folder tree that the file dialog shows.
    /// </summary>
    public interface IFileDialogStructure
    {
        string Type { get; set; }

        string Id { get; set; }

        string Name { get; set; }

        List<IFileDialogStructure> FileDialogStructureList { get; set; }
    }
}
