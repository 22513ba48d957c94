namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Represents the status: Unknown, Partner App Type.</summary>
    [OriginalName("deviceManagementPartnerAppType")]
    public enum DeviceManagementPartnerAppType
    {
        /// <summary>Unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Single Tenant App Type.</summary>
        [OriginalName("singleTenantApp")]
        SingleTenantApp,
        /// <summary>Multi Tenant App Type.</summary>
        [OriginalName("multiTenantApp")]
        MultiTenantApp,
    }
}
