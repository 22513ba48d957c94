/*
 * Selects how AppLocker application control runs. NotConfigured is zero, then enforce and audit
 * modes follow, covering either components and store apps alone or those together with
 * Smartlocker.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    ///  Defines the set of methods available for protecting user devices based on application installation
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("appLockerApplicationControlType")]
    public enum AppLockerApplicationControlType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("notConfigured")]
        NotConfigured = 0,

        /// <summary>
        /// Enforce modes take the odd values 1 and 3, and the matching audit modes take 2 and 4,
        /// each with the same scope as the value before it.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("enforceComponentsAndStoreApps")]
        EnforceComponentsAndStoreApps = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("auditComponentsAndStoreApps")]
        AuditComponentsAndStoreApps = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("enforceComponentsStoreAppsAndSmartlocker")]
        EnforceComponentsStoreAppsAndSmartlocker = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("auditComponentsStoreAppsAndSmartlocker")]
        AuditComponentsStoreAppsAndSmartlocker = 4,
    }
}
