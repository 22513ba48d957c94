/*
 * Ranks how serious an alert is. Values rise from Informational at 1 to High at 4, so numeric
 * comparisons among those four follow severity order.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Identifies the seriousness of an alert. 
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("alertSeverity")]
    public enum AlertSeverity
    {
        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("informational")]
        Informational = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("low")]
        Low = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("medium")]
        Medium = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("high")]
        High = 4,

        /// <summary>
        /// At 127, well above the ranked values, so a check such as severity &gt;= High also
        /// matches UnknownFutureValue.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
