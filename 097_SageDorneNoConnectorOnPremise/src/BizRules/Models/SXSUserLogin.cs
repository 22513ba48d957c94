/*
 * Four-field login request serialized by Newtonsoft.Json under the name in each JsonProperty
 * attribute, so renaming a C# property does not change the JSON it writes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSUserLogin
    {
        [JsonProperty("ProductCode")] public string ProductCode { get; set; }

        [JsonProperty("Platform")] public string Platform { get; set; }

        [JsonProperty("TenantId")] public Guid TenantId { get; set; }

        [JsonProperty("BusinessId")] public Guid BusinessId { get; set; }
    }
}
