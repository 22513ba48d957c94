namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingAppsType")]
    public enum RatingAppsType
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
        /// Maximum age of the content is 4
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove4")]
        AgesAbove4,
        
        /// <summary>
        /// Maximum age of the content is 9
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove9")]
        AgesAbove9,
        
        /// <summary>
        /// Maximum age of the content is 12
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove12")]
        AgesAbove12,
        
        /// <summary>
        /// Maximum age of the content is 17
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("agesAbove17")]
        AgesAbove17,
    }
}
