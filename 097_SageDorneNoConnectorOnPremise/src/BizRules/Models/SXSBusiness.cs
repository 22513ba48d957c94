/*
 * Holds a business's names, contact numbers, website, registration and tax numbers and country,
 * all as nullable strings mapped to JSON keys of the same names. No null handling is set, so unset
 * fields are written as JSON null rather than omitted.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSBusiness
    {
        #region Properties

        [JsonProperty("Name")]
        public string? Name { get; set; }

        [JsonProperty("DisplayName")]
        public string? DisplayName { get; set; }

        [JsonProperty("Email")]
        public string? Email { get; set; }

        [JsonProperty("Telephone")]
        public string? Telephone { get; set; }

        [JsonProperty("Mobile")]
        public string? Mobile { get; set; }

        [JsonProperty("Website")]
        public string? Website { get; set; }

        [JsonProperty("RegisteredLocation")]
        public string? RegisteredLocation { get; set; }

        [JsonProperty("RegistrationNumber")]
        public string? RegistrationNumber { get; set; }

        [JsonProperty("TaxNumber")]
        public string? TaxNumber { get; set; }

        [JsonProperty("RegisteredCountry")]
        public string? RegisteredCountry { get; set; }

        /// <summary>
        /// CountryCode sits beside RegisteredCountry; both are free strings with no format check
        /// here.
        /// </summary>
        [JsonProperty("CountryCode")]
        public string? CountryCode { get; set; }

        #endregion
    }
}
