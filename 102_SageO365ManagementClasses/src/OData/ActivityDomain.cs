/*
 * Classifies user activity as work, personal, unrestricted or unknown. Each OriginalNameAttribute
 * gives the name the OData client reads and writes instead of the C# member name.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// User activity
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("activityDomain")]
    public enum ActivityDomain
    {

        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("work")]
        Work = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("personal")]
        Personal = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("unrestricted")]
        Unrestricted = 3,
    }
}
