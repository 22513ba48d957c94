using System;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;
using WelreVo.NetStandard20.Models;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    /// <summary>
    /// A contact of a company of the export. BulkSync writes one CSV column per property.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ContactSync : ISyncData
    {
        public MatchAction? OnMatchAction { get; set; }
        public string ErpKey { get; set; }
        public string CompanyErpKey { get; set; }
        public bool? IsActive { get; set; }
        public Guid? NetworkId { get; set; }
        public Guid? CompanyNetworkId { get; set; }
        public string ContactName { get; set; }
        public string Title { get; set; }
        public string EmailAddress { get; set; }
        public string Phone { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }
}
