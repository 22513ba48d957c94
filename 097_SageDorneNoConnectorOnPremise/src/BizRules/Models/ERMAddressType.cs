/*
 * Describes one address type attached to an address, with two flags read straight from JSON.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMAddressType
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        /// <summary>
        /// Both flags default to false when the JSON omits them.
        /// </summary>
        [JsonProperty("IsDefault")]
        public bool IsDefault { get; set; }
        [JsonProperty("AllowMultipleRecords")]
        public bool AllowMultipleRecords { get; set; }
    }
}
