/*
 * Maps a stored business address as read back, adding its own Id, the owning BusinessId and audit
 * timestamps and authors to the address fields. Ids are strings here, not Guids, so no Guid
 * parsing happens on read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSBusinessAddressResponse
    {
        [JsonProperty("Id")]
        public string? Id { get; set; }

        [JsonProperty("BusinessId")]
        public string? BusinessId { get; set; }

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
        /// The key is "Postcode" here but "PostCode" in SXSBusinessAddress; JSON using either
        /// casing still fills this property through Newtonsoft.Json's case-insensitive fallback.
        /// </summary>
        [JsonProperty("Postcode")]
        public string? Postcode { get; set; }

        [JsonProperty("Country")]
        public string? Country { get; set; }

        [JsonProperty("CreatedAt")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")]
        public string? CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")]
        public string? UpdatedBy { get; set; }
    }
}
