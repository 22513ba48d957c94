/*
 * Wraps the Auth block of a JSON response, which holds organisation, company and signing key
 * strings.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ServiceFabricResponseModel
    {
        public ServiceFabricResponseModel()
        {
            // Keeps Auth non-null when the JSON has no Auth field. An explicit null still replaces
            // it, because the property uses NullValueHandling.Include.
            Auth = new AuthResponseModel();
        }

        [JsonProperty("Auth", NullValueHandling = NullValueHandling.Include)]
        public AuthResponseModel Auth { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class AuthResponseModel
    {
        /// <summary>
        /// With Ignore, these strings are left out when serialising null values.
        /// </summary>
        [JsonProperty("OrganisationId", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganisationId { get; set; }

        [JsonProperty("CompanyId", NullValueHandling = NullValueHandling.Ignore)]
        public string CompanyId { get; set; }

        [JsonProperty("SigningKey", NullValueHandling = NullValueHandling.Ignore)]
        public string SigningKey { get; set; }
    }
}
