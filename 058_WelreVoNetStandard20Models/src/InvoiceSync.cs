/*
 * Defines JSON:API-style invoice resources for both directions: outbound InvoiceSync with
 * InvoiceAttributes and per-item relationship wrappers, and inbound InboundInvoiceSync with a flat
 * attribute set and array-based relationships. Each resource overrides Type with a starting value
 * of "Invoice", and related items are referenced as SyncBaseModel entries. Several members are
 * left out of the written JSON when null through System.Text.Json attributes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using WelreVo.NetStandard20.Messages;
using IIncludable = WelreVo.NetStandard20.Messages.IIncludable;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Outbound invoice attributes, adding vendor, identity, e-invoice status and line data to the
    /// base invoice sync model.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InvoiceAttributes : InvoiceSyncModel
    {
        public string VendorErpKey { get; set; }
        /// <summary>
        /// Dropped from the written JSON when null, so an attribute set without an action carries
        /// no action key.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Action { get; set; }
        public Guid InvoiceId { get; set; }
        public string InvoiceReferenceCode { get; set; }
        public string InvoiceType { get; set; }
        public Guid? CustomerId { get; set; }
        public string DepartmentErpKey { get; set; }
        public string Description { get; set; }
        public string PaymentPriority { get; set; }
        public string TermName { get; set; }
        public string EInvoiceStatus { get; set; }
        public Guid? EInvoiceStatusId { get; set; }
        public string EInvoiceStatusReasonCode { get; set; }
        /// <summary>
        /// Lines are embedded here as full attribute objects rather than as references.
        /// </summary>
        public InvoiceLineAttributes[] Lines { get; set; }
        
    }

    /// <summary>
    /// Inbound invoice attributes as a standalone flat set, not derived from the invoice sync
    /// model, so a change to that base model does not reach this class.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InvoiceInboundAttributes
    {
        public string ErpKey { get; set; }
        public string CompanyErpKey { get; set; }
        public string CustomerErpKey { get; set; }
        public string VendorErpKey { get; set; }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Action { get; set; }
        public Guid InvoiceId { get; set; }
        public string InvoiceReferenceCode { get; set; }
        public bool? SendImmediately { get; set; }
        public bool? IsEInvoice { get; set; }
        public string InvoiceType { get; set; }
        public Guid? CustomerId { get; set; }
        public double? TotalAmount { get; set; }
        public string CurrencyCode { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
        /// <summary>
        /// Defaults to false, so a payload without IsDraft deserializes as not a draft.
        /// </summary>
        public bool IsDraft { get; set; } = false;
        public string OnHold { get; set; }
        public string DepartmentErpKey { get; set; }
        public string Description { get; set; }
        public double? DiscountAmount { get; set; }
        public double? OutstandingBalanceAmount { get; set; }
        public DateTime? PaymentDueDate { get; set; }
        public string PaymentPriority { get; set; }
        public string PurchaseOrderCode { get; set; }
        public string SalesPersonCode { get; set; }
        public double? SalesTaxAmount { get; set; }
        public string TermName { get; set; }
        public string EInvoiceStatus { get; set; }
        public Guid? EInvoiceStatusId { get; set; }
        public string EInvoiceStatusReasonCode { get; set; }
        public InvoiceLineInboundAttributes[] Lines { get; set; }
        public DateTime? ErpCreated { get; set; }
        /// <summary>
        /// The amounts above are doubles while the shipping amounts are decimals, so combining them
        /// needs an explicit conversion.
        /// </summary>
        public decimal? ShippingAmount { get; set; }
        public decimal? BaseCurrencyShippingAmount { get; set; }
        /// <summary>
        /// Omitted from the written JSON when null.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public TaxSummary[] TaxSummary { get; set; }
    }

    /// <summary>
    /// Inbound invoice resource whose Relationships hold an array of references for each kind.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InboundInvoiceSync : SyncBaseModel, IIncludable
    {
        public InvoiceInboundAttributes Attributes { get; set; }
        public InboundRelationships Relationships { get; set; }
        public override string Type { get; set; } = "Invoice";
    }

    /// <summary>
    /// Groups related items by kind, each wrapper holding an array of references; at this level
    /// only Attachments is dropped from the output when null.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InboundRelationships
    {
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public InboundAttachments Attachments { get; set; }
        public InboundCompanies Companies { get; set; }
        public InboundInvoiceLines Lines { get; set; }
        public InboundCreditMemoApplications Applications { get; set; }
    }

    /// <summary>
    /// Each inbound wrapper in this file omits its Data array from the written JSON when null.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InboundInvoiceLines
    {
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public SyncBaseModel[] Data { get; set; }
    }

    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InboundAttachments
    {
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public SyncBaseModel[] Data { get; set; }
    }

    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InboundCompanies
    {
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public SyncBaseModel[] Data { get; set; }
    }

    public class InboundCreditMemoApplications
    {
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public SyncBaseModel[] Data { get; set; }
    }

    /// <summary>
    /// Outbound invoice resource, paired with the list-based Relationships below.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InvoiceSync: SyncBaseModel, IIncludable
    {
        public InvoiceAttributes Attributes { get; set; }
        public Relationships Relationships { get; set; }
        public override string Type { get; set; } = "Invoice";
    }

    /// <summary>
    /// Outbound relationships: Attachments and Lines are lists of single-reference wrappers, unlike
    /// the inbound wrappers that each hold one array, and Company is a CompanyData value.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class Relationships
    {
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public List<Attachments> Attachments { get; set; }
        public CompanyData Company { get; set; }
        public List<InvoiceLines> Lines { get; set; }
    }

    /// <summary>
    /// Wraps one line reference, so a list of these represents several lines.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InvoiceLines
    {
        public SyncBaseModel Data { get; set; }
    }

    /// <summary>
    /// Wraps one attachment reference in the same way.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class Attachments
    {
        public SyncBaseModel Data { get; set; }
    }
}
