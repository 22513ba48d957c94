/*
 * Plain container of five user strings: first and last name, initials, locale and external
 * identifier; nothing here validates or derives them.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    [ExcludeFromCodeCoverage]
    public class SageUserInfoDTO
    {
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        public string UserInitials { get; set; }
        public string UserLocale { get; set; }
        public string UserExternalId { get; set; }
    }
}
