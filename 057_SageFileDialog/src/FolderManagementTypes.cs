/*
 * Kinds of folder operation: creating a new folder (0) or renaming (1).
 */
using System.Runtime.InteropServices;
namespace Sage.FileDialog
{
    [ComVisible(false)]
    internal enum FolderManagementTypes
    {
        New = 0,
        Rename = 1
    }
}
