/*
 * Maps each United States movie rating level to the camelCase string the OData client reads and
 * writes, so the value is sent as that name rather than its number.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating Movies for United States of America
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingUnitedStatesMoviesType")]
    public enum RatingUnitedStatesMoviesType
    {
        
        [Microsoft.OData.Client.OriginalNameAttribute("allAllowed")]
        AllAllowed,
        
        [Microsoft.OData.Client.OriginalNameAttribute("allBlocked")]
        AllBlocked,
        
        [Microsoft.OData.Client.OriginalNameAttribute("general")]
        General,
        
        [Microsoft.OData.Client.OriginalNameAttribute("parentalGuidance")]
        ParentalGuidance,
        
        /// <summary>
        /// ParentalGuidance13 comes after ParentalGuidance, so its implicit number is 4. Inserting
        /// a member above it would renumber it and every member after it.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("parentalGuidance13")]
        ParentalGuidance13,
        
        [Microsoft.OData.Client.OriginalNameAttribute("restricted")]
        Restricted,
        
        [Microsoft.OData.Client.OriginalNameAttribute("adults")]
        Adults,
    }
}
