namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The possible source systems for where the given Education object originated.</summary>
    [OriginalName("educationExternalSource")]
    public enum EducationExternalSource
    {
        /// <summary>SIS.</summary>
        [OriginalName("sis")]
        Sis,
        /// <summary>Manual.</summary>
        [OriginalName("manual")]
        Manual,
        /// <summary>Unknown Future Value.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue,
    }
}
