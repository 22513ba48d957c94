/*
 * Pairs lists of business user roles to add and remove; both start null despite = null!, so each
 * must be set or it is written as JSON null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSBusinessUserRoles
    {
        [JsonProperty("RolesAdded")]
        public List<SXSBusinessUserRole> RolesAdded { get; set; } = null!;
        [JsonProperty("RolesRemoved")]
        public List<SXSBusinessUserRole> RolesRemoved { get; set; } = null!;
    }
}
