/*
 * Enum of app install states mapped to service names; NotApplicable is 0 and the default.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("installState")]
    public enum InstallState
    {
        [OriginalName("notApplicable")]
        NotApplicable,
        [OriginalName("installed")]
        Installed,
        [OriginalName("failed")]
        Failed,
        [OriginalName("notInstalled")]
        NotInstalled,
        [OriginalName("uninstallFailed")]
        UninstallFailed,
        /// <summary>
        /// Unknown has implicit value 5, not 0, so an uninitialized InstallState reads as
        /// NotApplicable rather than Unknown.
        /// </summary>
        [OriginalName("unknown")]
        Unknown,
    }
}
