/*
 * Describes a registration number type, including its flags and a validation pattern held as a
 * plain string.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMRegistrationNumberType
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("IsMainRegistrationNumberType")]
        public bool IsMainRegistrationNumberType { get; set; }
        /// <summary>
        /// Only stored here as text; this model neither compiles nor applies the pattern.
        /// </summary>
        [JsonProperty("ValidationRegEx")]
        public string ValidationRegEx { get; set; }
        [JsonProperty("IsReferenceNumber")]
        public bool IsReferenceNumber { get; set; }

        /// <summary>
        /// Also kept as an unparsed string.
        /// </summary>
        [JsonProperty("UiHints")]
        public string UiHints { get; set; }
    }
}
