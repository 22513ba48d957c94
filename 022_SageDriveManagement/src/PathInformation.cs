using System;
using System.Linq;
using System.IO;
using Sage.DriveManagement.Interfaces;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Sage.DriveManagement
{
    /// <summary>
    /// Splits a local or UNC path into drive, directory array, file name and network machine. All
    /// parsing runs once, in the constructor.
    /// </summary>
    [ComVisible(false)]
    public class PathInformation : IPathInformation
    {
        // These properties are private but accessed through read-only public properties.
        private string _Drive;
        private string[] _Directories;
        private string _FileName;
        private string _NetworkMachine;     // If defined, we have a network machine name

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="FullPath"></param>
        /// <param name="HasFile"></param>
         public PathInformation(string FullPath, bool HasFile)
        {
            // HasFile false forces the whole path to be read as folders even when it contains a
            // dot.
            GetPathInformation(FullPath, HasFile);
        }

        /// <summary>
        /// Drive letter that contains the file
        /// </summary>
        public string Drive
        {
            get { return _Drive; }
        }

        /// <summary>
        /// Drive without the colon at the end
        /// </summary>
        public string DriveWithoutColon
        {
            get
            {
                // Look for a colon
                int i = Drive.IndexOf(':');
                if (i > -1)
                {
                    // Return the drive minus the colon
                    return Drive.Substring(0, i);
                }
                return Drive;
            }
        }

        /// <summary>
        /// An array of directory strings
        /// </summary>
        public string[] Directories
        {
            get { return _Directories; }
        }

        /// <summary>
        /// Directories in a backslash delimited string with a beginning and trailing backslash
        /// </summary>
        public string DirectoriesToString
        {
            get
            {
                // The parser always makes at least a one-element array, so this guard mostly
                // triggers through a network path with no share.
                if (Directories == null || Directories.Length == 0)
                {
                    return string.Empty;
                }
                // For "\\srv\share\dir\" this gives "\\srv\share\dir\".
                if (_NetworkMachine != null && _NetworkMachine.Length > 0)
                {
                    // There is a Network Machine.  Add two backslashes to the beginnning
                    return "\\\\" + _NetworkMachine + "\\" + string.Join("\\", Directories) + "\\";
                }
                else
                {
                    // Just return the directory structure itself
                    return "\\" + string.Join("\\", Directories) + "\\";
                }
            }
        }

        /// <summary>
        /// Drive and directories in a backslash delimited string with no trailing backslash
        /// </summary>
        public string DriveAndDirectories_ToString
        {
            get
            {
                if (_Drive == null || _Drive.Length == 0)
                {
                    // Just return the directories
                    return DirectoriesToString;
                }
                else
                {
                    if (DirectoriesToString.Length == 0)
                    {
                        // Just return the drive
                        return _Drive;
                    }
                    else
                    {
                        // Add the directories and collapse doubled backslashes
                        return (_Drive + "\\" + DirectoriesToString).Replace("\\\\", "\\");
                    }
                }
            }
        }

        /// <summary>
        /// The filename with its extension
        /// </summary>
        public string FileNameWithExtension
        {
            get { return _FileName; }
        }

        /// <summary>
        /// Full path to the file without the trailing backslash.
        /// If this contains a network name, either "\\" or "\" may lead the Full path
        /// </summary>
        public string FullPath
        {
            get
            {
                if (DriveAndDirectories_ToString.EndsWith("\\"))
                {
                    // Already backslash terminated
                    return DriveAndDirectories_ToString + FileNameWithExtension;
                }
                else
                {
                    // Add Backslash
                    return DriveAndDirectories_ToString + "\\" + FileNameWithExtension;
                }
            }
        }

        /// <summary>
        /// FileName without the extension
        /// </summary>
        public string FileNameWithoutExtension
        {
            get
            {
                // Only the last dot counts, so "a.b.txt" gives "a.b". A name without a dot is
                // returned whole.
                int i = FileNameWithExtension.LastIndexOf('.');
                if (i > -1)
                {
                    // Return everything before the period
                    return FileNameWithExtension.Substring(0, i);
                }
                return FileNameWithExtension;
            }
        }

        public bool IsNetwork()
        {
            try
            {
                if (_NetworkMachine != null && _NetworkMachine.Length > 0)
                {
                    // Indeed it is network
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// File extension
        /// </summary>
        public string Extension
        {
            get
            {
                // For "a.tar.gz" this gives "gz". With no dot it gives an empty string.
                int i = FileNameWithExtension.LastIndexOf('.');
                if (i > -1)
                {
                    // Return the extension
                    return FileNameWithExtension.Substring(i + 1);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Private Method.  This does the actual analysis.
        /// It allows passing a filename as part of the directory structure. For example
        /// c:\\temp.jpg\test.doc is allowed without an error.  In that case, test.doc is
        /// assumed to be a filename.  If the Path does not have a trailing backslash, 
        /// the method determines if it is a file based on '.' being present.
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        private bool GetPathInformation(string Path, bool HasFile)
        {
            try
            {
                // Initialize
                _Drive = string.Empty;
                // A one-element array, not an empty one. The Dirs.Length == 2 branch replaces it
                // with an empty array.
                _Directories = new string[1];
                _FileName = string.Empty;

                // An empty path leaves every part empty and returns false. A null path throws.
                if (Path.Length > 0)
                {
                    // A path with no dot, or a path with HasFile false, gets a trailing backslash.
                    // GetFileName then yields empty and the last segment becomes a directory.
                    if (Path.IndexOf('.') == -1 || !HasFile)
                    {
                        // Add a trailing backslash to make sure we interpret it
                        // a folder
                        if (!Path.EndsWith(@"\"))
                        {
                            Path += @"\";
                        }
                    }

                    // Check for a network drive at the beginning
                    if (Path.IndexOf(@"\\") == 0)
                    {
                        // Check for the ending delimiter
                        int i = Path.IndexOf(@"\", 2);
                        if (i > -1)
                        {
                            // We have a delimited endpoint and not the default share endpoint
                            _NetworkMachine = Path.Substring(2, i - 2);
                            Path = Path.Substring(i + 1);
                        }
                        else
                        {
                            // We have no delimited endpoint.  Take hte whole path to the end
                            _NetworkMachine = Path.Substring(2);
                            Path = string.Empty;
                        }
                    }

                    // Remove all duplicate backslashes that have run amok
                    Path = Path.Replace(@"\\", @"\");

                    // Filename
                    _FileName = System.IO.Path.GetFileName(Path);

                    // Directory (no trailing backslash)
                    string PathOnly = null;
                    if (Path.Length > 0)
                    {
                        PathOnly = System.IO.Path.GetDirectoryName(Path);
                    }
                    // Drive and Directories
                    string[] Dirs = null;
                    // GetDirectoryName returns null for a root such as "C:\", so the root is kept
                    // as a single entry with its backslashes removed.
                    if (PathOnly != null)
                    {
                        Dirs = PathOnly.Split('\\');
                    }
                    else
                    {
                        // Display the "path" without the ending backslash if any
                        Dirs = new string[] { Path.Replace(@"\","") };
                    }
                    // The first segment counts as a drive only when it contains a colon. Network
                    // and relative paths fall to the else branch.
                    if (Dirs[0].Contains(':'))
                    {
                        // Drive and directories
                        _Drive = Dirs[0];
                        // HasFile is set but no file name was found, which happens when the path
                        // had a dot and a trailing backslash. The last directory segment is then
                        // taken as the file name.
                        if (HasFile && _FileName.Length == 0)
                        {
                            if (Dirs.Length > 2)
                            {
                                // True directories exist besides the drive
                                _Directories = new string[Dirs.Length - 2];
                                // For "C:\a\b.doc\" this gives Dirs {C:, a, b.doc}: directories
                                // {a}, file "b.doc".
                                Array.Copy(Dirs, 1, _Directories, 0, Dirs.Length - 2);
                                _FileName = Dirs[Dirs.Length - 1];           // Filename embedded in the path
                            }
                            else if (Dirs.Length == 2)
                            {
                                // No directories but and embedded filename
                                _Directories = new string[0];
                                _FileName = Dirs[1];           // Filename embedded in the path
                            }
                            else
                            {
                                // Directories = the drive
                                Dirs = _Directories;
                            }
                        }
                        else
                        {
                            // Parse the directories
                            _Directories = new string[Dirs.Length - 1];

                            // Just the directory structure
                            Array.Copy(Dirs, 1, _Directories, 0, Dirs.Length - 1);
                        }
                    }
                    else
                    {
                        // Just directories
                        _Directories = Dirs;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
