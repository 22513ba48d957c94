namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// RatingIrelandMoviesType
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingIrelandMoviesType")]
    public enum RatingIrelandMoviesType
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
        /// Maximum age of the content is 12A
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove12")]
        AgesAbove12,
        
        /// <summary>
        /// Maximum age of the content is 15
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove15")]
        AgesAbove15,
        
        /// <summary>
        /// Maximum age of the content is 16
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove16")]
        AgesAbove16,
        
        /// <summary>
        /// Maximum age of the content is 18
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("adults")]
        Adults,
    }
}
