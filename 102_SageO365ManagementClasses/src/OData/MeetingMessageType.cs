/*
 * Enum of meeting message kinds mapped to service names; None is 0 and the default, and the
 * remaining members take 1 to 5.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("meetingMessageType")]
    public enum MeetingMessageType
    {
        [OriginalName("none")]
        None,
        [OriginalName("meetingRequest")]
        MeetingRequest,
        [OriginalName("meetingCancelled")]
        MeetingCancelled,
        [OriginalName("meetingAccepted")]
        MeetingAccepted,
        /// <summary>
        /// The member name and its OriginalName share the same spelling, so the service string must
        /// match it exactly for conversion to work.
        /// </summary>
        [OriginalName("meetingTenativelyAccepted")]
        MeetingTenativelyAccepted,
        [OriginalName("meetingDeclined")]
        MeetingDeclined,
    }
}
