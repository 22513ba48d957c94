/*
 * Sets how data may pass between the personal and work profiles on Android: prevent any, allow
 * personal to work, or no restrictions. DeviceDefault is the zero value, so an unset field takes
 * it.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Defines the set of methods available for data sharing
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("androidWorkProfileCrossProfileDataSharingType")]
    public enum AndroidWorkProfileCrossProfileDataSharingType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("deviceDefault")]
        DeviceDefault = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("preventAny")]
        PreventAny = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("allowPersonalToWork")]
        AllowPersonalToWork = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("noRestrictions")]
        NoRestrictions = 3,
    }
}
