namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Represents the types of phone numbers that can be stored as part of a contact. The recognized values are home, business, mobile, other, assistant, homeFax, businessFax, otherFax, pager, and radio.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("phoneType")]
    public enum PhoneType
    {
        
        /// <summary>
        /// Values are numbered from zero in declaration order, so Home is 0 and Radio is 9. Add new
        /// members only at the end if these numbers are stored anywhere.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("home")]
        Home,
        
        [Microsoft.OData.Client.OriginalNameAttribute("business")]
        Business,
        
        [Microsoft.OData.Client.OriginalNameAttribute("mobile")]
        Mobile,
        
        [Microsoft.OData.Client.OriginalNameAttribute("other")]
        Other,
        
        [Microsoft.OData.Client.OriginalNameAttribute("assistant")]
        Assistant,
        
        [Microsoft.OData.Client.OriginalNameAttribute("homeFax")]
        HomeFax,
        
        [Microsoft.OData.Client.OriginalNameAttribute("businessFax")]
        BusinessFax,
        
        [Microsoft.OData.Client.OriginalNameAttribute("otherFax")]
        OtherFax,
        
        [Microsoft.OData.Client.OriginalNameAttribute("pager")]
        Pager,
        
        [Microsoft.OData.Client.OriginalNameAttribute("radio")]
        Radio,
    }
}
