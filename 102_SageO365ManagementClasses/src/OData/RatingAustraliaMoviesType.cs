namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating Movies for Australia
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingAustraliaMoviesType")]
    public enum RatingAustraliaMoviesType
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
        /// Mature
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mature")]
        Mature,
        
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
