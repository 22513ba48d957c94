namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Intune Exchange connector status enumeration.</summary>
    [OriginalName("deviceManagementExchangeConnectorStatus")]
    public enum DeviceManagementExchangeConnectorStatus
    {
        /// <summary>None.</summary>
        [OriginalName("none")]
        None,
        /// <summary>Connection Pending.</summary>
        [OriginalName("connectionPending")]
        ConnectionPending,
        /// <summary>Connected.</summary>
        [OriginalName("connected")]
        Connected,
        /// <summary>Disconnected.</summary>
        [OriginalName("disconnected")]
        Disconnected,
    }
}
