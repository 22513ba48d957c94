/*
 * Enum of free/busy states mapped to their service names; Free through WorkingElsewhere take
 * implicit values 0 to 4.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("freeBusyStatus")]
    public enum FreeBusyStatus
    {
        [OriginalName("free")]
        Free,
        [OriginalName("tentative")]
        Tentative,
        [OriginalName("busy")]
        Busy,
        [OriginalName("oof")]
        Oof,
        [OriginalName("workingElsewhere")]
        WorkingElsewhere,
        /// <summary>
        /// Unknown is pinned to -1, so a default-initialized FreeBusyStatus is Free, not Unknown.
        /// </summary>
        [OriginalName("unknown")]
        Unknown = -1,
    }
}
