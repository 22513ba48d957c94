using Sage.DriveManagement.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Sage.FileDialog
{
    [ComVisible(false)]
    public static class StaticObjects
    {
        /// <summary>
        /// Created on first read of DriveList. Assigning null resets it, and the next read gives a
        /// new empty list.
        /// </summary>
        private static List<IDrive> _DriveList;
        /// <summary>
        /// Public mutable field that any caller may replace.
        /// </summary>
        public static Dictionary<string, string> _FileDictionary;
        /// <summary>
        /// Internal list of drives.
        /// </summary>
        public static List<IDrive> DriveList
        {
            get
            {
                if (_DriveList == null)
                {
                    _DriveList = new List<IDrive>();
                }
                return _DriveList;
            }
            set
            {
                _DriveList = value;
            }
        }

        /// <summary>
        /// Get drive by its name.
        /// </summary>
        /// <param name="Name">Name of the drive within the list that is to be returned as a drive.</param>
        /// <returns>Object with drive information.</returns>
        public static IDrive GetIDriveByName(string Name)
        {
            try
            {
                // The match is case-sensitive, so "onedrive" does not find "OneDrive". Returns
                // null when no drive matches.
                return DriveList.FirstOrDefault(p => string.Compare(Name, p.Name, false) == 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get drive by its absolute path (e.g.: h:).
        /// </summary>
        /// <param name="Drive">Path containing the drive that is to be returned.</param>
        /// <returns>Object with drive information.</returns>
        public static IDrive GetIDriveByDrive(string Drive)
        {
            try
            {
                    // Expects the colon form, e.g. "od:". Case-sensitive and returns null on no
                    // match.
                    return DriveList.FirstOrDefault(p => string.Compare(Drive, p.DriveName, false) == 0);                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get drive by the part of the path before the colon (e.g.: od:\files).
        /// </summary>
        /// <param name="Path">Path to the drive that is to be returned.</param>
        /// <returns>Object with drive information.</returns>
        public static IDrive GetIDriveByPath(string Path)
        {
            try
            {
                // Example: "od:\files" gives "od", which is looked up as "od:". A path with no
                // colon keeps the whole string, e.g. "files" becomes "files:". A null Path throws
                // NullReferenceException.
                string[] Result = Path.Split(':');
                // A path that starts with ":" gives an empty first part and returns null.
                if (Result[0].Length > 0)
                {
                    return GetIDriveByDrive(Result[0] + ":");
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void AddDrives(string[] drives)
        {
            // A null array throws from ToList before the null check in the list overload is
            // reached.
            AddDrives(drives.ToList());
        }

        /// <summary>
        /// Each entry is a prefix without colon, e.g. "od". The match ignores case, and unknown
        /// prefixes are skipped silently.
        /// </summary>
        public static void AddDrives(List<string> drives)
        {
            try
            {
                if (drives is not null)
                {
                    drives.ForEach(drive => {
                        var mapInfo = MapDriveContainer.MapDrives.Where(x => string.Compare(drive, x.DriveNameWithoutColon, true) == 0).FirstOrDefault();
                        if (mapInfo is not null)
                        {
                            // Relies on DriveType having a constructor that takes the MapDrive.
                            // Without one, Activator throws MissingMethodException.
                            IDrive driveInstance = (IDrive)Activator.CreateInstance(mapInfo.DriveType, new object[] {mapInfo });
                            if (driveInstance is not null)
                            {
                                driveInstance.Allowed = true;
                                // Drives already in the list are not added again, so calling this
                                // twice with the same prefixes is harmless. The instance just
                                // created is then discarded, but its Allowed flag has already been
                                // set.
                                if (!DriveList.Where(x => x.DriveName == driveInstance.DriveName).Any())
                                        DriveList.Add(driveInstance);
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get drive credentials.
        /// </summary>
        /// <returns>Drive credentials.</returns>
        public static ICredentials[] DriveCredentials()
        {
            try
            {
                // Returns null, not an empty array, when no drives are loaded. When drives exist
                // but none has credentials, returns an empty array.
                if (DriveList.Count > 0)
                {
                    List<ICredentials> XResult = new List<ICredentials>();
                    foreach (IDrive XDrive in DriveList)
                    {
                        if (XDrive.Credentials != null)
                        {
                            XResult.Add(XDrive.Credentials);
                        }
                    }
                    return XResult.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
    }
}
