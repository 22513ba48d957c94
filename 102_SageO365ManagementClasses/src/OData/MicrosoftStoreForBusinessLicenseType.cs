/*
 * Enum of store license types, Offline (0) or Online (1), bound to service names.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("microsoftStoreForBusinessLicenseType")]
    public enum MicrosoftStoreForBusinessLicenseType
    {
        [OriginalName("offline")]
        Offline,
        [OriginalName("online")]
        Online,
    }
}
