/*
 * Maps a JSON body with a principal and provider pair plus a user's names, initials and locale,
 * all seven as nullable strings; with no NullValueHandling set, Newtonsoft.Json writes unset
 * values as explicit JSON nulls.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSAccountInvitationAccept
    {
        [JsonProperty("PrincipalId")]
        public string? PrincipalId { get; set; }

        [JsonProperty("ProviderType")]
        public string? ProviderType { get; set; }

        [JsonProperty("ProviderId")]
        public string? ProviderId { get; set; }

        [JsonProperty("FirstName")]
        public string? FirstName { get; set; }

        [JsonProperty("LastName")]
        public string? LastName { get; set; }

        [JsonProperty("Initials")]
        public string? Initials { get; set; }

        [JsonProperty("Locale")]
        public string? Locale { get; set; }
    }
}
