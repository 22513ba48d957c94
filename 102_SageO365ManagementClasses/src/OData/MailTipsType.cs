/*
 * Flags enum of mail tip kinds, so several can be requested in one value; each member is bound to
 * its camel-case service name by OriginalName.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    /// <summary>
    /// Flags lets members combine with bitwise OR; each is a distinct power of two from 1 to 512,
    /// so AutomaticReplies | CustomMailTip is 1 + 4 = 5, and there is no named zero member.
    /// </summary>
    [System.Flags()]
    [OriginalName("mailTipsType")]
    public enum MailTipsType
    {
        [OriginalName("automaticReplies")]
        AutomaticReplies = 1,
        [OriginalName("mailboxFullStatus")]
        MailboxFullStatus = 2,
        [OriginalName("customMailTip")]
        CustomMailTip = 4,
        [OriginalName("externalMemberCount")]
        ExternalMemberCount = 8,
        [OriginalName("totalMemberCount")]
        TotalMemberCount = 16,
        [OriginalName("maxMessageSize")]
        MaxMessageSize = 32,
        [OriginalName("deliveryRestriction")]
        DeliveryRestriction = 64,
        [OriginalName("moderationStatus")]
        ModerationStatus = 128,
        [OriginalName("recipientScope")]
        RecipientScope = 256,
        [OriginalName("recipientSuggestions")]
        RecipientSuggestions = 512,
    }
}
