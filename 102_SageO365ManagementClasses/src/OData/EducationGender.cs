namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Specifies the gender preference of the occupants of an education room or space.</summary>
    [OriginalName("educationGender")]
    public enum EducationGender
    {
        /// <summary>Female.</summary>
        [OriginalName("female")]
        Female,
        /// <summary>Male.</summary>
        [OriginalName("male")]
        Male,
        /// <summary>Other.</summary>
        [OriginalName("other")]
        Other,
        /// <summary>Unknown Future Value.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue,
    }
}
