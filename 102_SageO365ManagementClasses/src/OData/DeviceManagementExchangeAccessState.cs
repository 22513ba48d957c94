namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Intune Exchange access state enumeration.</summary>
    [OriginalName("deviceManagementExchangeAccessState")]
    public enum DeviceManagementExchangeAccessState
    {
        /// <summary>None.</summary>
        [OriginalName("none")]
        None,
        /// <summary>Unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Allowed.</summary>
        [OriginalName("allowed")]
        Allowed,
        /// <summary>Blocked.</summary>
        [OriginalName("blocked")]
        Blocked,
        /// <summary>Quarantined.</summary>
        [OriginalName("quarantined")]
        Quarantined,
    }
}
