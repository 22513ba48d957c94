/*
 * Outbound invoice record built on the update sync model, with amounts held as nullable decimals
 * in both the invoice currency and the base currency, and excluded from code coverage.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json.Serialization;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    [ExcludeFromCodeCoverage]
    public class InvoiceModel : UpdateSyncModel, IOutboundSyncModel
    {
        public string ErpKey { get; set; }
        public string InvoiceTypeCode { get; set; }
        public decimal? TotalAmount { get; set; }
        public string CurrencyCode { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public decimal? OutstandingBalanceAmount { get; set; }
        public string SalesPersonName { get; set; }
        public decimal? SalesTaxAmount { get; set; }
        public string PurchaseOrderCode { get; set; }
        public DateTime? PaymentDueDate { get; set; }
        public string SalesPersonCode { get; set; }
        public decimal? DiscountAmount { get; set; }
        /// <summary>
        /// Each base currency amount is nullable on its own, so it can be absent even when the
        /// matching invoice currency amount is set.
        /// </summary>
        public decimal? BaseCurrencyTotalAmount { get; set; }
        public decimal? BaseCurrencySalesTaxAmount { get; set; }
        public decimal? BaseCurrencyDiscountAmount { get; set; }
    }
}
