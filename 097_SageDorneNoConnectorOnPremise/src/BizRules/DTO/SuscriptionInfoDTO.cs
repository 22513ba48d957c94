/*
 * Plain container of five strings tying a SuscriptionId to a managing account, a back-office
 * identifier and source, and an origin.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    [ExcludeFromCodeCoverage]
    public class SuscriptionInfoDTO
    {
        public string ManagingAccountId { get; set; }
        public string BackofficeId { get; set; }
        public string BackofficeSource { get; set; }
        public string SuscriptionId { get; set; }
        public string Origin { get; set; }
    }
}
