/*
 * Defines invoice line and credit memo application resources for sync, each pairing an attributes
 * model with a starting Type, along with line attributes for both the outbound and the inbound
 * direction.
 */
using System;
using Newtonsoft.Json.Serialization;
using WelreVo.NetStandard20.Messages;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace WelreVo.NetStandard20.Models
{

    /// <summary>
    /// Adds account, department, location and offset account fields to the base line model.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InvoiceLineAttributes : InvoiceLineSyncModel
    {
        public string AccountNo { get; set; }
        public string AccountLabel { get; set; }
        public string DepartmentErpKey { get; set; }
        public string LocationErpKey { get; set; }
        public string OffsetGlAccountNo { get; set; }
    }

    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InvoiceLineSync : SyncBaseModel, IIncludable
    {
        public InvoiceLineAttributes Attributes { get; set; }
        public override string Type { get; set; } = "InvoiceLine";
    }

    /// <summary>
    /// Inbound line attributes with network identifiers and a reporting date added.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InvoiceLineInboundAttributes : InvoiceLineInboundSyncModel
    {
        public Guid? NetworkId { get; set; }
        public Guid? InvoiceNetworkId { get; set; }
        public DateTime? ReportingDate { get; set; }
    }

    /// <summary>
    /// Starts with the same "InvoiceLine" Type as InvoiceLineSync, so Type alone does not tell
    /// inbound lines from outbound ones.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InvoiceInboundLineSync : SyncBaseModel, IIncludable
    {
        public InvoiceLineInboundAttributes Attributes { get; set; }
        public override string Type { get; set; } = "InvoiceLine";
    }

    /// <summary>
    /// Reuses the ERP update model for credit memo applications as its attributes.
    /// </summary>
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class CreditMemoApplicationSync : SyncBaseModel, IIncludable
    {
        public CreditMemoAppliedErpUpdateSyncModel Attributes { get; set; }
        public override string Type { get; set; } = "CreditMemoApplication";
    }
}
