/*
 * Holds an error reported by the provider: code, message and date, all kept as strings.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TProviderError
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }
    }
}
