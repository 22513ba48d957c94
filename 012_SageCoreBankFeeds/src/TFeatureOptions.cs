/*
 * Holds per-account feature switches read from JSON as booleans. Any switch missing from the JSON
 * stays false.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TFeatureOptions
    {
        [JsonProperty("disableRuleWildcards")]
        public bool DisableRuleWildcards { get; set; }

        [JsonProperty("autoCreateRules")]
        public bool AutoCreateRules { get; set; }

        [JsonProperty("applyTransactionNarrativeMatching")]
        public bool ApplyTransactionNarrativeMatching { get; set; }

        /// <summary>
        /// This JSON name is capitalised, unlike the camel-case names around it, but reading still
        /// matches it case-insensitively.
        /// </summary>
        [JsonProperty("IsPlaceholder")]
        public bool IsPlaceholder { get; set; }

        [JsonProperty("allowCorrections")]
        public bool AllowCorrections { get; set; }

        [JsonProperty("allowMultiAccountLinking")]
        public bool AllowMultiAccountLinking { get; set; }

        [JsonProperty("disableAutomaticRefresh")]
        public bool DisableAutomaticRefresh { get; set; }

        [JsonProperty("autoCategorisation")]
        public bool AutoCategorisation { get; set; }

        [JsonProperty("allowManualUpload")]
        public bool AllowManualUpload { get; set; }
    }
}
