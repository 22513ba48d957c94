/*
 * Outbound record of a credit memo applied to an invoice. Records are identified by ERP keys and
 * optional network ids, and carry the amount, apply date and entry number.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;
using WelreVo.NetStandard20.Interfaces;

namespace WelreVo.NetStandard20.Models
{
    [ExcludeFromCodeCoverage]
    public class CreditMemoAppliedSyncModel : UpdateSyncModel, IErpKeySyncModel, IOutboundSyncModel
    {
        public Guid? NetworkId { get; set; }
        public string ErpKey { get; set; }
        public string InvoiceErpKey { get; set; }
        public Guid? InvoiceNetworkId { get; set; }
        public string CreditMemoInvoiceErpKey { get; set; }
        public int EntryNumber { get; set; }
        /// <summary>
        /// ApplyToInvoiceDate is not nullable, unlike Created and Modified. When it is absent from
        /// the JSON it stays DateTime.MinValue.
        /// </summary>
        public DateTime ApplyToInvoiceDate { get; set; }
        public decimal CreditMemoAppliedAmount { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }

        [JsonExtensionData]
        public Dictionary<string, object> ExtensionData { get; set; }
    }
}
