namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// RatingJapanTelevisionType
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingJapanTelevisionType")]
    public enum RatingJapanTelevisionType
    {
        
        /// <summary>
        /// Allowed
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("allAllowed")]
        AllAllowed,
        
        /// <summary>
        /// Blocked
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("allBlocked")]
        AllBlocked,
        
        /// <summary>
        /// RatingJapanAllowExplicit
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("explicitAllowed")]
        ExplicitAllowed,
    }
}
