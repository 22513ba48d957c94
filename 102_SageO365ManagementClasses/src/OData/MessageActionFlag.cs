/*
 * Enum of message action flags mapped to service names; Any is 0 and Review 10.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("messageActionFlag")]
    public enum MessageActionFlag
    {
        /// <summary>
        /// Despite the name, there is no Flags attribute and values run 0 to 10 in sequence, so one
        /// value holds a single action.
        /// </summary>
        [OriginalName("any")]
        Any,
        [OriginalName("call")]
        Call,
        [OriginalName("doNotForward")]
        DoNotForward,
        [OriginalName("followUp")]
        FollowUp,
        [OriginalName("fyi")]
        Fyi,
        [OriginalName("forward")]
        Forward,
        [OriginalName("noResponseNecessary")]
        NoResponseNecessary,
        [OriginalName("read")]
        Read,
        [OriginalName("reply")]
        Reply,
        [OriginalName("replyToAll")]
        ReplyToAll,
        [OriginalName("review")]
        Review,
    }
}
