namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// RatingFranceTelevisionType
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingFranceTelevisionType")]
    public enum RatingFranceTelevisionType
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
        /// Maximum age of the content is 10
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove10")]
        AgesAbove10,
        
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
        /// Maximum age of the content is 18
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove18")]
        AgesAbove18,
    }
}
