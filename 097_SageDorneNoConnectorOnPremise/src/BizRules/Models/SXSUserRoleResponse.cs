/*
 * Describes one role assignment read from JSON: which user holds which role, whether as owner, and
 * the account, product instance, tenant and business it applies to. Every Guid and the IsOwner
 * flag are non-nullable, so a missing key leaves the type default (false for IsOwner) rather than
 * null. Only the audit dates can be null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSUserRoleResponse
    {
        [JsonProperty("Id")] public Guid Id { get; set; }

        [JsonProperty("UserId")] public Guid UserId { get; set; }

        [JsonProperty("IsOwner")] public bool IsOwner { get; set; }

        [JsonProperty("RoleId")] public Guid RoleId { get; set; }

        [JsonProperty("RoleName")] public string RoleName { get; set; }

        [JsonProperty("AccountId")] public Guid AccountId { get; set; }

        [JsonProperty("ProductInstanceId")] public Guid ProductInstanceId { get; set; }

        [JsonProperty("TenantId")] public Guid TenantId { get; set; }

        [JsonProperty("BusinessId")] public Guid BusinessId { get; set; }

        [JsonProperty("CreatedAt")] public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")] public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")] public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")] public string UpdatedBy { get; set; }
    }
}
