/*
 * Rewrites a server key file path to go through the running program's drive when that program runs
 * from a network location under a different root. It keeps the key file's name and directory
 * components, drops one or two leading ones depending on whether the second components of the two
 * directories match, and puts the execution path's root in front. In every other case, and on any
 * exception, it returns the key file path unchanged.
 */
using System;
using System.Runtime.InteropServices; 
using System.IO; 

namespace CallaBex.AutoUpdateClient.Configuration
{
    public class MappedDriveResolver
    {
        /// <summary>
        /// Windows shell function that reports whether a path names a network resource.
        /// </summary>
        [DllImport("shlwapi.dll")]
        static extern bool PathIsNetworkPath(string pszPath);

        public static string FixedDriveToNetworkDrive(string serverKeyFile, string executionPath)
        {
            string resolvedFile = string.Empty;

            try
            {
                DirectoryInfo dir = new DirectoryInfo(executionPath);
                string driveLetter = Path.GetPathRoot(executionPath);
                string filename = Path.GetFileName(serverKeyFile);

                resolvedFile = string.Empty;

                // Rewrites only when executionPath is on the network and its root differs from the
                // key file's root. The roots are compared in upper case, so "z:\" and "Z:\" count
                // as the same.
                if (PathIsNetworkPath(executionPath) && Path.GetPathRoot(executionPath.ToUpper()) != Path.GetPathRoot(serverKeyFile.ToUpper()))
                {
                    string[] pathParts1 = Path.GetDirectoryName(serverKeyFile).Split(Path.DirectorySeparatorChar); 
                    string[] pathParts2 = Path.GetDirectoryName(executionPath).Split(Path.DirectorySeparatorChar);

                    if (pathParts1.Length >= 1 && pathParts2.Length >= 1)
                    {
                        // If the second directory components match, copying starts at index 1,
                        // otherwise at 2. For "C:\Data\Keys\a.key" and "Z:\Data\run.exe" the parts
                        // are [C:, Data, Keys] and [Z:, Data]. "Data" matches, so the result is
                        // "Z:\Data\Keys\a.key".
                        int minimo = pathParts1[1].ToLower() == pathParts2[1].ToLower() ? 1 : 2;
                        
                        // A root from GetPathRoot may already end in a backslash; one is added
                        // only when it doesn't.
                        string resolvedPath = driveLetter.EndsWith(@"\") ? driveLetter : driveLetter + @"\";
                        for (int i = minimo; i < pathParts1.Length; i++)
                        {
                            resolvedPath += pathParts1[i] + (i != pathParts1.Length - 1 ? @"\" : string.Empty); //Si es el último elemento no le añado la barra con que termina
                        }

                        resolvedFile = Path.Combine(resolvedPath, filename);
                        return resolvedFile;
                    }

                    return serverKeyFile;
                }

                return serverKeyFile;
            }
            catch
            {
                // Any exception returns serverKeyFile unchanged, for example a directory split
                // into one part, where index 1 does not exist, or a root whose GetDirectoryName is
                // null.
                return serverKeyFile;
            }
        }
    }
}
