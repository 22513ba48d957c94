namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The role of an Education user, for example, teacher or student.</summary>
    [OriginalName("educationUserRole")]
    public enum EducationUserRole
    {
        /// <summary>Student.</summary>
        [OriginalName("student")]
        Student,
        /// <summary>Teacher.</summary>
        [OriginalName("teacher")]
        Teacher,
        /// <summary>None.</summary>
        [OriginalName("none")]
        None,
        /// <summary>Unknown Future Value.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue,
    }
}
