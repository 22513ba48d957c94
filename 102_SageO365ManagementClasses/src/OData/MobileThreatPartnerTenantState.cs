/*
 * Enum of a threat partner's tenant state, bound to service names; Unavailable is 0 and the
 * default, Unresponsive is 3.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("mobileThreatPartnerTenantState")]
    public enum MobileThreatPartnerTenantState
    {
        [OriginalName("unavailable")]
        Unavailable,
        [OriginalName("available")]
        Available,
        [OriginalName("enabled")]
        Enabled,
        [OriginalName("unresponsive")]
        Unresponsive,
    }
}
