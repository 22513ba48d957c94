/*
 * Exposes the folder tree view and the file list view of a drive-browsing control.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.FileDialog.Interfaces
{
    [ComVisible(false)]
    public interface IDriveControl
    {
        TreeView FolderView { get; }
        ListView FilesView { get; }
    }
}
