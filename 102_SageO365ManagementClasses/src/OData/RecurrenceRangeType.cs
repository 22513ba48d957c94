namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// EndDate is 0, so an unset range type reads as repeating until an end date rather than
    /// forever.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("recurrenceRangeType")]
    public enum RecurrenceRangeType
    {
        
        /// <summary>
        /// Event will repeat until the specified end date (recurrance_range.endDate attribute).
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("endDate")]
        EndDate,
        
        /// <summary>
        /// Event will repeat forever.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("noEnd")]
        NoEnd,
        
        /// <summary>
        /// Event will repeat for a specified number of times (recurrence_range.numberOfOccurrences)
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("numbered")]
        Numbered,
    }
}
