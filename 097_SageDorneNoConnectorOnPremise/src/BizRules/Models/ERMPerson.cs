/*
 * Holds the personal name details of a customer or supplier record, read from its Person JSON
 * object.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMPerson
    {
        [JsonProperty("Title")]
        public string Title { get; set; }
        [JsonProperty("FirstNames")]
        public string FirstNames { get; set; }
        [JsonProperty("MiddleNames")]
        public string MiddleNames { get; set; }
        [JsonProperty("LastNames")]
        public string LastNames { get; set; }
        [JsonProperty("KnownAs")]
        public string KnownAs { get; set; }
        [JsonProperty("Suffixes")]
        public string Suffixes { get; set; }
        /// <summary>
        /// Kept as text with no date parsing, unlike the DateTime audit fields on the customer and
        /// supplier models.
        /// </summary>
        [JsonProperty("DateOfBirth")]
        public string DateOfBirth { get; set; }
        /// <summary>
        /// Nullable, so it stays null when absent.
        /// </summary>
        [JsonProperty("OrgServiceUserId")]
        public Guid? OrgServiceUserId { get; set; }
    }
}
