/*
 * Rewrites a key file path so it sits under the drive root of the program's execution path, when
 * that path is a network path whose root differs from the key file's. The Windows shell check
 * PathIsNetworkPath decides this case. In every other case, and on any exception, serverKeyFile
 * comes back unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace CallaBex.AutoUpdateClient.Configuration
{
    public class MappedDriveResolver
    {


        [DllImport("shlwapi.dll")]
        static extern bool PathIsNetworkPath(string pszPath);
      

        public static string FixedDriveToNetworkDrive(string serverKeyFile, string executionPath)
        {
            try
            {


                DirectoryInfo di = new DirectoryInfo(executionPath);
                string driver = Path.GetPathRoot(executionPath);

                string keyfile = Path.GetFileName(serverKeyFile);
                string newkeyFile = string.Empty;


                if (PathIsNetworkPath(executionPath) && (Path.GetPathRoot(executionPath.ToUpper()) != Path.GetPathRoot(serverKeyFile.ToUpper())))
                {

                    string[] folders = Path.GetDirectoryName(serverKeyFile).Split(Path.DirectorySeparatorChar);
                    string[] executionFolders = Path.GetDirectoryName(executionPath).Split(Path.DirectorySeparatorChar);

                    if ((folders.Length >= 1) && (executionFolders.Length >= 1))
                    {
                        int initialPos = 0;

                        // Copying starts at directory segment 1 when both second segments match,
                        // else at segment 2. Example: C:\Apps\Prod\key.xml with
                        // \\srv\share\Apps\run.exe gives [C:, Apps, Prod] and [, , srv, share,
                        // Apps]; Apps differs from the empty segment, so copying starts at Prod,
                        // giving \\srv\share\Prod\key.xml.
                        if (folders[1].ToLower() == executionFolders[1].ToLower())
                            initialPos = 1;
                        else
                            initialPos = 2;

                        string pathResult = driver.EndsWith(@"\") ? driver : driver + @"\";
                        for (int f = initialPos; f < folders.Length; f++)
                        {
                            pathResult = pathResult + folders[f] + (f != folders.Length - 1 ? @"\" : string.Empty);
                        }

                        return Path.Combine(pathResult, keyfile);
                    }

                    else
                    {
                        return serverKeyFile;
                    }
                }
                else
                {
                    return serverKeyFile;
                }
            }

            catch
            {
                return serverKeyFile;
            }
        }
    }
}
