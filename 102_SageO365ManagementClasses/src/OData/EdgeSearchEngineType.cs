namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Allows or blocks search engines on a device.</summary>
    [OriginalName("edgeSearchEngineType")]
    public enum EdgeSearchEngineType
    {
        /// <summary>User specified default search engine.</summary>
        [OriginalName("default")]
        Default,
        /// <summary>Bing search engine.</summary>
        [OriginalName("bing")]
        Bing,
    }
}
