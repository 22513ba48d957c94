namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Possible values of cerificate revocation list check method types.</summary>
    [OriginalName("firewallCertificateRevocationListCheckMethodType")]
    public enum FirewallCertificateRevocationListCheckMethodType
    {
        /// <summary>Device default value, no intent.</summary>
        [OriginalName("deviceDefault")]
        DeviceDefault,
        /// <summary>Don't check at all, which would disable the use of Intranet Pki.</summary>
        [OriginalName("none")]
        None,
        /// <summary>Attempt check allows for the use of Intranet PKI. If the CRL check failed due to infrastructure reachability or infrastructure availability issues (a response time-out, cannot connect to server, connection gets reset when sending request to server, HTTP 5xx) the attempt will be considered successful and the certificate and message can be considered valid.</summary>
        [OriginalName("attempt")]
        Attempt,
        /// <summary>Require check, if the CRL check fails for any reason, the certificate and message will be considered invalid.</summary>
        [OriginalName("require")]
        Require,
    }
}
