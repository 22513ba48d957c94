/*
 * Enum of follow-up flag states tied to service names by OriginalName; NotFlagged is value 0, the
 * default.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("followupFlagStatus")]
    public enum FollowupFlagStatus
    {
        [OriginalName("notFlagged")]
        NotFlagged,
        [OriginalName("complete")]
        Complete,
        [OriginalName("flagged")]
        Flagged,
    }
}
