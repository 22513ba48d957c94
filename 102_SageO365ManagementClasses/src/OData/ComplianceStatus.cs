namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The compliance status.</summary>
    [OriginalName("complianceStatus")]
    public enum ComplianceStatus
    {
        /// <summary>UnKnown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Not Applicable.</summary>
        [OriginalName("notApplicable")]
        NotApplicable,
        /// <summary>Compliant.</summary>
        [OriginalName("compliant")]
        Compliant,
        /// <summary>Remediated.</summary>
        [OriginalName("remediated")]
        Remediated,
        /// <summary>Non Compliant.</summary>
        [OriginalName("nonCompliant")]
        NonCompliant,
        /// <summary>Settings are in Error.</summary>
        [OriginalName("error")]
        Error,
        /// <summary>Settings have conflicts.</summary>
        [OriginalName("conflict")]
        Conflict,
        /// <summary>No compliance policies assigned to run on the device.</summary>
        [OriginalName("notAssigned")]
        NotAssigned,
    }
}
