/*
 * Names the six recurrence pattern kinds, numbered 0 to 5 in declaration order, each mapped by its
 * attribute to the service's camelCase string.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Recurrence pattern type
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("recurrencePatternType")]
    public enum RecurrencePatternType
    {
        
        [Microsoft.OData.Client.OriginalNameAttribute("daily")]
        Daily,
        
        [Microsoft.OData.Client.OriginalNameAttribute("weekly")]
        Weekly,
        
        [Microsoft.OData.Client.OriginalNameAttribute("absoluteMonthly")]
        AbsoluteMonthly,
        
        /// <summary>
        /// The attribute string, not the member name, sets the value exchanged with the service, so
        /// renaming the member alone changes nothing on the wire.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("relativeMonthly")]
        RelativeMonthly,
        
        [Microsoft.OData.Client.OriginalNameAttribute("absoluteYearly")]
        AbsoluteYearly,
        
        [Microsoft.OData.Client.OriginalNameAttribute("relativeYearly")]
        RelativeYearly,
    }
}
