/*
 * Holds an external reference as a text Id and Source; here Id is a string, not a Guid.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMExternal
    {
        [JsonProperty("Id")]
        public string Id { get; set; }
        [JsonProperty("Source")]
        public string Source { get; set; }
    }
}
