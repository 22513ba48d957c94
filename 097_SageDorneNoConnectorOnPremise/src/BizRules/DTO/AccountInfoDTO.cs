/*
 * Plain container pairing an account identifier with an external identifier and its source; it
 * holds no logic.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    [ExcludeFromCodeCoverage]
    public class AccountInfoDTO
    {
        public string ExternalID { get; set; }
        public string ExternalSource { get; set; }
        public string AccountId { get; set; }
    }
}
