/*
 * Declares the JSON request and response shapes grouped in regions named Access Control System,
 * Bridge and Business Service. ACS requests name permissions and policies by Guid, wrapped as
 * {"Id": ...} objects in a role request and as bare Guid lists in a permission update; Bridge
 * requests name permissions by string inside {"Name": ...} objects instead. Optional request
 * fields carry NullValueHandling.Ignore so unset values are left out of the body, while fields
 * without it are written as JSON null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    #region Access Control System (ACS)

    #region Requests

    /// <summary>
    /// Only Name and ProductId are always written; every other field is dropped from the JSON when
    /// null. Example: Name "Viewer", a ProductId and Public false give
    /// {"Name":"Viewer","ProductId":"...","Public":false}, with no Owner, Permissions or Policies
    /// keys.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSACSRoleRequest
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("ProductId")]
        public Guid ProductId { get; set; }

        [JsonProperty("Owner", NullValueHandling = NullValueHandling.Ignore)]
        public string? Owner { get; set; }

        /// <summary>
        /// Nullable bools and ints let a caller tell unset from false or 0: null omits the key,
        /// while false or 0 is sent.
        /// </summary>
        [JsonProperty("Public", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Public { get; set; }

        [JsonProperty("OrderWeighting", NullValueHandling = NullValueHandling.Ignore)]
        public int? OrderWeighting { get; set; }

        [JsonProperty("IsVisible", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsVisible { get; set; }

        [JsonProperty("IsDeprecated", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDeprecated { get; set; }

        [JsonProperty("Tag", NullValueHandling = NullValueHandling.Ignore)]
        public string? Tag { get; set; }

        /// <summary>
        /// An empty list is still written as [], only null removes the key.
        /// </summary>
        [JsonProperty("Permissions", NullValueHandling = NullValueHandling.Ignore)]
        public List<SXSACSPermissionId>? Permissions { get; set; }

        [JsonProperty("Policies", NullValueHandling = NullValueHandling.Ignore)]
        public List<SXSACSPolicyId>? Policies { get; set; }
    }

    /// <summary>
    /// Wraps a single Guid so the list serializes as objects like {"Id":"..."} rather than bare
    /// Guids; SXSACSPolicyId below has the same shape.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSACSPermissionId
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class SXSACSPolicyId
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
    }

    /// <summary>
    /// Unlike the role request, these lists hold bare Guids and have no null handling, so an unset
    /// list is written as JSON null.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSACSRolePermissionsUpdate
    {
        [JsonProperty("PermissionsAdded")]
        public List<Guid> PermissionsAdded { get; set; }

        [JsonProperty("PermissionsRemoved")]
        public List<Guid> PermissionsRemoved { get; set; }
    }

    #endregion

    #endregion


    #region Bridge

    #region Responses

    /// <summary>
    /// In the Bridge region, a user tied to a BusinessId; compare SXSBusinessUsersResponse, which
    /// adds DisplayEmail, Platform and LastAccessed but has no Roles.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSBridgeBusinessUsersResponse
    {
        [JsonProperty("UserId")]
        public Guid UserId { get; set; }

        [JsonProperty("BusinessId")]
        public Guid BusinessId { get; set; }

        [JsonProperty("Email")]
        public string? Email { get; set; }

        [JsonProperty("FirstName")]
        public string? FirstName { get; set; }

        [JsonProperty("LastName")]
        public string? LastName { get; set; }

        [JsonProperty("Initials")]
        public string? Initials { get; set; }

        [JsonProperty("Locale")]
        public string? Locale { get; set; }

        [JsonProperty("ExternalId")]
        public string? ExternalId { get; set; }

        [JsonProperty("ExternalSource")]
        public string? ExternalSource { get; set; }

        /// <summary>
        /// Roles are plain strings here, not role objects, and the list is null if the key is
        /// absent.
        /// </summary>
        [JsonProperty("Roles")]
        public List<string> Roles { get; set; }

        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("CreatedBy")]
        public string? CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")]
        public string? UpdatedBy { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class SXSBridgeRolePermissionResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Category")]
        public string Category { get; set; }

        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }

        [JsonProperty("IsVisible")]
        public bool IsVisible { get; set; }

        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// CreatedAt and UpdatedAt are kept as raw long values rather than DateTime, so no date
        /// parsing happens on read and a caller must convert them.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public long CreatedAt { get; set; }

        [JsonProperty("OrderWeighting", NullValueHandling = NullValueHandling.Ignore)]
        public int? OrderWeighting { get; set; }

        [JsonProperty("RequiredContextKeys", NullValueHandling = NullValueHandling.Ignore)]
        public List<string>? RequiredContextKeys { get; set; }

        [JsonProperty("UpdatedBy", NullValueHandling = NullValueHandling.Ignore)]
        public string? UpdatedBy { get; set; }

        [JsonProperty("UpdatedAt", NullValueHandling = NullValueHandling.Ignore)]
        public long? UpdatedAt { get; set; }
    }

    /// <summary>
    /// The Bridge counterpart of SXSACSRolePermissionsUpdate, naming permissions by {"Name": ...}
    /// objects instead of Guids.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSBridgeRolePermissionsUpdate
    {
        [JsonProperty("PermissionsAdded")]
        public List<SXSBridgeRolePermissionName> PermissionsAdded { get; set; }

        [JsonProperty("PermissionsRemoved")]
        public List<SXSBridgeRolePermissionName> PermissionsRemoved { get; set; }
    }

    #endregion

    #region Requests

    /// <summary>
    /// All three fields are always written; the = null! initializers leave them null until set, so
    /// an unset field goes out as JSON null.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSBridgeRoleRequest
    {
        [JsonProperty("Name")]
        public string Name { get; set; } = null!;

        [JsonProperty("ProductCode")]
        public string ProductCode { get; set; } = null!;

        [JsonProperty("Permissions")]
        public List<SXSBridgeRolePermissionName> Permissions { get; set; } = null!;
    }

    /// <summary>
    /// Wraps a permission name as {"Name":"..."}, used both in role requests and in permission
    /// updates.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSBridgeRolePermissionName
    {
        [JsonProperty("Name")]
        public string Name { get; set; } = null!;
    }

    #endregion

    #endregion


    #region Business Service

    #region Responses

    [ExcludeFromCodeCoverage]
    public class SXSBusinessUsersResponse
    {
        [JsonProperty("UserId")]
        public Guid UserId { get; set; }

        [JsonProperty("Email")]
        public string? Email { get; set; }

        [JsonProperty("FirstName")]
        public string? FirstName { get; set; }

        [JsonProperty("LastName")]
        public string? LastName { get; set; }

        [JsonProperty("Initials")]
        public string? Initials { get; set; }

        [JsonProperty("Locale")]
        public string? Locale { get; set; }

        [JsonProperty("DisplayEmail")]
        public string? DisplayEmail { get; set; }

        [JsonProperty("ExternalId")]
        public string? ExternalId { get; set; }

        [JsonProperty("ExternalSource")]
        public string? ExternalSource { get; set; }

        [JsonProperty("Platform")]
        public string? Platform { get; set; }

        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("CreatedBy")]
        public string? CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")]
        public string? UpdatedBy { get; set; }

        [JsonProperty("BusinessId")]
        public Guid BusinessId { get; set; }

        /// <summary>
        /// LastAccessed is nullable, so a missing or null key reads as null rather than
        /// DateTime.MinValue, unlike CreatedAt.
        /// </summary>
        [JsonProperty("LastAccessed")]
        public DateTime? LastAccessed { get; set; }
    }

    /// <summary>
    /// Only an Id is read; any other keys in the reply are skipped under Newtonsoft.Json's default
    /// settings.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSCreateRoleResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
    }

    #endregion

    #endregion
}
