/*
 * Enum of security levels for internet sites, mapped to camel-case service names; UserDefined is 0
 * and High is 3.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("internetSiteSecurityLevel")]
    public enum InternetSiteSecurityLevel
    {
        [OriginalName("userDefined")]
        UserDefined,
        [OriginalName("medium")]
        Medium,
        [OriginalName("mediumHigh")]
        MediumHigh,
        [OriginalName("high")]
        High,
    }
}
