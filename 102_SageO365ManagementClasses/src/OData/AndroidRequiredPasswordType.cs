/*
 * Lists the password kinds that can be required on Android devices, numbered 0 to 7. DeviceDefault
 * is zero, so an unassigned value of this type reads as DeviceDefault and serializes as
 * deviceDefault.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Defines the set of methods available for user devices restriction password
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("androidRequiredPasswordType")]
    public enum AndroidRequiredPasswordType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("deviceDefault")]
        DeviceDefault = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("alphabetic")]
        Alphabetic = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("alphanumeric")]
        Alphanumeric = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("alphanumericWithSymbols")]
        AlphanumericWithSymbols = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("lowSecurityBiometric")]
        LowSecurityBiometric = 4,

        [Microsoft.OData.Client.OriginalNameAttribute("numeric")]
        Numeric = 5,

        [Microsoft.OData.Client.OriginalNameAttribute("numericComplex")]
        NumericComplex = 6,

        /// <summary>
        /// Any is the last member, at 7. It serializes as the string any, taken from the attribute
        /// rather than the C# name.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("any")]
        Any = 7,
    }
}
