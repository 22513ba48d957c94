/*
 * Tells SHAddToRecentDocs how to read its item argument; RecentDocsHelper passes Path.
 */
namespace Sage.FileDialog.Enums
{
    internal enum ShellAddToRecentDocsFlags
    {
        Pidl = 1,
        Path = 2
    }
}
