namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Intune Exchange connector sync type enumeration.</summary>
    [OriginalName("deviceManagementExchangeConnectorSyncType")]
    public enum DeviceManagementExchangeConnectorSyncType
    {
        /// <summary>Full Sync.</summary>
        [OriginalName("fullSync")]
        FullSync,
        /// <summary>Delta Sync.</summary>
        [OriginalName("deltaSync")]
        DeltaSync,
    }
}
