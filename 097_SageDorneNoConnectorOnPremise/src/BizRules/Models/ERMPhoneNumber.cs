/*
 * Holds one phone number of a customer or supplier, with its type and its main-number flag.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMPhoneNumber
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("PhoneNumberType")]
        public ERMPhoneNumberType PhoneNumberType { get; set; }
        /// <summary>
        /// Stored as given; no format checks are applied.
        /// </summary>
        [JsonProperty("Number")]
        public string Number { get; set; }
        [JsonProperty("IsMainNumber")]
        public bool IsMainNumber { get; set; }
    }
}
