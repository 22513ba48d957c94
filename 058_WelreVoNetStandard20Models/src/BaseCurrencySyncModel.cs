/*
 * Outbound base-currency record holding just the code.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace WelreVo.NetStandard20.Models
{
    [ExcludeFromCodeCoverage]
    public class BaseCurrencySyncModel : IOutboundSyncModel
    {
        public string BaseCurrencyCode { get; set; }

        /// <summary>
        /// System.Text.Json stores unmatched JSON properties here when reading and writes them back
        /// out when serializing.
        /// </summary>
        [JsonExtensionData]
        public Dictionary<string, object> ExtensionData { get; set; }
    }
}
