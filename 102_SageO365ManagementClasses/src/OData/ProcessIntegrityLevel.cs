namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// The integrity (permission) level of the process.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("processIntegrityLevel")]
    public enum ProcessIntegrityLevel
    {
        
        /// <summary>
        /// Unknown integrity level.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown,
        
        /// <summary>
        /// Untrusted integrity level.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("untrusted")]
        Untrusted,
        
        /// <summary>
        /// Low integrity level.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("low")]
        Low,
        
        /// <summary>
        /// Medium integrity level.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("medium")]
        Medium,
        
        /// <summary>
        /// High integrity level.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("high")]
        High,
        
        /// <summary>
        /// System integrity level.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("system")]
        System,
        
        /// <summary>
        /// Evolvable enumeration sentinel value. Do not use.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
