using System;
using System.IO;

namespace Sage.FileDialog.Helpers
{
    /// <summary>
    /// Tells whether a delete on a path can go to the recycle bin.
    /// </summary>
    public class RecycledBinHelper
    {
        /// <summary>
        /// Only fixed local drives keep a recycle bin; network paths, removable and cloud drives
        /// delete for good.
        /// </summary>
        public static bool DriveHasRecycleBin(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || FileHelper.IsUNC(path)) { return false; }
            try
            {
                string root = Path.GetPathRoot(path);
                if (string.IsNullOrEmpty(root)) { return false; }
                return new DriveInfo(root).DriveType == DriveType.Fixed;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
