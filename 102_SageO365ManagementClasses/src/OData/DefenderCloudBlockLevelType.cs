namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Possible values of the member cloudBlockLevel.</summary>
    [OriginalName("defenderCloudBlockLevelType")]
    public enum DefenderCloudBlockLevelType
    {
        /// <summary>Device default value. Evaluates to ZeroTolerance.</summary>
        [OriginalName("notConfigured")]
        NotConfigured,
        /// <summary>High.</summary>
        [OriginalName("high")]
        High,
        /// <summary>Provide faster and more aggressive handling of unknown threats. This level will block a file until it is analyzed, which can take up to 10 seconds.</summary>
        [OriginalName("highPlus")]
        HighPlus,
        /// <summary>Enforces the maximum security level recommended for all devices, terminates processes that are identified as being malicious and deletes any malicious files immediately.</summary>
        [OriginalName("zeroTolerance")]
        ZeroTolerance,
    }
}
