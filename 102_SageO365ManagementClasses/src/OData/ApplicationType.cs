/*
 * Picks universal or desktop applications. No member is zero, so a default-initialized field of
 * this type holds a value outside the named members.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Application selection type
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("applicationType")]
    public enum ApplicationType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("universal")]
        Universal = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("desktop")]
        Desktop = 2,
    }
}
