/*
 * Enum of app install intents mapped to service names; Available is 0, so it is what an unset
 * value reads as.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("installIntent")]
    public enum InstallIntent
    {
        [OriginalName("available")]
        Available,
        [OriginalName("required")]
        Required,
        [OriginalName("uninstall")]
        Uninstall,
        /// <summary>
        /// AvailableWithoutEnrollment is the last member, with implicit value 3.
        /// </summary>
        [OriginalName("availableWithoutEnrollment")]
        AvailableWithoutEnrollment,
    }
}
