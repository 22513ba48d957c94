// Stand-in for the third-party shell browser controls (Jam.Shell), which no package serves: the
// special folders a shell control can be rooted at. Names that differ between versions of the
// library (MyComputer/Computer, MyDesktop/Desktop, Library/Libraries) stand for the same folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jam.Shell
{
    public enum ShellFolder
    {
        None,
        Desktop,
        MyDesktop = Desktop,
        Computer,
        MyComputer = Computer,
        MyDocuments,
        Network,
        Libraries,
        Library = Libraries,
        FileSystemFolder,
        AllFolders
    }

    /// <summary>
    /// Where a folder of the shell name space lies and what it holds, read from the file system.
    /// </summary>
    internal static class ShellNameSpace
    {
        /// <summary>The folder on disk, or null for a virtual folder (Computer, Libraries, Network).</summary>
        internal static string PathOf(ShellFolder folder, string fileSystemFolder)
        {
            switch (folder)
            {
                case ShellFolder.Desktop: return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                case ShellFolder.MyDocuments: return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                case ShellFolder.FileSystemFolder: return fileSystemFolder;
                default: return null;
            }
        }

        internal static string TextOf(ShellFolder folder, string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                string name = System.IO.Path.GetFileName(path.TrimEnd('\\', '/'));
                return string.IsNullOrEmpty(name) ? path : name;
            }
            return folder.ToString();
        }

        /// <summary>The folders a folder holds: drives for Computer, the user's libraries, subfolders on disk.</summary>
        internal static List<string> Folders(ShellFolder folder, string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                try { return Directory.GetDirectories(path).OrderBy(x => x, StringComparer.CurrentCultureIgnoreCase).ToList(); }
                catch (Exception) { return new List<string>(); }
            }
            switch (folder)
            {
                case ShellFolder.Computer:
                    return DriveInfo.GetDrives().Where(d => d.IsReady).Select(d => d.Name).ToList();
                case ShellFolder.Libraries:
                    return new[] { Environment.SpecialFolder.Personal, Environment.SpecialFolder.MyMusic, Environment.SpecialFolder.MyPictures, Environment.SpecialFolder.MyVideos }
                        .Select(Environment.GetFolderPath).Where(x => !string.IsNullOrEmpty(x) && Directory.Exists(x)).Distinct().ToList();
                default:
                    // The network neighbourhood is not browsed: it shows no entries.
                    return new List<string>();
            }
        }

        internal static List<string> Files(string path)
        {
            if (string.IsNullOrEmpty(path)) { return new List<string>(); }
            try { return Directory.GetFiles(path).OrderBy(x => x, StringComparer.CurrentCultureIgnoreCase).ToList(); }
            catch (Exception) { return new List<string>(); }
        }
    }

    /// <summary>
    /// The identity of a shell item: its path and, for a special folder, which one it is.
    /// </summary>
    public class ItemIdList
    {
        public ItemIdList(string path, ShellFolder specialFolder)
        {
            Path = path;
            SpecialFolder = specialFolder;
        }

        public string Path { get; }

        public ShellFolder SpecialFolder { get; }

        public bool IsSpecialFolder(ShellFolder folder)
        {
            return SpecialFolder == folder && folder != ShellFolder.None && folder != ShellFolder.FileSystemFolder;
        }
    }

    /// <summary>A shell command invoked on the selection ("delete").</summary>
    public struct ShellCommand
    {
        private readonly string _verb;

        public ShellCommand(string verb) { _verb = verb; }

        public static implicit operator ShellCommand(string verb) { return new ShellCommand(verb); }

        public static implicit operator string(ShellCommand command) { return command._verb; }

        public override string ToString() { return _verb; }
    }

    /// <summary>Several roots for a tree (kept for the designer; the stand-in shows one root).</summary>
    public class MultipleRoots
    {
    }
}
