namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The level of diagnostic information to send to Microsoft.</summary>
    [OriginalName("diagnosticDataSubmissionMode")]
    public enum DiagnosticDataSubmissionMode
    {
        /// <summary>User Defined.</summary>
        [OriginalName("userDefined")]
        UserDefined,
        /// <summary>None.</summary>
        [OriginalName("none")]
        None,
        /// <summary>Basic.</summary>
        [OriginalName("basic")]
        Basic,
        /// <summary>Enhanced.</summary>
        [OriginalName("enhanced")]
        Enhanced,
        /// <summary>Full.</summary>
        [OriginalName("full")]
        Full,
    }
}
