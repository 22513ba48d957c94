namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating for New Zealand Television
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingNewZealandTelevisionType")]
    public enum RatingNewZealandTelevisionType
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
        /// General
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("general")]
        General,
        
        /// <summary>
        /// Parental Guidance Recommended
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("parentalGuidance")]
        ParentalGuidance,
        
        /// <summary>
        /// Adult audience only
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("adults")]
        Adults,
    }
}
