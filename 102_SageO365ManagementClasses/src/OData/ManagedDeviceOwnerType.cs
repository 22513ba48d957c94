/*
 * Enum of managed device ownership mapped to service names; Unknown is 0 and the default, then
 * Company and Personal.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedDeviceOwnerType")]
    public enum ManagedDeviceOwnerType
    {
        [OriginalName("unknown")]
        Unknown,
        [OriginalName("company")]
        Company,
        [OriginalName("personal")]
        Personal,
    }
}
