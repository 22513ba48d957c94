namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Possible values for the scanType.</summary>
    [OriginalName("defenderScanType")]
    public enum DefenderScanType
    {
        /// <summary>Evaluates to disabled.</summary>
        [OriginalName("userDefined")]
        UserDefined,
        /// <summary>Disable scans.</summary>
        [OriginalName("disabled")]
        Disabled,
        /// <summary>Quick scans only.</summary>
        [OriginalName("quick")]
        Quick,
        /// <summary>Full scans only.</summary>
        [OriginalName("full")]
        Full,
    }
}
