/*
 * Enum of pre-shared key encoding methods; OriginalName maps each member to its service name, so
 * UtF8 is read and written as "utF8".
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("firewallPreSharedKeyEncodingMethodType")]
    public enum FirewallPreSharedKeyEncodingMethodType
    {
        [OriginalName("deviceDefault")]
        DeviceDefault,
        [OriginalName("none")]
        None,
        [OriginalName("utF8")]
        UtF8,
    }
}
