/*
 * Enum of iOS notification alert styles tied to service names; DeviceDefault is 0, then Banner,
 * Modal and None.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("iosNotificationAlertType")]
    public enum IosNotificationAlertType
    {
        [OriginalName("deviceDefault")]
        DeviceDefault,
        [OriginalName("banner")]
        Banner,
        [OriginalName("modal")]
        Modal,
        [OriginalName("none")]
        None,
    }
}
