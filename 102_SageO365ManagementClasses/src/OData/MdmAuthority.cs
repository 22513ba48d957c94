/*
 * Enum of device management authorities bound to service names; Unknown is 0 and the default.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("mdmAuthority")]
    public enum MdmAuthority
    {
        [OriginalName("unknown")]
        Unknown,
        [OriginalName("intune")]
        Intune,
        [OriginalName("sccm")]
        Sccm,
        [OriginalName("office365")]
        Office365,
    }
}
