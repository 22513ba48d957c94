/*
 * Enum of the sources a location's unique id comes from, mapped to service names; Unknown is 0 and
 * Bing is 4.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("locationUniqueIdType")]
    public enum LocationUniqueIdType
    {
        [OriginalName("unknown")]
        Unknown,
        [OriginalName("locationStore")]
        LocationStore,
        [OriginalName("directory")]
        Directory,
        [OriginalName("private")]
        Private,
        [OriginalName("bing")]
        Bing,
    }
}
