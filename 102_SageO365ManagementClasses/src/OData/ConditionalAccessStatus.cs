namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The ConditionalAccessStatus.</summary>
    [OriginalName("conditionalAccessStatus")]
    public enum ConditionalAccessStatus
    {
        /// <summary>Success.</summary>
        [OriginalName("success")]
        Success,
        /// <summary>Failure.</summary>
        [OriginalName("failure")]
        Failure,
        /// <summary>NotApplied.</summary>
        [OriginalName("notApplied")]
        NotApplied,
        /// <summary>UnknownFutureValue.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue,
    }
}
