using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.DTO
{
    /// <summary>
    /// Data of the company that is registered as a business in the network, with its address
    /// and, optionally, its installations.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CompanyInfoDTO
    {
        public string BusinessID { get; set; }
        public string ExternalID { get; set; }
        public string Name { get; set; }
        public string TaxNumber { get; set; }
        public string Type { get; set; }
        public string Line1And2 { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string RegistrationNumber { get; set; }
        public string RegisteredLocation { get; set; }
        public string RegisteredCountry { get; set; }
        public List<CompanyInstallationInfoDTO> BusinessInstallations { get; set; }
    }
}
