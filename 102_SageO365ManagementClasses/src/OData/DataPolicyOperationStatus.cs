namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion  

    /// <summary>Current status of the data policy operation. Possible values are: notStarted, running, complete, failed.</summary>
    [OriginalName("dataPolicyOperationStatus")]
    public enum DataPolicyOperationStatus
    {
        /// <summary>Not Started.</summary>
        [OriginalName("notStarted")]
        NotStarted,
        /// <summary>Running.</summary>
        [OriginalName("running")]
        Running,
        /// <summary>Complete.</summary>
        [OriginalName("complete")]
        Complete,
        /// <summary>Failed.</summary>
        [OriginalName("failed")]
        Failed,
        /// <summary>Unknown Future Value.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue,
    }
}
