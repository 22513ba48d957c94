using System;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.Messages
{
    /// <summary>
    /// Sync task answered when a sync is created or updated; Included holds its attachments as
    /// JSON elements.
    /// </summary>
    public class SyncResponseMessage
    {
        public SyncTaskData Data { get; set; }
        public object[] Included { get; set; }
    }

    /// <summary>
    /// Sync task with its details; Included holds the related records as JSON elements.
    /// </summary>
    public class RetrieveSyncResponseMessage
    {
        public SyncTaskData Data { get; set; }
        public object[] Included { get; set; }
    }

    /// <summary>
    /// One sync task found by a query.
    /// </summary>
    public class QuerySyncResponseMessage : SyncBaseModel
    {
    }

    /// <summary>
    /// One page of a query's results.
    /// </summary>
    public class PaginatedQueryResponseMessage<T>
    {
        public T[] Data { get; set; }
    }

    public class SyncTaskData : SyncBaseModel
    {
        public SyncTaskAttributes Attributes { get; set; }
        public SyncTaskRelationships Relationships { get; set; }
    }

    /// <summary>
    /// StepName stays null until the network has reached a step.
    /// </summary>
    public class SyncTaskAttributes
    {
        public string Status { get; set; }
        public SyncStep? StepName { get; set; }
    }

    /// <summary>
    /// The kind of records a sync from the network carries; only the kind present is set.
    /// </summary>
    public class SyncTaskRelationships
    {
        public SyncRelationship Invoices { get; set; }
        public SyncRelationship Payments { get; set; }
        public SyncRelationship Companies { get; set; }
        public UpdateSyncAttachment Attachment { get; set; }
    }

    public class SyncRelationship
    {
        public SyncBaseModel[] Data { get; set; }
    }

    /// <summary>
    /// Attachment of a sync task: where its data file is to be uploaded.
    /// </summary>
    public class AttachmentMessage : SyncBaseModel
    {
        public AttachmentMessageAttributes Attributes { get; set; }
    }

    public class AttachmentMessageAttributes
    {
        public Uri UploadUrl { get; set; }
    }
}
