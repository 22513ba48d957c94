/*
 * States whether automatic replies are off, always on or scheduled. Disabled is zero, so an unset
 * value reads as Disabled and serializes as disabled.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Status of automatic replies
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("automaticRepliesStatus")]
    public enum AutomaticRepliesStatus
    {

        [Microsoft.OData.Client.OriginalNameAttribute("disabled")]
        Disabled = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("alwaysEnabled")]
        AlwaysEnabled = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("scheduled")]
        Scheduled = 2,
    }
}
