/*
 * Plain container of five settable strings: client ID, redirect URI, device, user e-mail and
 * locale, with no validation or behaviour.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    [ExcludeFromCodeCoverage]
    public class NetworkSageIDTokenInfoDTO
    {
        public string SageIDclientId { get; set; }
        public string SageIDredirectUri { get; set; }
        public string Device { get; set; }
        public string UserSageIdEmail { get; set; }
        public string SageIDLocale { get; set; }
    }
}
