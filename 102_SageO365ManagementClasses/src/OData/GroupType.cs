/*
 * Enum of group kinds mapped to service names; UnifiedGroups is 0, AzureAD 1, UnknownFutureValue
 * 2.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("groupType")]
    public enum GroupType
    {
        [OriginalName("unifiedGroups")]
        UnifiedGroups,
        [OriginalName("azureAD")]
        AzureAD,
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue,
    }
}
