/*
 * Enum of when managed app data is encrypted, bound to service names; UseDeviceSettings is 0, so
 * it is the default, and WhenDeviceLocked is 3.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedAppDataEncryptionType")]
    public enum ManagedAppDataEncryptionType
    {
        [OriginalName("useDeviceSettings")]
        UseDeviceSettings,
        [OriginalName("afterDeviceRestart")]
        AfterDeviceRestart,
        [OriginalName("whenDeviceLockedExceptOpenFiles")]
        WhenDeviceLockedExceptOpenFiles,
        [OriginalName("whenDeviceLocked")]
        WhenDeviceLocked,
    }
}
