/*
 * Lists how updates are handled on user devices. The values run from leaving it to the user at
 * zero, through download notification, to automatic install, with or without reboot, at
 * maintenance or scheduled times.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Defines the update settings of user devices
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("automaticUpdateMode")]
    public enum AutomaticUpdateMode
    {

        [Microsoft.OData.Client.OriginalNameAttribute("userDefined")]
        UserDefined = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("notifyDownload")]
        NotifyDownload = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("autoInstallAtMaintenanceTime")]
        AutoInstallAtMaintenanceTime = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("autoInstallAndRebootAtMaintenanceTime")]
        AutoInstallAndRebootAtMaintenanceTime = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("autoInstallAndRebootAtScheduledTime")]
        AutoInstallAndRebootAtScheduledTime = 4,

        /// <summary>
        /// Serialized as autoInstallAndRebootWithoutEndUserControl. The attribute string must match
        /// the service's name exactly for the OData client to map it back.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("autoInstallAndRebootWithoutEndUserControl")]
        AutoInstallAndRebootWithoutEndUserControl = 5,
    }
}
