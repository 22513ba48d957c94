/*
 * Enum of clipboard sharing levels for managed apps, mapped to service names; AllApps is 0 and
 * Blocked is 3.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedAppClipboardSharingLevel")]
    public enum ManagedAppClipboardSharingLevel
    {
        [OriginalName("allApps")]
        AllApps,
        [OriginalName("managedAppsWithPasteIn")]
        ManagedAppsWithPasteIn,
        [OriginalName("managedApps")]
        ManagedApps,
        [OriginalName("blocked")]
        Blocked,
    }
}
