namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// RatingUnitedKingdomMoviesType
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingUnitedKingdomMoviesType")]
    public enum RatingUnitedKingdomMoviesType
    {
        
        /// <summary>
        /// All movies are allowed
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
        /// UK Universal especially for children
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("universalChildren")]
        UniversalChildren,
        
        /// <summary>
        /// Parental Guidance Recommended
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("parentalGuidance")]
        ParentalGuidance,
        
        /// <summary>
        /// Maximum age of the content is 12 on video
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove12Video")]
        AgesAbove12Video,
        
        /// <summary>
        /// Maximum age of the content is 12 on cinema
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove12Cinema")]
        AgesAbove12Cinema,
        
        /// <summary>
        /// Maximum age of the content is 15
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove15")]
        AgesAbove15,
        
        /// <summary>
        /// Maximum age of the content is 18
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("adults")]
        Adults,
    }
}
