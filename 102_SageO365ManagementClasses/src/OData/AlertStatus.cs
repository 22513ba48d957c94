/*
 * Names the stages of an alert's life cycle. Each OriginalNameAttribute maps a member to the
 * camelCase string the service uses.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Identifies the current stage in the alert life cycle
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("alertStatus")]
    public enum AlertStatus
    {

        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("newAlert")]
        NewAlert = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("inProgress")]
        InProgress = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("resolved")]
        Resolved = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("dismissed")]
        Dismissed = 4,

        /// <summary>
        /// Numbered 127 rather than 5, so it stays apart from the stage values 0 to 4 and must be
        /// handled separately in any numeric range check.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
