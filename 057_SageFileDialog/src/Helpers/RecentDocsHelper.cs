/*
 * Adds files to the Windows shell's recent documents list. AddFiles joins each name to the folder
 * with Path.Combine and registers it. It skips the whole batch when FileHelper.IsCloudDrive
 * reports the folder, and does nothing for a null list.
 */
using Sage.FileDialog.Enums;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;

namespace Sage.FileDialog.Helpers
{
    public class RecentDocsHelper
    {
        /// <summary>
        /// Ansi marshaling with LPStr passes the path as an ANSI string, which matches the Path
        /// flag.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Ansi)]
        internal static extern void SHAddToRecentDocs(ShellAddToRecentDocsFlags flag, [MarshalAs(UnmanagedType.LPStr)] string path);

        public static void AddFile(string fileName)
        {
            SHAddToRecentDocs(ShellAddToRecentDocsFlags.Path, fileName);
        }

        public static void AddFiles(string path, List<string> files)
        {
            if (!FileHelper.IsCloudDrive(path))
            {
                files?.ForEach(x =>
                {
                    AddFile(Path.Combine(path, x));
                });
            }
        }
    }
}
