/*
 * Describes an invitation to a business: issuer, invitee email, optional locale, an AutoAccept
 * flag and a list of roles, each tied to a product instance and tenant. Role fields that are null
 * are left out of the JSON, so a role sent with only RoleName has no RoleId key at all.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSBusinessInvitation
    {
        [JsonProperty("IssuedBy")]
        public string IssuedBy { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Locale")]
        public string? Locale { get; set; }

        [JsonProperty("AutoAccept")]
        public bool AutoAccept { get; set; }

        /// <summary>
        /// Roles has no initializer and no null handling, so leaving it unset writes "Roles": null.
        /// </summary>
        [JsonProperty("Roles")]
        public List<SXSBusinessInvitationRole> Roles { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class SXSBusinessInvitationRole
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
