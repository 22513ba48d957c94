using System.Collections.Generic;

namespace Sage.ConnectedServicesHub.Control.Common
{
    /// <summary>
    /// The body posted to the hub pages, as JSON: the provider's values as they were when the page
    /// was launched.
    /// </summary>
    public class HubPageClientParameters
    {
        public HubPageClientParameters(
            string productLine,
            string version,
            string edition,
            string language,
            string customerID,
            string visitorID,
            bool showBannerSection,
            Dictionary<string, string> services,
            Dictionary<string, string> additionalParameters)
        {
            ProductLine = productLine;
            Version = version;
            Edition = edition;
            Language = language;
            CustomerID = customerID;
            VisitorID = visitorID;
            ShowBannerSection = showBannerSection;
            Services = services;
            AdditionalParameters = additionalParameters;
        }

        public string ProductLine { get; }

        public string Version { get; }

        public string Edition { get; }

        public string Language { get; }

        public string CustomerID { get; }

        public string VisitorID { get; }

        public bool ShowBannerSection { get; }

        public Dictionary<string, string> Services { get; }

        public Dictionary<string, string> AdditionalParameters { get; }
    }
}
