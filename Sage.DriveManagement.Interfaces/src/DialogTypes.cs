namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// What the file dialog asks for: a file to open (the default), a file name to save, or a
    /// folder. COM callers pass the number (the "dialogtype" launch parameter).
    /// </summary>
    public enum DialogTypes
    {
        OpenDialog,
        SaveDialog,
        FolderDialog
    }
}
