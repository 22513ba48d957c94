/*
 * Chooses the default answer to app permission requests in an Android work profile: leave it to
 * the device, prompt, grant automatically or deny automatically. DeviceDefault is zero.
 */
using System;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Type of class that defines the application permissions
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("androidWorkProfileDefaultAppPermissionPolicyType")]
    public enum AndroidWorkProfileDefaultAppPermissionPolicyType
    {

        [Microsoft.OData.Client.OriginalNameAttribute("deviceDefault")]
        DeviceDefault = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("prompt")]
        Prompt = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("autoGrant")]
        AutoGrant = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("autoDeny")]
        AutoDeny = 3,
    }
}
