namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating for Canada Television
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingCanadaTelevisionType")]
    public enum RatingCanadaTelevisionType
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
        /// Children content
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("children")]
        Children,
        
        /// <summary>
        /// Maximum age of the content is 8
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("childrenAbove8")]
        ChildrenAbove8,
        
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
        /// Maximum age of the content is 14
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove14")]
        AgesAbove14,
        
        /// <summary>
        /// Maximum age of the content is 18
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove18")]
        AgesAbove18,
    }
}
