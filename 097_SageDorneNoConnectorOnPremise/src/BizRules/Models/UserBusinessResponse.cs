/*
 * Describes one business as read from JSON with Newtonsoft.Json, in a flat class apart from its
 * ProductInstances list. Most fields are strings kept exactly as given. Id and CreatedAt are
 * non-nullable, while the account, template, update and last-access fields are nullable.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class UserBusinessResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Non-nullable, so a missing CreatedAt reads as DateTime.MinValue, while UpdatedAt and
        /// LastAccessed below stay null.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("AccountId")]
        public Guid? AccountId { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Telephone")]
        public string Telephone { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Website")]
        public string Website { get; set; }

        [JsonProperty("RegisteredLocation")]
        public string RegisteredLocation { get; set; }

        [JsonProperty("RegistrationNumber")]
        public string RegistrationNumber { get; set; }

        [JsonProperty("TaxNumber")]
        public string TaxNumber { get; set; }

        [JsonProperty("RegisteredCountry")]
        public string RegisteredCountry { get; set; }

        /// <summary>
        /// RegisteredCountry and CountryCode are separate keys, and nothing here keeps them
        /// consistent.
        /// </summary>
        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }

        [JsonProperty("Identifier")]
        public string Identifier { get; set; }

        [JsonProperty("TemplateId")]
        public Guid? TemplateId { get; set; }

        /// <summary>
        /// Null rather than empty when the JSON omits ProductInstances, because the property has no
        /// initializer.
        /// </summary>
        [JsonProperty("ProductInstances")]
        public List<UserBusinessProductInstance> ProductInstances { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")]
        public string UpdatedBy { get; set; }

        [JsonProperty("LastAccessed")]
        public DateTime? LastAccessed { get; set; }

        /// <summary>
        /// ExternalId and ExternalSource are plain strings stored flat on the business, rather than
        /// nested as in FinancialYearExternal.
        /// </summary>
        [JsonProperty("ExternalId")]
        public string ExternalId { get; set; }

        [JsonProperty("ExternalSource")]
        public string ExternalSource { get; set; }
    }
}
