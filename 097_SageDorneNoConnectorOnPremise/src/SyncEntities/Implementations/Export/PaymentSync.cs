using System;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;
using WelreVo.NetStandard20.Models;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    /// <summary>
    /// A payment (collection) of the export. BulkSync writes one CSV column per property.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PaymentSync : ISyncData
    {
        public MatchAction? OnMatchAction { get; set; }
        public string ErpKey { get; set; }
        public string CompanyErpKey { get; set; }
        public string PaymentType { get; set; }
        public string ReferenceCode { get; set; }
        public string MemoText { get; set; }
        public string TenderType { get; set; }
        public string BankAccountId { get; set; }
        public string CurrencyCode { get; set; }
        public decimal? CurrencyRate { get; set; }
        public DateTime? PaymentDate { get; set; }
        public DateTime? PostDate { get; set; }
        public decimal? PaymentAmount { get; set; }
        public decimal? UnappliedAmount { get; set; }
        public decimal? BaseCurrencyPaymentAmount { get; set; }
        public decimal? BaseCurrencyUnappliedAmount { get; set; }
        public bool? IsOpen { get; set; }
        public bool? IsVoided { get; set; }
        public bool? InDispute { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }
}
