/*
 * Enum of app publishing states mapped to service names; NotPublished is 0, Processing 1 and
 * Published 2.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("mobileAppPublishingState")]
    public enum MobileAppPublishingState
    {
        [OriginalName("notPublished")]
        NotPublished,
        [OriginalName("processing")]
        Processing,
        [OriginalName("published")]
        Published,
    }
}
