/*
 * Lists the password requirements for an Android work profile, numbered 0 to 7. These numbers
 * differ from AndroidRequiredPasswordType: for example, NumericComplex is 4 here and 6 there, and
 * AlphanumericWithSymbols is 7 here and 3 there. A numeric cast between the two enums therefore
 * changes the meaning of the value.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Defines the set of methods available for password restriction in user devices
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("androidWorkProfileRequiredPasswordType")]
    public enum AndroidWorkProfileRequiredPasswordType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("deviceDefault")]
        DeviceDefault = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("lowSecurityBiometric")]
        LowSecurityBiometric = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("required")]
        Required = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("atLeastNumeric")]
        AtLeastNumeric = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("numericComplex")]
        NumericComplex = 4,

        [Microsoft.OData.Client.OriginalNameAttribute("atLeastAlphabetic")]
        AtLeastAlphabetic = 5,

        [Microsoft.OData.Client.OriginalNameAttribute("atLeastAlphanumeric")]
        AtLeastAlphanumeric = 6,

        [Microsoft.OData.Client.OriginalNameAttribute("alphanumericWithSymbols")]
        AlphanumericWithSymbols = 7,
    }
}
