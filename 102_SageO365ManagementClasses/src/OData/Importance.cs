/*
 * Enum of importance levels Low, Normal and High, numbered 0 to 2 and mapped to lowercase service
 * names.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("importance")]
    public enum Importance
    {
        [OriginalName("low")]
        Low,
        [OriginalName("normal")]
        Normal,
        [OriginalName("high")]
        High,
    }
}
