namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Transport rule recipient scope. None = The rule does not apply to messages sent or received by anyone. Internal = The rule applies to messages sent or received by people inside your organization. External = The rule applies to messages sent or received by people outside your organization. ExternalPartner = The rule applies to messages sent or received by external partners in your organization. ExternalNonPartner = The rule applies to messages sent or received by people outside your organization that aren't partners.
    /// </summary>
    [System.Flags()]
    [Microsoft.OData.Client.OriginalNameAttribute("recipientScopeType")]
    public enum RecipientScopeType
    {
        
        /// <summary>
        /// This is a flags enum, so each scope is its own bit and scopes combine. For example,
        /// Internal | External is 3 and Internal | ExternalPartner | ExternalNonPartner is 13. None
        /// is 0 and sets no bit.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("none")]
        None = 0,
        
        [Microsoft.OData.Client.OriginalNameAttribute("internal")]
        Internal = 1,
        
        [Microsoft.OData.Client.OriginalNameAttribute("external")]
        External = 2,
        
        [Microsoft.OData.Client.OriginalNameAttribute("externalPartner")]
        ExternalPartner = 4,
        
        [Microsoft.OData.Client.OriginalNameAttribute("externalNonPartner")]
        ExternalNonPartner = 8,
    }
}
