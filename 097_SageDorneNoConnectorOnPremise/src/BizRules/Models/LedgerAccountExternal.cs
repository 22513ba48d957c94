/*
 * Holds an external reference for a ledger account, with Id kept as a string rather than a Guid.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class LedgerAccountExternal
    {
        [JsonProperty("Id")]
        public string Id { get; set; }
        [JsonProperty("Source")]
        public string Source { get; set; }
    }
}
