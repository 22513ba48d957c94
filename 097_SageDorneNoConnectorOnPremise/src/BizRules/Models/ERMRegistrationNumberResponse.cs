/*
 * Holds one registration number record: its type, the number text, and timestamps kept as
 * integers.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMRegistrationNumberResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("RegistrationNumberType")]
        public ERMRegistrationNumberType RegistrationNumberType { get; set; }
        [JsonProperty("RegistrationNumber")]
        public string RegistrationNumber { get; set; }
        [JsonProperty("CreatedAt")]
        public long CreatedAt { get; set; }
        /// <summary>
        /// Nullable, so a missing UpdatedAt stays null, while a missing CreatedAt reads as 0.
        /// </summary>
        [JsonProperty("UpdatedAt")]
        public long? UpdatedAt { get; set; }
    }
}
