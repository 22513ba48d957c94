using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    /// <summary>
    /// Organisation, company and country identifiers for the DorneNo side.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DorneNoInfoDTO
    {
        public string DorneNoOrgId { get; set; }
        public string DorneNoCompanyId { get; set; }
        public string DorneNoCountry { get; set; }
    }
}
