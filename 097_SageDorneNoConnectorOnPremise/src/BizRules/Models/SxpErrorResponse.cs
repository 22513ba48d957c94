/*
 * Error body with a code and optional owner details. The three owner strings line up with the
 * optional name and email arguments that SxpApiException accepts, and OwnerDetails is null when
 * the body lacks that key.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SxpErrorResponse
    {
        [JsonProperty("Code")] public string Code { get; set; }

        [JsonProperty("OwnerDetails")] public SxpErrorOwnerDetails OwnerDetails { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class SxpErrorOwnerDetails
    {
        [JsonProperty("FirstName")] public string FirstName { get; set; }

        [JsonProperty("LastName")] public string LastName { get; set; }

        [JsonProperty("Email")] public string Email { get; set; }
    }
}
