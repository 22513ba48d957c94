/*
 * Names one role of a user in a business by product instance and tenant Guids, which are always
 * written, plus RoleId, RoleName and ProductCode, which are omitted when null. Example: RoleId
 * null and RoleName "Admin" give keys ProductInstanceId, RoleName and TenantId only.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSBusinessUserRole
    {
        [JsonProperty("ProductInstanceId")]
        public Guid ProductInstanceId { get; set; }

        [JsonProperty("RoleId", NullValueHandling = NullValueHandling.Ignore)]
        public Guid? RoleId { get; set; }

        [JsonProperty("RoleName", NullValueHandling = NullValueHandling.Ignore)]
        public string? RoleName { get; set; }

        [JsonProperty("TenantId")]
        public Guid TenantId { get; set; }

        [JsonProperty("ProductCode", NullValueHandling = NullValueHandling.Ignore)]
        public string? ProductCode { get; set; }
    }
}
