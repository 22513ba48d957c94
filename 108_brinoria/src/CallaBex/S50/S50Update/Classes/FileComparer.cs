/*
 * Orders two FileInfo objects: when y exists and both lengths match it compares last write times;
 * every other case returns 1, ranking x after y.
 */
using System.Collections.Generic;
using System.IO;

namespace CallaBex.S50.S50Update.Classes
{
    /// <summary>
    /// Comparador de ficheros.
    /// </summary>
    public class FileComparer : IComparer<FileInfo>
    {

        public int Compare(FileInfo x, FileInfo y)
        {
			if (y.Exists)
			{
				if (x.Length.CompareTo(y.Length) == 0)
				{
					return x.LastWriteTime.CompareTo(y.LastWriteTime);
				}
			}
			return 1;
        }
    }
}
