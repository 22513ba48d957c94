/*
 * Holds the naming values for one mapped drive and the type that implements it. The constructor
 * copies the names as given; for example, ContextMenuForm passes driveName "sh:" and
 * driveNameWithoutColon "sh". It throws unless driveType implements IDrive, directly or through an
 * inherited interface list.
 */
using System;
using System.Linq;
using Sage.DriveManagement.Interfaces;

namespace Sage.O365Forms.UI
{
    public class MapDrive: IMapDrive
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

            if (driveType.GetInterfaces().Any(x => x == typeof(IDrive)))
            {
                DriveType = driveType;
            }
            else
            {
                throw new Exception("Drive type not implement IDrive.");
            }
        }
    }

}
