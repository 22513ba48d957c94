namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The EventType.</summary>
    [OriginalName("eventType")]
    public enum EventType
    {
        /// <summary>Single Instance.</summary>
        [OriginalName("singleInstance")]
        SingleInstance,
        /// <summary>Occurrence.</summary>
        [OriginalName("occurrence")]
        Occurrence,
        /// <summary>Exception.</summary>
        [OriginalName("exception")]
        Exception,
        /// <summary>Series Master.</summary>
        [OriginalName("seriesMaster")]
        SeriesMaster,
    }
}
