/*
 * Enum of managed app availability, Global (0) or LineOfBusiness (1), mapped to service names.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managedAppAvailability")]
    public enum ManagedAppAvailability
    {
        [OriginalName("global")]
        Global,
        [OriginalName("lineOfBusiness")]
        LineOfBusiness,
    }
}
