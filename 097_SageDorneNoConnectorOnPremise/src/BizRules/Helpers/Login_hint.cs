/*
 * Holds login hint fields as a plain data class that Newtonsoft.Json serializes and deserializes
 * using snake_case key names.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    [ExcludeFromCodeCoverage]
    class Login_hint
    {
        /// <summary>
        /// Renaming a C# property leaves its JSON key unchanged; only editing the PropertyName
        /// string changes the key.
        /// </summary>
        [JsonProperty(PropertyName = "user_name")]
        public string UserName { get; set; }
        [JsonProperty(PropertyName = "given_name")]
        public string GivenName { get; set; }
        [JsonProperty(PropertyName = "family_name")]
        public string FamilyName { get; set; }
        [JsonProperty(PropertyName = "user_reference")]
        public string UserReference { get; set; }
        [JsonProperty(PropertyName = "flow_hint")]
        public string FlowHint { get; set; }
    }
}
