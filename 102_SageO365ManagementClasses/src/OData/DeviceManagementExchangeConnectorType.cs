namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Intune Exchange connector type enumeration.</summary>
    [OriginalName("deviceManagementExchangeConnectorType")]
    public enum DeviceManagementExchangeConnectorType
    {
        /// <summary>On-Premise.</summary>
        [OriginalName("onPremises")]
        OnPremises,
        /// <summary>Hosted.</summary>
        [OriginalName("hosted")]
        Hosted,
        /// <summary>Service To Service.</summary>
        [OriginalName("serviceToService")]
        ServiceToService,
        /// <summary>Dedicated.</summary>
        [OriginalName("dedicated")]
        Dedicated,
    }
}
