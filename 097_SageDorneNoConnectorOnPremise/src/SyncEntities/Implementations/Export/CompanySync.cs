using System;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;
using WelreVo.NetStandard20.Models;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    /// <summary>
    /// A company (customer, supplier or the own company) of the export. BulkSync writes one CSV column per property.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CompanySync : ISyncData
    {
        public MatchAction? OnMatchAction { get; set; }
        public string ErpKey { get; set; }
        public string CompanyName { get; set; }
        public string CompanyType { get; set; }
        public bool? IsActive { get; set; }
        public Guid? NetworkId { get; set; }
        public string ParentCompanyErpKey { get; set; }
        public Guid? ParentCompanyNetworkId { get; set; }
        public string DefaultCurrencyCode { get; set; }
        public string PrimaryContactErpKey { get; set; }
        public Guid? PrimaryContactNetworkId { get; set; }
        public string Address1 { get; set; }
        public string City { get; set; }
        public string StateRegion { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
        public string TaxId { get; set; }
        public string EmailAddress { get; set; }
        public string ExternalReference { get; set; }
    }
}
