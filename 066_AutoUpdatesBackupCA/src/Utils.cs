/*
 * Replaces every occurrence of one text with another in a file, but only after checking that the
 * file can be opened exclusively. A static lock serializes patches within this process. Any
 * failure yields false rather than an exception, including a missing file, a file in use, or an
 * empty old text that string.Replace rejects.
 */
using System;
using System.IO;

namespace AutoUpdatesBackupCA
{
    class Utils
    {


        private static readonly object lockAccess = new Object();

        internal static bool Patch(string keyFile, string oldText, string newText)
        {
            bool result = false;

            try
            {
                if (!string.IsNullOrEmpty(keyFile) && File.Exists(keyFile))
                {
                    lock(lockAccess)
                    {
                        if (!IsFileInUse(keyFile))
                        {
                            string text = File.ReadAllText(keyFile);

                            text = text.Replace(oldText, newText);

                            File.WriteAllText(keyFile, text);

                            result = true;

                        }
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;

        }

        /// <summary>
        /// Tries to open the file for reading and writing with no sharing. Any exception, not just
        /// a sharing violation, counts as in use. The stream is closed before returning, so the
        /// exclusive hold ends before Patch reads the file.
        /// </summary>
        protected static bool IsFileInUse(string keyFile)
        {
            bool result = false;

            try
            {
                using (FileStream fileStream = File.Open(keyFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }

                result = false;

            }
            catch
            {
                result = true;
            }
            return result;

        }

    }
}
