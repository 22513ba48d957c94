using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Sage.FileDialog.Helpers
{
    /// <summary>
    /// Path and drive rules of the file dialog: allowed-drive lists, cloud drive prefixes
    /// (MapDriveContainer), system drives, UNC paths, and quiet clean-up of temporary files.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// The allowed drives as the launcher receives them (a comma or semicolon separated
        /// string, or an array), as prefixes without colon or backslash: "C:\" gives "C".
        /// </summary>
        public static List<string> ParseDrives_(object drives)
        {
            IEnumerable<object> items;
            if (drives == null) { items = new object[0]; }
            else if (drives is string) { items = ((string)drives).Split(',', ';'); }
            else if (drives is IEnumerable) { items = ((IEnumerable)drives).Cast<object>(); }
            else { items = new[] { drives }; }

            return items.Where(x => x != null)
                        .Select(x => x.ToString().Trim().TrimEnd('\\').TrimEnd(':').Trim())
                        .Where(x => x.Length > 0)
                        .Distinct(StringComparer.InvariantCultureIgnoreCase)
                        .ToList();
        }

        /// <summary>
        /// True when the drive part of the path ("od" of "od:\files", or the whole text when it
        /// has no colon) is the prefix of a mapped cloud drive.
        /// </summary>
        public static bool IsCloudDrive(string path)
        {
            return GetMapDrive(path) != null;
        }

        /// <summary>
        /// The root path of a cloud drive prefix: "od" gives "OD:\". Other text gets ":\" added.
        /// </summary>
        public static string ParseDrive(string drive)
        {
            MapDrive mapDrive = GetMapDrive(drive);
            string name = mapDrive != null ? mapDrive.DriveName : (drive ?? "").Trim().TrimEnd('\\').TrimEnd(':') + ":";
            return name + "\\";
        }

        /// <summary>
        /// A path in one form for comparing: trimmed, "/" read as "\", doubled backslashes
        /// collapsed (the leading "\\" of a UNC path stays) and a bare drive "C:" given its root.
        /// </summary>
        public static string ParsePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) { return path; }
            path = path.Trim().Replace('/', '\\');
            string prefix = path.StartsWith(@"\\") ? @"\\" : "";
            path = path.Substring(prefix.Length);
            while (path.Contains(@"\\")) { path = path.Replace(@"\\", @"\"); }
            path = prefix + path;
            if (path.Length == 2 && path[1] == ':') { path += "\\"; }
            return path;
        }

        /// <summary>
        /// A network path such as "\\server\share\x.txt".
        /// </summary>
        public static bool IsUNC(string path)
        {
            return !string.IsNullOrWhiteSpace(path) && path.Trim().Replace('/', '\\').StartsWith(@"\\");
        }

        /// <summary>
        /// The root of a drive ("C:", "C:\", "od:\"), not a folder inside it.
        /// </summary>
        public static bool IsDrive(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || IsUNC(path)) { return false; }
            string p = path.Trim().TrimEnd('\\', '/');
            int colon = p.IndexOf(':');
            return colon > 0 && colon == p.Length - 1;
        }

        /// <summary>
        /// A path on one of the cloud drives the dialog has loaded (StaticObjects.DriveList).
        /// </summary>
        public static bool IsCloudFolder(string path)
        {
            return !string.IsNullOrWhiteSpace(path) && StaticObjects.GetIDriveByPath(path) != null;
        }

        /// <summary>
        /// The entries of the allowed list that are drives of this machine; null for no list.
        /// </summary>
        public static List<string> GetSystemDrives(List<string> allowedDrives)
        {
            if (allowedDrives == null) { return null; }
            List<string> systemDrives = SystemDriveNames();
            return allowedDrives.Where(x => systemDrives.Any(d => string.Compare(d, (x ?? "").TrimEnd('\\').TrimEnd(':'), true) == 0)).ToList();
        }

        /// <summary>
        /// Adds to the allowed list every drive of this machine it does not hold yet.
        /// </summary>
        public static void AddSystemDrives(List<string> allowedDrives)
        {
            if (allowedDrives == null) { return; }
            foreach (string drive in SystemDriveNames())
            {
                if (!allowedDrives.Any(x => string.Compare((x ?? "").TrimEnd('\\').TrimEnd(':'), drive, true) == 0))
                {
                    allowedDrives.Add(drive);
                }
            }
        }

        /// <summary>
        /// Deletes a file if it is there; a failure is ignored (clean-up of temporary files).
        /// </summary>
        public static void FileDelete(string path)
        {
            try
            {
                if (File.Exists(path)) { File.Delete(path); }
            }
            catch { }
        }

        /// <summary>
        /// Deletes a folder if it is there; a failure is ignored (clean-up of temporary folders).
        /// </summary>
        public static void DirectoryDelete(string path, bool recursive)
        {
            try
            {
                if (Directory.Exists(path)) { Directory.Delete(path, recursive); }
            }
            catch { }
        }

        private static MapDrive GetMapDrive(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) { return null; }
            string drive = path.Trim().Split(':')[0].TrimEnd('\\');
            return MapDriveContainer.MapDrives.FirstOrDefault(x => string.Compare(x.DriveNameWithoutColon, drive, true) == 0);
        }

        /// <summary>
        /// This machine's drives without colon or backslash ("C"); "/" on a Unix file system.
        /// </summary>
        private static List<string> SystemDriveNames()
        {
            return DriveInfo.GetDrives()
                            .Select(d => d.Name.Length > 1 ? d.Name.TrimEnd('\\').TrimEnd(':') : d.Name)
                            .Where(x => x.Length > 0)
                            .Distinct(StringComparer.InvariantCultureIgnoreCase)
                            .ToList();
        }
    }
}
