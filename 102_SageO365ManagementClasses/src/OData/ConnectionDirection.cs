namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Possible types of connection direction: unknown, inbound, outbound.</summary>
    [OriginalName("connectionDirection")]
    public enum ConnectionDirection
    {
        /// <summary>Does not map to any enum namely 0, unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Represents an inbound connection.</summary>
        [OriginalName("inbound")]
        Inbound,
        /// <summary>Represents an outbound connection.</summary>
        [OriginalName("outbound")]
        Outbound,
        /// <summary>Unknown future value.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
