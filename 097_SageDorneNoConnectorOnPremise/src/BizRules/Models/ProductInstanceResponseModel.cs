/*
 * Maps a product instance and its licences from JSON. Id and TenantId on the instance, and every
 * field on each licence, carry JsonRequired, so a missing or null value makes Newtonsoft throw
 * during deserialisation.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ProductInstanceResponseModel
    {
        /// <summary>
        /// Because of the empty list created here, an instance without ProductLicences yields an
        /// empty list rather than null. Newtonsoft's default handling adds parsed licences to this
        /// existing list.
        /// </summary>
        public ProductInstanceResponseModel()
        {
            ProductLicences = new List<ProductLicenceResponseModel>();
        }

        [JsonProperty("Id", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty("TenantId", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string TenantId { get; set; }

        [JsonProperty("ProductCode", NullValueHandling = NullValueHandling.Ignore)]
        public string ProductCode { get; set; }

        /// <summary>
        /// With Ignore, a JSON null leaves the constructed empty list in place, and a null list is
        /// left out when serialising.
        /// </summary>
        [JsonProperty("ProductLicences", NullValueHandling = NullValueHandling.Ignore)]
        public List<ProductLicenceResponseModel> ProductLicences { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class ProductLicenceResponseModel
    {
        [JsonProperty("Id", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty("ProductLicenseType", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string ProductLicenseType { get; set; }

        /// <summary>
        /// Required, but kept as text with no date parsing.
        /// </summary>
        [JsonProperty("Expires", NullValueHandling = NullValueHandling.Include)]
        [JsonRequired]
        public string Expires { get; set; }
    }
}
