namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Represents a physical address type such as home, business, or other.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("physicalAddressType")]
    public enum PhysicalAddressType
    {
        
        /// <summary>
        /// Unknown is declared first, so it is 0 and is the value of any field left unset.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown,
        
        [Microsoft.OData.Client.OriginalNameAttribute("home")]
        Home,
        
        [Microsoft.OData.Client.OriginalNameAttribute("business")]
        Business,
        
        [Microsoft.OData.Client.OriginalNameAttribute("other")]
        Other,
    }
}
