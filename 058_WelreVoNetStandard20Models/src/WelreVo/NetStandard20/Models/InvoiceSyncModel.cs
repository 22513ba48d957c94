using System;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Invoice as the network keeps it: the outbound invoice with its network ids, keys, flags
    /// and the tax summary as JSON text.
    /// </summary>
    public class InvoiceSyncModel : InvoiceModel
    {
        public Guid? NetworkId { get; set; }
        public Guid? CompanyNetworkId { get; set; }
        public string CompanyErpKey { get; set; }
        public Guid? CustomerNetworkId { get; set; }
        public string CustomerErpKey { get; set; }
        public string ReferenceCode { get; set; }
        public bool IsDraft { get; set; }
        public bool OnHold { get; set; }
        public bool? IsEInvoice { get; set; }
        public Guid? WorkflowStatusId { get; set; }
        public string TaxSummary { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }

    /// <summary>
    /// Line of an invoice.
    /// </summary>
    public class InvoiceLineSyncModel : IOutboundSyncModel
    {
        public Guid? InvoiceNetworkId { get; set; }
        public DateTime? ReportingDate { get; set; }
        public string AccountNumber { get; set; }
        public string Description { get; set; }
        public string LineNumber { get; set; }
        public string ProductCode { get; set; }
        public decimal? Quantity { get; set; }
        public string UnitMeasureCode { get; set; }
        public decimal? UnitPrice { get; set; }
        public decimal? TotalAmount { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }

    /// <summary>
    /// Tax summary entry of an inbound invoice.
    /// </summary>
    public class TaxSummary
    {
    }

    /// <summary>
    /// Company relationship of an outbound invoice.
    /// </summary>
    public class CompanyData
    {
    }

    /// <summary>
    /// Attachment of an invoice updated on the network.
    /// </summary>
    public class AttachmentErpUpdateModel
    {
        public Guid? NetworkId { get; set; }
        public Guid? InvoiceNetworkId { get; set; }
        public string FileName { get; set; }
        public string FileExt { get; set; }
        public string AttachmentType { get; set; }
        public string Origin { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }
}
