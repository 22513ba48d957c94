using System;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;
using WelreVo.NetStandard20.Models;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    /// <summary>
    /// The part of a payment applied to an invoice, in the export. BulkSync writes one CSV column per property.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PaymentAppliedSync : ISyncData
    {
        public MatchAction? OnMatchAction { get; set; }
        public string ErpKey { get; set; }
        public string PaymentErpKey { get; set; }
        public string InvoiceErpKey { get; set; }
        public int? EntryNumber { get; set; }
        public decimal? PaymentAppliedAmount { get; set; }
        public DateTime? ApplyToInvoiceDate { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }
}
