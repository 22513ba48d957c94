namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Possible values for required password complexity
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("requiredPasswordType")]
    public enum RequiredPasswordType
    {
        
        /// <summary>
        /// Device default value, no intent.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("deviceDefault")]
        DeviceDefault,
        
        /// <summary>
        /// Alphanumeric
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("alphanumeric")]
        Alphanumeric,
        
        /// <summary>
        /// Numeric
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("numeric")]
        Numeric,
    }
}
