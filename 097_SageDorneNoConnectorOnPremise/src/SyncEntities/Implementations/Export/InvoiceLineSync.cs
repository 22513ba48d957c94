using System;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;
using WelreVo.NetStandard20.Models;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    /// <summary>
    /// A line of an invoice of the export. BulkSync writes one CSV column per property.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class InvoiceLineSync : ISyncData
    {
        public MatchAction? OnMatchAction { get; set; }
        public string ErpKey { get; set; }
        public Guid? NetworkId { get; set; }
        public string InvoiceErpKey { get; set; }
        public Guid? InvoiceNetworkId { get; set; }
        public string LineNumber { get; set; }
        public string ProductCode { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public string FinancialAccountErpKey { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? QuantityShipped { get; set; }
        public decimal? QuantityReceived { get; set; }
        public string UnitMeasureCode { get; set; }
        public decimal? UnitPrice { get; set; }
        public decimal? TotalAmount { get; set; }
        public string TaxCode { get; set; }
        public decimal? TaxRate { get; set; }
        public string ExemptionCode { get; set; }
        public decimal? SalesTaxAmount { get; set; }
        public decimal? BaseCurrencySalesTaxAmount { get; set; }
        public DateTime? ReportingDate { get; set; }
        public string OriginAddressLine1 { get; set; }
        public string OriginAddressLine2 { get; set; }
        public string OriginAddressLine3 { get; set; }
        public string OriginAddressCity { get; set; }
        public string OriginAddressRegion { get; set; }
        public string OriginAddressPostalCode { get; set; }
        public string OriginAddressCountry { get; set; }
        public decimal? OriginAddressLatitude { get; set; }
        public decimal? OriginAddressLongitude { get; set; }
        public string BillToAddressLine1 { get; set; }
        public string BillToAddressLine2 { get; set; }
        public string BillToAddressLine3 { get; set; }
        public string BillToAddressCity { get; set; }
        public string BillToAddressRegion { get; set; }
        public string BillToAddressPostalCode { get; set; }
        public string BillToAddressCountry { get; set; }
        public decimal? BillToAddressLatitude { get; set; }
        public decimal? BillToAddressLongitude { get; set; }
        public string ShipToAddressLine1 { get; set; }
        public string ShipToAddressLine2 { get; set; }
        public string ShipToAddressLine3 { get; set; }
        public string ShipToAddressCity { get; set; }
        public string ShipToAddressRegion { get; set; }
        public string ShipToAddressPostalCode { get; set; }
        public string ShipToAddressCountry { get; set; }
        public decimal? ShipToAddressLatitude { get; set; }
        public decimal? ShipToAddressLongitude { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }
}
