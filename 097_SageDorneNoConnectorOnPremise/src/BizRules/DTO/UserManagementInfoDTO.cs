/*
 * Data holders for user management: one wrapper lists per-user entries with selection and
 * auto-accept flags, contact details, role names and an invitation string. A second wrapper lists
 * role entries. Every class is excluded from code coverage.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    [ExcludeFromCodeCoverage]
    public class UserManagementInfoDTO
    {
        /// <summary>
        /// Null until assigned, so callers must check before iterating.
        /// </summary>
        public List<UserManagementUserInfoDTO> userManagementUserInfo { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class UserManagementUserInfoDTO
    {
        public bool ProductUserSelected { get; set; }
        public string ProductUserName { get; set; }
        public string ProductUserEmail { get; set; }
        public string ProductUserLocale { get; set; }
        public bool ProductUserAutoAccept { get; set; }
        public List<string> ProductUserRoleNames { get; set; }
        /// <summary>
        /// Kept as a plain string, so no GUID format is enforced here.
        /// </summary>
        public string ProductUserInvitationGuid { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class UserManagementRolesDTO_DEPRECATED
    {
        public List<UserManagementRoleDTO_DEPRECATED> userManagementRoles { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class UserManagementRoleDTO_DEPRECATED
    {
        public string ProductUserRoleName { get; set; }
        public string ProductUserVisibleRoleName { get; set; }
        public string ProductUserRoleId { get; set; }
    }
}
