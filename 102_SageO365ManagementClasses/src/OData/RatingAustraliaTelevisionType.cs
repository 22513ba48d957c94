namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating for Australia Television
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingAustraliaTelevisionType")]
    public enum RatingAustraliaTelevisionType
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
        /// Preschoolers content
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("preschoolers")]
        Preschoolers,
        
        /// <summary>
        /// Children content
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("children")]
        Children,
        
        /// <summary>
        /// General content
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("general")]
        General,
        
        /// <summary>
        /// Parental Guidance Recommended
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("parentalGuidance")]
        ParentalGuidance,
        
        /// <summary>
        /// Mature content
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mature")]
        Mature,
        
        /// <summary>
        /// Maximum age of the content is 15
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove15")]
        AgesAbove15,
        
        /// <summary>
        /// Maximum age of the content is 15 with Adult Violence
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove15AdultViolence")]
        AgesAbove15AdultViolence,
    }
}
