namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Intune Exchange access state reason enumeration.</summary>
    [OriginalName("deviceManagementExchangeAccessStateReason")]
    public enum DeviceManagementExchangeAccessStateReason
    {
        /// <summary>None.</summary>
        [OriginalName("none")]
        None,
        /// <summary>Unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Exchange global Rule.</summary>
        [OriginalName("exchangeGlobalRule")]
        ExchangeGlobalRule,
        /// <summary>Exchange individual Rule.</summary>
        [OriginalName("exchangeIndividualRule")]
        ExchangeIndividualRule,
        /// <summary>Exchange device Rule.</summary>
        [OriginalName("exchangeDeviceRule")]
        ExchangeDeviceRule,
        /// <summary>Exchange upgrade.</summary>
        [OriginalName("exchangeUpgrade")]
        ExchangeUpgrade,
        /// <summary>Exchange mailbox policy.</summary>
        [OriginalName("exchangeMailboxPolicy")]
        ExchangeMailboxPolicy,
        /// <summary>Other.</summary>
        [OriginalName("other")]
        Other,
        /// <summary>Compliant.</summary>
        [OriginalName("compliant")]
        Compliant,
        /// <summary>Not compliant.</summary>
        [OriginalName("notCompliant")]
        NotCompliant,
        /// <summary>Not enrolled.</summary>
        [OriginalName("notEnrolled")]
        NotEnrolled,
        /// <summary>Unknown location.</summary>
        [OriginalName("unknownLocation")]
        UnknownLocation = 12,
        /// <summary>MFA Required.</summary>
        [OriginalName("mfaRequired")]
        MfaRequired,
        /// <summary>AzureAD Block Due to Access Policy.</summary>
        [OriginalName("azureADBlockDueToAccessPolicy")]
        AzureADBlockDueToAccessPolicy,
        /// <summary>Compromised Password.</summary>
        [OriginalName("compromisedPassword")]
        CompromisedPassword,
        /// <summary>Device Not Known With Managed App.</summary>
        [OriginalName("deviceNotKnownWithManagedApp")]
        DeviceNotKnownWithManagedApp,
    }
}
