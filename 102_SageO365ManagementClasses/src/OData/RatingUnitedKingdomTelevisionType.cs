namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating for United Kingdom Television
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingUnitedKingdomTelevisionType")]
    public enum RatingUnitedKingdomTelevisionType
    {
        
        /// <summary>
        /// AllAllowed is 0 and AllBlocked is 1, as in the other rating enums, and Caution follows
        /// as 2.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("allAllowed")]
        AllAllowed,
        
        [Microsoft.OData.Client.OriginalNameAttribute("allBlocked")]
        AllBlocked,
        
        /// <summary>
        /// For Television
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("caution")]
        Caution,
    }
}
