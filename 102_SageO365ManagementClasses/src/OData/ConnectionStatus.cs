namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The ConnectionStatus.</summary>
    [OriginalName("connectionStatus")]
    public enum ConnectionStatus
    {
        /// <summary>Does not map to any enum namely 0, unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Represents an attempted connection.</summary>
        [OriginalName("attempted")]
        Attempted,
        /// <summary>Represents a successful connection.</summary>
        [OriginalName("succeeded")]
        Succeeded,
        /// <summary>Represents blocked connections.</summary>
        [OriginalName("blocked")]
        Blocked,
        /// <summary>Represents failed connections.</summary>
        [OriginalName("failed")]
        Failed,
        /// <summary>Unknown future value.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
