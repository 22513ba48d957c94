using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    /// <summary>
    /// Token reply. The JSON keys follow the snake_case names of the OAuth2 token response.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SageIdTokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }

        /// <summary>
        /// Lifetime in seconds. If the key is missing this is 0.
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        private readonly DateTimeOffset _created = DateTimeOffset.UtcNow;

        /// <summary>
        /// JsonIgnore keeps this computed value out of any serialised output.
        /// </summary>
        [JsonIgnore]
        public long CreatedAt
        {
            get
            {
                // Computed as the creation time of this object plus ExpiresIn, in Unix seconds. For example,
                // created at 1000 with ExpiresIn 3600 it gives 4600, and a later read gives the same
                // value.
                var dto = _created;
                dto = dto.AddSeconds(ExpiresIn);
                return dto.ToUnixTimeSeconds();
            }
        }
    }
}
