namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// RatingIrelandTelevisionType
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingIrelandTelevisionType")]
    public enum RatingIrelandTelevisionType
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
        /// Children
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("children")]
        Children,
        
        /// <summary>
        /// Young Adults
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("youngAdults")]
        YoungAdults,
        
        /// <summary>
        /// Parental Supervision Recommended
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("parentalSupervision")]
        ParentalSupervision,
        
        /// <summary>
        /// Mature
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mature")]
        Mature,
    }
}
