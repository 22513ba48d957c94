/*
 * Describes a change to one user's account access: three permission flags plus lists of roles to
 * add and remove. Each role carries product instance, business and tenant Guids, with optional
 * RoleId, RoleName and ProductCode that are left out of the JSON when null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSAccountUserData
    {
        [JsonProperty("AccountPermissions")]
        public SXSAAccountPermissions AccountPermissions { get; set; } = null!;

        /// <summary>
        /// The = null! initializers only silence nullable warnings; both lists start null, so a
        /// caller must assign them or they are written as JSON null.
        /// </summary>
        [JsonProperty("RolesAdded")]
        public List<SXSAccountUserRole> RolesAdded { get; set; } = null!;
        [JsonProperty("RolesRemoved")]
        public List<SXSAccountUserRole> RolesRemoved { get; set; } = null!;
    }

    [ExcludeFromCodeCoverage]
    public class SXSAAccountPermissions
    {
        [JsonProperty("UserManagement")]
        public bool UserManagement { get; set; }

        [JsonProperty("SubscriptionManagement")]
        public bool SubscriptionManagement { get; set; }

        [JsonProperty("CloudConnectionManagement")]
        public bool CloudConnectionManagement { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class SXSAccountUserRole
    {
        /// <summary>
        /// Unlike the nullable fields below, these three Guids are always written, and left unset
        /// they go out as Guid.Empty.
        /// </summary>
        [JsonProperty("ProductInstanceId")]
        public Guid ProductInstanceId { get; set; }
        [JsonProperty("BusinessId")]
        public Guid BusinessId { get; set; }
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
