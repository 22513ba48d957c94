/*
 * Holds the login hint fields. Newtonsoft.Json writes them under the snake_case names given in the
 * JsonProperty attributes, and by default it still writes properties left null.
 */
using Newtonsoft.Json;

namespace CallaBex.S50.CloudId
{

    public class Login_hint
    {
        [JsonProperty("user_name")]
        public string UserName { get; set; }
        [JsonProperty("given_name")]
        public string GivenName { get; set; }
        [JsonProperty("family_name")]
        public string FamilyName { get; set; }
        [JsonProperty("user_reference")]
        public string UserReference { get; set; }

        [JsonProperty("flow_hint")]
        public string FlowHint { get; set; }
    }
}
