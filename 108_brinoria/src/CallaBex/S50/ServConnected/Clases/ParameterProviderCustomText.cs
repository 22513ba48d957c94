/*
 * Supplies the hub's share and download texts; each property returns its own name as a literal,
 * for example ShareTitle returns "ShareTitle".
 */
using Sage.ConnectedServicesHub.Control.Common;

namespace CallaBex.S50.ServConnected.Clases
{
    public class ParameterProviderCustomText : IParameterProviderCustomText
    {
        public string ShareTitle
        {
            get { return "ShareTitle"; }
        }

        public string ShareDetails
        {
            get { return "ShareDetails"; }
        }

        public string ShareButtonText
        {
            get { return "ShareButtonText"; }
        }

        public string DownloadTitle
        {
            get { return "DownloadTitle"; }
        }

        public string DownloadDetail
        {
            get { return "DownloadDetail"; }
        }

        public string DownloadButtonText
        {
            get { return "DownloadButtonText"; }
        }
    }
}
