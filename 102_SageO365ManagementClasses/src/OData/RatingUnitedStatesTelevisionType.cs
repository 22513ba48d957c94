/*
 * Lists the United States television rating levels, each tied by its attribute to the exact
 * camelCase string sent to and read from the service.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of rating for United States of America Television
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ratingUnitedStatesTelevisionType")]
    public enum RatingUnitedStatesTelevisionType
    {
        
        [Microsoft.OData.Client.OriginalNameAttribute("allAllowed")]
        AllAllowed,
        
        [Microsoft.OData.Client.OriginalNameAttribute("allBlocked")]
        AllBlocked,
        
        /// <summary>
        /// ChildrenAll takes the number 2, right after the two blanket AllAllowed and AllBlocked
        /// settings.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("childrenAll")]
        ChildrenAll,
        
        [Microsoft.OData.Client.OriginalNameAttribute("childrenAbove7")]
        ChildrenAbove7,
        
        [Microsoft.OData.Client.OriginalNameAttribute("general")]
        General,
        
        [Microsoft.OData.Client.OriginalNameAttribute("parentalGuidance")]
        ParentalGuidance,
        
        /// <summary>
        /// ChildrenAbove14 follows ParentalGuidance rather than the other children levels, so its
        /// implicit number is 6 and Adults is 7.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("childrenAbove14")]
        ChildrenAbove14,
        
        [Microsoft.OData.Client.OriginalNameAttribute("adults")]
        Adults,
    }
}
