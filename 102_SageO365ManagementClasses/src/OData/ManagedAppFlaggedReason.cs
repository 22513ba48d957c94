/*
 * Enum of reasons a managed app is flagged; None is 0 and RootedDevice 1.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedAppFlaggedReason")]
    public enum ManagedAppFlaggedReason
    {
        [OriginalName("none")]
        None,
        [OriginalName("rootedDevice")]
        RootedDevice,
    }
}
