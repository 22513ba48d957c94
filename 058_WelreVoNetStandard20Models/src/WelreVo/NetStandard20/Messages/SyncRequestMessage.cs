using System;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.Messages
{
    /// <summary>
    /// Request that creates an empty sync task of a package type.
    /// </summary>
    public class SyncRequestMessage
    {
        public SyncRequestData Data { get; set; }
    }

    public class SyncRequestData
    {
        public string Type { get; set; }
        public SyncRequestDataAttributes Attributes { get; set; }
    }

    public class SyncRequestDataAttributes
    {
        public string PackageType { get; set; }
    }

    /// <summary>
    /// Request that tells the network the sync task's attachment is uploaded.
    /// </summary>
    public class UpdateSyncRequestModel
    {
        public UpdateSyncData Data { get; set; }
    }

    public class UpdateSyncData
    {
        public Guid Id { get; set; }
        public string Type { get; set; }
        public UpdateSyncAttributes Attributes { get; set; }
        public UpdateSyncRelationships Relationships { get; set; }
    }

    public class UpdateSyncAttributes
    {
        public SummaryDetails Summary { get; set; }
    }

    /// <summary>
    /// The counts of the records the uploaded file holds, per kind.
    /// </summary>
    public class SummaryDetails
    {
        public int TotalInvoices { get; set; }
        public int TotalPayments { get; set; }
        public int TotalCompanies { get; set; }
        public int TotalContacts { get; set; }
        public int TotalGlAccounts { get; set; }
        public int TotalGlAccountEntries { get; set; }
        public int TotalCustomFields { get; set; }
    }

    public class UpdateSyncRelationships
    {
        public UpdateSyncAttachment Attachment { get; set; }
    }

    public class UpdateSyncAttachment
    {
        public SyncBaseModel Data { get; set; }
    }
}
