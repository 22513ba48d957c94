using System.Collections.Generic;

namespace Sage.ConnectedServicesHub.Control.Common
{
    /// <summary>
    /// What the host tells the hub control about itself: the server to use and the values sent to
    /// the hub page. Services and AdditionalParameters are name/value pairs that the control may
    /// create and fill.
    /// </summary>
    public interface IParameterProvider
    {
        /// <summary>
        /// One of the ServerConfigEnum values; any other value means production.
        /// </summary>
        int ServerConfig { get; }

        string ProductLine { get; }

        string Version { get; }

        string Edition { get; }

        string Language { get; }

        string CustomerID { get; }

        string VisitorID { get; }

        bool ShowBannerSection { get; }

        Dictionary<string, string> Services { get; set; }

        Dictionary<string, string> AdditionalParameters { get; set; }
    }
}
