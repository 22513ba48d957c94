/*
 * Enum of device health states reported by a partner, bound to camel-case service names by
 * OriginalName. Members take implicit values 0 to 9 in the listed order, with Unknown as 0 and the
 * default, so inserting a member renumbers all that follow.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedDevicePartnerReportedHealthState")]
    public enum ManagedDevicePartnerReportedHealthState
    {
        [OriginalName("unknown")]
        Unknown,
        [OriginalName("activated")]
        Activated,
        [OriginalName("deactivated")]
        Deactivated,
        [OriginalName("secured")]
        Secured,
        [OriginalName("lowSeverity")]
        LowSeverity,
        [OriginalName("mediumSeverity")]
        MediumSeverity,
        [OriginalName("highSeverity")]
        HighSeverity,
        [OriginalName("unresponsive")]
        Unresponsive,
        [OriginalName("compromised")]
        Compromised,
        [OriginalName("misconfigured")]
        Misconfigured,
    }
}
