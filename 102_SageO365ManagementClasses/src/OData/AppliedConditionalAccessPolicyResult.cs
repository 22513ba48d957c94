/*
 * Reports the outcome of applying a conditional access policy. UnknownFutureValue is 5, right
 * after Unknown at 4, not the 127 used in the alert enums. Success is the zero value, so an unset
 * field reads as Success.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Indicates the result of the CA policy
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("appliedConditionalAccessPolicyResult")]
    public enum AppliedConditionalAccessPolicyResult
    {

        [Microsoft.OData.Client.OriginalNameAttribute("success")]
        Success = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("failure")]
        Failure = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("notApplied")]
        NotApplied = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("notEnabled")]
        NotEnabled = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown = 4,

        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue = 5,
    }
}
