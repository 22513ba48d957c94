/*
 * Enum of managed app data storage locations mapped to service names.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedAppDataStorageLocation")]
    public enum ManagedAppDataStorageLocation
    {
        [OriginalName("oneDriveForBusiness")]
        OneDriveForBusiness = 1,
        [OriginalName("sharePoint")]
        SharePoint = 2,
        /// <summary>
        /// LocalStorage is 6; no member is 0, so a default value has no name.
        /// </summary>
        [OriginalName("localStorage")]
        LocalStorage = 6,
    }
}
