/*
 * Describes one Office 365 service by its capability, resource id and endpoint URI, each mapped to
 * a JSON key of the same name. The three-argument constructor fills in a missing endpoint.
 */
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Net.Http;

using Newtonsoft.Json;

using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    [DataContract]
    public class O365Service : Sage.DriveManagement.Interfaces.IService
    {
        /// <summary>
        /// {0} is a format placeholder for the path after me/; string.Format with "drive" gives
        /// "v1.0/me/drive".
        /// </summary>
        public const string URL_ENDPOINT_URI_TEMPLATE_API_VERSION = "v1.0/me/{0}";

        public O365Service()
        {

        }

        public O365Service(string _capability, string _serviceResourceId, string _serviceEndpointUri)
        {
            capability = _capability;
            serviceResourceId = _serviceResourceId;

            // The capability check is exact and case-sensitive. For example, ("MyFiles", "R", "")
            // yields endpoint "R", while ("Mail", "R", "") keeps "".
            if (string.IsNullOrEmpty(_serviceEndpointUri) && _capability == "MyFiles")
            {
                serviceEndpointUri = _serviceResourceId;
            }
            else
            {
                serviceEndpointUri = _serviceEndpointUri;
            }
        }

        [JsonProperty("capability")]
        public string capability { get; set; }

        [JsonProperty("serviceResourceId")]
        public string serviceResourceId { get; set; }

        [JsonProperty("serviceEndpointUri")]
        public string serviceEndpointUri { get; set; }
    }
}
