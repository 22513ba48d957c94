/*
 * Describes the cloud drives the dialog can mount and keeps a fixed catalogue of them. Each
 * MapDrive pairs a display name, a key name, a drive name with and without its colon, and the
 * concrete IDrive type to instantiate. MapDriveContainer builds the five-entry list once, on the
 * first read of MapDrives, and then returns that same list object to every caller.
 */
using Sage.DriveManagement.Interfaces;
using Sage.O365Management.Classes;
using Sage.OneDriveManagement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sage.FileDialog
{
    public class MapDrive : IMapDrive
    {
        public string Name { get; internal set; }
        public string KeyParamName { get; internal set; }
        public string DriveNameWithoutColon { get; internal set; }
        public string DriveName { get; internal set; }
        public Type DriveType { get; internal set; }
        public MapDrive(string name, string keyParamName, string driveName, string driveNameWithoutColon, Type driveType)
        {
            Name = name;
            KeyParamName = keyParamName;
            DriveName = driveName;
            DriveNameWithoutColon = driveNameWithoutColon;
            // Rejects any type whose interface list lacks IDrive, so a later
            // Activator.CreateInstance result can be cast to IDrive.
            if (driveType.GetInterfaces().Any(x => x == typeof(IDrive)))
                DriveType = driveType;
            else
                throw new Exception("Drive type not implement IDrive.");
        }
    }

    public class MapDriveContainer
    {
        private static List<MapDrive> _MapDrives;
        public static List<MapDrive> MapDrives
        { 
            get
            {
                // Three entries use DriveFromOneDrive and two use DriveFromO365. Entries that
                // share a type differ only in the strings they are given.
                if (_MapDrives == null)
                {
                    _MapDrives = new List<MapDrive>();
                    _MapDrives.Add(new MapDrive("OneDrive", "onedrive", "od:", "od", typeof(DriveFromOneDrive)));
                    _MapDrives.Add(new MapDrive("OneDrive General", "onedrivegeneral", "og:", "og", typeof(DriveFromOneDrive)));
                    _MapDrives.Add(new MapDrive("OneDrive documentos", "onedrivegesdoc", "ox:", "ox", typeof(DriveFromOneDrive)));
                    _MapDrives.Add(new MapDrive("Microsoft365", "office365", "sh:", "sh", typeof(DriveFromO365)));
                    _MapDrives.Add(new MapDrive("Microsoft365 documentos", "officegesdoc", "sx:", "sx", typeof(DriveFromO365)));
                }
                return _MapDrives;
            }
        
        }
    }
}
