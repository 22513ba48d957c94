namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Represents the possible types of responses for an event, including none, organizer, tentativelyAccepted, accepted, declined, and notResponded.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("responseType")]
    public enum ResponseType
    {
        
        /// <summary>
        /// None is 0 and differs from NotResponded, which is 5. An unset field reads as None, not
        /// as a missing reply.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("none")]
        None,
        
        [Microsoft.OData.Client.OriginalNameAttribute("organizer")]
        Organizer,
        
        [Microsoft.OData.Client.OriginalNameAttribute("tentativelyAccepted")]
        TentativelyAccepted,
        
        [Microsoft.OData.Client.OriginalNameAttribute("accepted")]
        Accepted,
        
        [Microsoft.OData.Client.OriginalNameAttribute("declined")]
        Declined,
        
        [Microsoft.OData.Client.OriginalNameAttribute("notResponded")]
        NotResponded,
    }
}
