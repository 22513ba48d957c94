/*
 * Plain data holder for a company installation's ID, configuration and type strings plus an
 * Overwrite flag, with no validation of any value.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    [ExcludeFromCodeCoverage]
    public class CompanyInstallationInfoDTO
    {
        public string InstallationID { get; set; }
        public string InstallationConfiguration { get; set; }
        public string InstallationType { get; set; }
        public bool Overwrite { get; set; }
    }
}
