namespace Sage.O365Auth.Classes.Auth
{
    /// <summary>
    /// One service the account can reach: its capability name, ids, API version and endpoint.
    /// (Missing from the first commit: written from its callers.)
    /// </summary>
    public class O365AuthDiscovery
    {
        public string capability { get; set; }
        public string serviceApiVersion { get; set; }
        public string serviceId { get; set; }
        public string serviceResourceId { get; set; }
        public string serviceEndpointUri { get; set; }

        public O365AuthDiscovery()
        {
        }

        public O365AuthDiscovery(string serviceResourceId)
        {
            this.serviceResourceId = serviceResourceId;
        }

        public O365AuthDiscovery(string serviceResourceId, string serviceEndpointUri, string capability)
        {
            this.serviceResourceId = serviceResourceId;
            this.serviceEndpointUri = serviceEndpointUri;
            this.capability = capability;
        }
    }
}
