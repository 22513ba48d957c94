/*
 * Enum of content rating levels with service names from OriginalName; Moderate is 0 and the
 * default, UnknownFutureValue is 2.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("giphyRatingType")]
    public enum GiphyRatingType
    {
        [OriginalName("moderate")]
        Moderate,
        [OriginalName("strict")]
        Strict,
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue,
    }
}
