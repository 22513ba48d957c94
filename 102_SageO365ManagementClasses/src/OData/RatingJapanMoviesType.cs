namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// RatingJapanMoviesType
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingJapanMoviesType")]
    public enum RatingJapanMoviesType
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
        /// Maximum age of the content is 15
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove15")]
        AgesAbove15,
        
        /// <summary>
        /// Maximum age of the content is 18
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove18")]
        AgesAbove18,
    }
}
