/*
 * Enum of PIN character sets, Numeric (0) or AlphanumericAndSymbol (1), bound to service names.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedAppPinCharacterSet")]
    public enum ManagedAppPinCharacterSet
    {
        [OriginalName("numeric")]
        Numeric,
        [OriginalName("alphanumericAndSymbol")]
        AlphanumericAndSymbol,
    }
}
