namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The file dialog launcher as its callers (COM and .NET) see it: launch a dialog, then read
    /// the chosen path and files.
    /// </summary>
    public interface IFileDialogLauncher
    {
        string Path { get; set; }

        string[] Files { get; set; }

        object Form { get; }

        void Dispose();

        int LaunchFileDialog(
            object AllowedDrives,
            object FilterExtensionsArray,
            DialogTypes DialogType,
            bool ReturnFolder = false,
            bool AllowDragAndDrop = false,
            object Credentials = null,
            bool AllowMultiSelect = true,
            string Title = "",
            bool IsSAAS = false,
            bool IsSMEOS = false,
            bool AllowLibrary = true,
            bool AllowNetwork = true,
            bool AllowDesktop = true,
            bool AllowMyPC = true);
    }
}
