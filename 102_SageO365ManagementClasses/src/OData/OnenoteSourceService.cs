/*
 * Enum of OneNote source services bound to PascalCase service names; Unknown is 0 and the default.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("onenoteSourceService")]
    public enum OnenoteSourceService
    {
        [OriginalName("Unknown")]
        Unknown,
        [OriginalName("OneDrive")]
        OneDrive,
        [OriginalName("OneDriveForBusiness")]
        OneDriveForBusiness,
        [OriginalName("OnPremOneDriveForBusiness")]
        OnPremOneDriveForBusiness,
    }
}
