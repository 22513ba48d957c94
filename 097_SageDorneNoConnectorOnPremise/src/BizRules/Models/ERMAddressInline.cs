/*
 * Holds one address as it sits nested inside a customer or supplier record, with each field mapped
 * from JSON by Newtonsoft. Unlike the stand-alone address response, it carries no creation or
 * update times.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMAddressInline
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("AddressTypes")]
        public List<ERMAddressType> AddressTypes { get; set; }
        [JsonProperty("Locale")]
        public ERMAddressLocale Locale { get; set; }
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
        /// <summary>
        /// Kept as the plain text given; no country code check happens here.
        /// </summary>
        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
    }
}
