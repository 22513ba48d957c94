namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The DeviceThreatProtectionLevel.</summary>
    [OriginalName("deviceThreatProtectionLevel")]
    public enum DeviceThreatProtectionLevel
    {
        /// <summary>Unavailable.</summary>
        [OriginalName("unavailable")]
        Unavailable,
        /// <summary>Secured.</summary>
        [OriginalName("secured")]
        Secured,
        /// <summary>Low.</summary>
        [OriginalName("low")]
        Low,
        /// <summary>Medium.</summary>
        [OriginalName("medium")]
        Medium,
        /// <summary>High.</summary>
        [OriginalName("high")]
        High,
        /// <summary>Not set.</summary>
        [OriginalName("notSet")]
        NotSet = 10,
    }
}
