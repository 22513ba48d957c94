/*
 * Maps one user's role assignment within an account as read from JSON, with the role, product
 * instance and business nested as small objects. Most ids here are non-nullable Guids, so a
 * missing key yields Guid.Empty rather than null, while the timestamps are nullable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSAccountUserDataResponse
    {
        [JsonProperty("UserId")]
        public Guid UserId { get; set; }
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("IsOwner")]
        public bool IsOwner { get; set; }

        /// <summary>
        /// Role, ProductInstance and Business are nested objects that stay null when the JSON omits
        /// them or sends null, despite having no ? marker.
        /// </summary>
        [JsonProperty("Role")]
        public SXSAccountUserDataResponseRole Role { get; set; }

        [JsonProperty("AccountId")]
        public Guid AccountId { get; set; }

        [JsonProperty("ProductInstance")]
        public SXSAccountUserDataResponseProductInstance ProductInstance { get; set; }

        [JsonProperty("TenantId")]
        public Guid TenantId { get; set; }

        [JsonProperty("Business")]
        public SXSAccountUserDataResponseBusiness Business { get; set; }

        [JsonProperty("CreatedAt")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")]
        public string UpdatedBy { get; set; }
    }

    /// <summary>
    /// The role's own fields; Name uses = null! to silence nullable warnings but is still null
    /// until the JSON supplies it.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSAccountUserDataResponseRole
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; } = null!;

        [JsonProperty("Public")]
        public bool Public { get; set; }

        /// <summary>
        /// OrderWeighting is a plain int, so a missing key reads as 0.
        /// </summary>
        [JsonProperty("OrderWeighting")]
        public int OrderWeighting { get; set; }

        [JsonProperty("IsVisible")]
        public bool IsVisible { get; set; }

        [JsonProperty("IsDeprecated")]
        public bool IsDeprecated { get; set; }
    }


    [ExcludeFromCodeCoverage]
    public class SXSAccountUserDataResponseProductInstance
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("ProductCode")]
        public string ProductCode { get; set; } = null!;
    }

    [ExcludeFromCodeCoverage]
    public class SXSAccountUserDataResponseBusiness
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; } = null!;
    }
}
