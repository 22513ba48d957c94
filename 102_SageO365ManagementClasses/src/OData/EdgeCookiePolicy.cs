namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Allows or blocks cookies from being saved on a device.</summary>
    [OriginalName("edgeCookiePolicy")]
    public enum EdgeCookiePolicy
    {
        /// <summary>Device default value. No intent will be sent and the device will use whatever they have set, if the device is not configured to a value, it will evaluate to Allow.</summary>
        [OriginalName("userDefined")]
        UserDefined,
        /// <summary>Allows all cookies.</summary>
        [OriginalName("allow")]
        Allow,
        /// <summary>Blocks third party cookies.</summary>
        [OriginalName("blockThirdParty")]
        BlockThirdParty,
        /// <summary>Blocks all cookies.</summary>
        [OriginalName("blockAll")]
        BlockAll,
    }
}
