/*
 * Holds one email address of a customer or supplier, together with its type and whether it is the
 * main one.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMEmailAddress
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("EmailType")]
        public ERMEmailType EmailType { get; set; }
        [JsonProperty("EmailAddress")]
        public string EmailAddress { get; set; }
        /// <summary>
        /// Defaults to false when the JSON omits it.
        /// </summary>
        [JsonProperty("IsMainEmail")]
        public bool IsMainEmail { get; set; }
    }
}
