/*
 * Enum of data transfer levels for managed apps, mapped to service names; AllApps is 0 and None is
 * 2.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedAppDataTransferLevel")]
    public enum ManagedAppDataTransferLevel
    {
        [OriginalName("allApps")]
        AllApps,
        [OriginalName("managedApps")]
        ManagedApps,
        [OriginalName("none")]
        None,
    }
}
