namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating Movies for New Zealand
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingNewZealandMoviesType")]
    public enum RatingNewZealandMoviesType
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
        /// Mature audience only
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mature")]
        Mature,
        
        /// <summary>
        /// Maximum age of the content is 13
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove13")]
        AgesAbove13,
        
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
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove18")]
        AgesAbove18,
        
        /// <summary>
        /// Restricted
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("restricted")]
        Restricted,
        
        /// <summary>
        /// RatingNewZealandAgesAboveRestricted
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove16Restricted")]
        AgesAbove16Restricted,
    }
}
