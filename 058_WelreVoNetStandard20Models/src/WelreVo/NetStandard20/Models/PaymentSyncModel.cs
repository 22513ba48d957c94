using System;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Payment as the network keeps it.
    /// </summary>
    public class PaymentSyncModel : UpdateSyncModel, IOutboundSyncModel
    {
        public Guid? NetworkId { get; set; }
        public Guid? CompanyNetworkId { get; set; }
        public string ErpKey { get; set; }
        public string CompanyErpKey { get; set; }
        public string BankAccountId { get; set; }
        public string TenderType { get; set; }
        public string CurrencyCode { get; set; }
        public string PaymentType { get; set; }
        public DateTime? PaymentDate { get; set; }
        public decimal CurrencyRate { get; set; }
        public decimal PaymentAmount { get; set; }
        public decimal UnappliedAmount { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
        public DateTime? ErpCreated { get; set; }
    }

    /// <summary>
    /// Payment created on the network, with its applications.
    /// </summary>
    public class PaymentErpUpdateSyncModel : PaymentSyncModel
    {
        public string Action { get; set; }
        public PaymentAppliedErpUpdateSyncModel[] PaymentApplications { get; set; }
    }

    /// <summary>
    /// Amount of a payment applied to an invoice.
    /// </summary>
    public class PaymentAppliedSyncModel : UpdateSyncModel, IOutboundSyncModel
    {
        public Guid? NetworkId { get; set; }
        public string ErpKey { get; set; }
        public Guid? PaymentNetworkId { get; set; }
        public string PaymentErpKey { get; set; }
        public Guid? InvoiceNetworkId { get; set; }
        public string InvoiceErpKey { get; set; }
        public int EntryNumber { get; set; }
        public DateTime ApplyToInvoiceDate { get; set; }
        public decimal PaymentAppliedAmount { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }

    /// <summary>
    /// Payment application created on the network.
    /// </summary>
    public class PaymentAppliedErpUpdateSyncModel : PaymentAppliedSyncModel
    {
        public string Action { get; set; }
    }

    /// <summary>
    /// Inbound payment resource whose type string is "Payment" (or "PaymentApplication" or
    /// "Company" for the items included beside it).
    /// </summary>
    public class InboundPaymentSync : SyncBaseModel, IIncludable
    {
        public PaymentInboundAttributes Attributes { get; set; }
    }

    /// <summary>
    /// Inbound payment attributes; amounts and rate are doubles.
    /// </summary>
    public class PaymentInboundAttributes
    {
        public string Action { get; set; }
        public Guid? PaymentId { get; set; }
        public Guid? CompanyId { get; set; }
        public string ErpKey { get; set; }
        public string CompanyErpKey { get; set; }
        public string BankAccountId { get; set; }
        public string TenderType { get; set; }
        public string CurrencyCode { get; set; }
        public string PaymentTypeCode { get; set; }
        public DateTime? PaymentDate { get; set; }
        public double? CurrencyRate { get; set; }
        public double? PaymentAmount { get; set; }
        public double? UnappliedAmount { get; set; }
        public DateTime? PostDate { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
        public DateTime? ErpCreated { get; set; }
    }

    /// <summary>
    /// Inbound payment application resource whose type string is "PaymentApplication".
    /// </summary>
    public class PaymentAppliedSync : SyncBaseModel, IIncludable
    {
        public PaymentAppliedErpUpdateSyncModel Attributes { get; set; }
        public override string Type { get; set; } = "PaymentApplication";
    }
}
