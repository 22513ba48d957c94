/*
 * Holds a single address record read from JSON, with the same address fields as the inline form
 * plus CreatedAt and UpdatedAt. The two timestamps are kept as plain integers and are not
 * converted to dates.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMAddressResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("AddressTypes")]
        public List<ERMAddressType> AddressTypes { get; set; }
        [JsonProperty("Locale")]
        public ERMAddressLocale Locale { get; set; }
        /// <summary>
        /// Non-nullable, so a missing CreatedAt reads as 0.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public long CreatedAt { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("AddressLine1")]
        public string AddressLine1 { get; set; }
        [JsonProperty("AddressLine2")]
        public string AddressLine2 { get; set; }
        [JsonProperty("Province")]
        public string Province { get; set; }
        [JsonProperty("City")]
        public string City { get; set; }
        [JsonProperty("Suburb")]
        public string Suburb { get; set; }
        [JsonProperty("PostCode")]
        public string PostCode { get; set; }
        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }
        /// <summary>
        /// Nullable, so an absent or null UpdatedAt stays null, which keeps a missing value
        /// distinct from 0.
        /// </summary>
        [JsonProperty("UpdatedAt")]
        public long? UpdatedAt { get; set; }
    }
}
