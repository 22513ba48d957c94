using System;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;
using WelreVo.NetStandard20.Models;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    /// <summary>
    /// An invoice of the export. BulkSync writes one CSV column per property.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class InvoiceSync : ISyncData
    {
        public MatchAction? OnMatchAction { get; set; }
        public string ErpKey { get; set; }
        public Guid? NetworkId { get; set; }
        public string CompanyErpKey { get; set; }
        public Guid? CompanyNetworkId { get; set; }
        public string CustomerErpKey { get; set; }
        public Guid? CustomerNetworkId { get; set; }
        public string InvoiceTypeCode { get; set; }
        public string InvoiceStatusCode { get; set; }
        public string ReferenceCode { get; set; }
        public string PurchaseOrderCode { get; set; }
        public string CurrencyCode { get; set; }
        public decimal? CurrencyRate { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTime? PostedDate { get; set; }
        public DateTime? PaymentDueDate { get; set; }
        public DateTime? InvoiceClosedDate { get; set; }
        public DateTime? DiscountDate { get; set; }
        public DateTime? ImportedDate { get; set; }
        public decimal? TotalAmount { get; set; }
        public decimal? SalesTaxAmount { get; set; }
        public decimal? DiscountAmount { get; set; }
        public decimal? ShippingAmount { get; set; }
        public decimal? OutstandingBalanceAmount { get; set; }
        public decimal? BaseCurrencyTotalAmount { get; set; }
        public decimal? BaseCurrencySalesTaxAmount { get; set; }
        public decimal? BaseCurrencyDiscountAmount { get; set; }
        public decimal? BaseCurrencyShippingAmount { get; set; }
        public decimal? BaseCurrencyOutstandingBalanceAmount { get; set; }
        public bool? IsVoided { get; set; }
        public bool? InDispute { get; set; }
        public bool? IsEInvoice { get; set; }
        public bool? SendImmediately { get; set; }
        public string SalespersonCode { get; set; }
        public string SalespersonName { get; set; }
        public string TermsCode { get; set; }
        public string SpecialTerms { get; set; }
        public string PreferredDeliveryMethod { get; set; }
        public string TaxAnalysisSummary { get; set; }
        public Guid? WorkflowStatusId { get; set; }
        public string WorkflowStatusCode { get; set; }
        public string WorkflowStatusNotes { get; set; }
        public string WorkflowStatusReasonCode { get; set; }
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
