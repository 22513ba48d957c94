/*
 * Kinds of file operation; Rename, valued 1, is the only one.
 */
using System.Runtime.InteropServices;
namespace Sage.FileDialog
{
    [ComVisible(false)]
    internal enum FileManagementTypes
    {
        Rename = 1
    }
}
