namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating for Germany Television
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingGermanyTelevisionType")]
    public enum RatingGermanyTelevisionType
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
        /// General content
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("general")]
        General,
        
        /// <summary>
        /// Maximum age of the content is 6
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove6")]
        AgesAbove6,
        
        /// <summary>
        /// Maximum age of the content is 12
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove12")]
        AgesAbove12,
        
        /// <summary>
        /// Maximum age of the content is 16
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove16")]
        AgesAbove16,
        
        /// <summary>
        /// Adults only
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("adults")]
        Adults,
    }
}
