namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Compliance state to indicate if the device meets the requirements set forth by the active compliance policy in effect on the device.</summary>
    [OriginalName("complianceState")]
    public enum ComplianceState
    {
        /// <summary>Compliance status is not evaluated yet.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Device is compliant.</summary>
        [OriginalName("compliant")]
        Compliant,
        /// <summary>Device is noncompliant.</summary>
        [OriginalName("noncompliant")]
        Noncompliant,
        /// <summary>Device compliance is in conflict.</summary>
        [OriginalName("conflict")]
        Conflict,
        /// <summary>Device encountered an error.</summary>
        [OriginalName("error")]
        Error,
        /// <summary>Device is noncompliant but it is currently within the defined grace period. State may change when the device is no longer within the grace period.</summary>
        [OriginalName("inGracePeriod")]
        InGracePeriod = 254,
        /// <summary>Device is managed by Configuration Manager and compliance data for the device comes from Configuration Manager.</summary>
        [OriginalName("configManager")]
        ConfigManager = 255,
    }
}
