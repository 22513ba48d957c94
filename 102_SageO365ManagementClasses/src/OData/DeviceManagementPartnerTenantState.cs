namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Where Possible Options are stored.</summary>
    [OriginalName("deviceManagementPartnerTenantState")]
    public enum DeviceManagementPartnerTenantState
    {
        /// <summary>Unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Unavailable.</summary>
        [OriginalName("unavailable")]
        Unavailable,
        /// <summary>Enabled.</summary>
        [OriginalName("enabled")]
        Enabled,
        /// <summary>Terminated.</summary>
        [OriginalName("terminated")]
        Terminated,
        /// <summary>Rejected.</summary>
        [OriginalName("rejected")]
        Rejected,
        /// <summary>Unresponsive.</summary>
        [OriginalName("unresponsive")]
        Unresponsive,
    }
}
