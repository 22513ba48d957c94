/*
 * Holds one business address as nullable strings: a Type plus its lines, city, state, county,
 * postcode and country.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSBusinessAddress
    {
        #region Properties

        [JsonProperty("Type")]
        public string? Type { get; set; }

        [JsonProperty("Line1")]
        public string? Line1 { get; set; }

        [JsonProperty("Line2")]
        public string? Line2 { get; set; }

        [JsonProperty("City")]
        public string? City { get; set; }

        [JsonProperty("State")]
        public string? State { get; set; }

        [JsonProperty("County")]
        public string? County { get; set; }

        /// <summary>
        /// Written under the key "PostCode", while SXSBusinessAddressResponse reads "Postcode";
        /// Newtonsoft.Json falls back to a case-insensitive match on read but writes the exact
        /// casing given.
        /// </summary>
        [JsonProperty("PostCode")]
        public string? PostCode { get; set; }

        [JsonProperty("Country")]
        public string? Country { get; set; }

        #endregion
    }
}
