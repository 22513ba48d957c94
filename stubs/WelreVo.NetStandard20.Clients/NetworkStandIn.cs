// STAND-IN: this folder stands in for the SDK's cloud clients (namespace WelreVo.NetStandard20.Clients),
// which talk to a cloud sync service that can't be had here and whose REST paths the tree doesn't give.
// The stand-in keeps the service in memory for this process: the sync tasks, the uploaded files and the
// observability events. It is compiled into 058's project (WelreVo.NetStandard20.Models), because the
// clients and PelmeLia use each other's types.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.Clients
{
    /// <summary>
    /// The in-memory sync service behind the stand-in clients. PostFromNetwork is the network's side
    /// (another application posting updates for a dataset); ReceivedFiles shows what an outbound
    /// sync delivered.
    /// </summary>
    public static class NetworkStandIn
    {
        internal class StoredSync
        {
            public Guid Id;
            public Guid DatasetId;
            public string PackageType;
            public string OperationType;
            public string Status;
            public SyncStep? StepName;
            public DateTime CreatedAt;
            public Guid AttachmentId;
            public Uri UploadUrl;
            public string Relationship;
            public string[] IncludedJson = new string[0];
            public Dictionary<string, string> ReceivedFiles = new Dictionary<string, string>();
        }

        internal static readonly object Gate = new object();
        internal static readonly List<StoredSync> Syncs = new List<StoredSync>();
        internal static readonly Dictionary<string, byte[]> Blobs = new Dictionary<string, byte[]>();
        internal static readonly List<Tuple<Guid, JsonApiDataModel<CreateEventMessage>>> Events = new List<Tuple<Guid, JsonApiDataModel<CreateEventMessage>>>();

        /// <summary>
        /// Posts a sync from the network for the dataset: relationship names the kind of records
        /// ("Invoices", "Payments" or "Companies"), included holds the records as JSON text.
        /// </summary>
        public static Guid PostFromNetwork(Guid datasetId, string relationship, params string[] included)
        {
            var sync = new StoredSync
            {
                Id = Guid.NewGuid(),
                DatasetId = datasetId,
                OperationType = "fromNetwork",
                Status = "Completed",
                StepName = SyncStep.Finalized,
                CreatedAt = DateTime.UtcNow,
                Relationship = relationship,
                IncludedJson = included ?? new string[0]
            };
            lock (Gate)
                Syncs.Add(sync);
            return sync.Id;
        }

        /// <summary>
        /// The CSV files (name and text) of the zip an outbound sync delivered, once the sync was
        /// updated; empty before.
        /// </summary>
        public static IDictionary<string, string> ReceivedFiles(Guid datasetId, Guid syncId)
        {
            lock (Gate)
            {
                var sync = Syncs.FirstOrDefault(s => s.DatasetId == datasetId && s.Id == syncId);
                return sync == null ? new Dictionary<string, string>() : new Dictionary<string, string>(sync.ReceivedFiles);
            }
        }

        internal static StoredSync Find(Guid datasetId, Guid syncId)
        {
            return Syncs.FirstOrDefault(s => s.DatasetId == datasetId && s.Id == syncId);
        }

        /// <summary>
        /// Stores an upload when the address is one the service handed out for a sync.
        /// </summary>
        internal static bool PutBlob(string url, byte[] content)
        {
            lock (Gate)
            {
                if (url == null || !Syncs.Any(s => s.UploadUrl != null && s.UploadUrl.ToString() == url))
                    return false;
                Blobs[url] = content;
                return true;
            }
        }

        /// <summary>
        /// Reads the uploaded zip of the sync and keeps its CSV files.
        /// </summary>
        internal static bool Process(StoredSync sync)
        {
            byte[] content;
            if (!Blobs.TryGetValue(sync.UploadUrl.ToString(), out content))
                return false;
            var files = new Dictionary<string, string>();
            try
            {
                using (var archive = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
                {
                    foreach (var entry in archive.Entries.Where(e => e.Name.EndsWith(".csv", StringComparison.OrdinalIgnoreCase)))
                    {
                        using (var reader = new StreamReader(entry.Open(), Encoding.UTF8))
                            files[entry.Name] = reader.ReadToEnd();
                    }
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
            sync.ReceivedFiles = files;
            sync.Status = "Completed";
            sync.StepName = SyncStep.Finalized;
            return true;
        }

        internal static SyncTaskData ToData(StoredSync sync)
        {
            var data = new SyncTaskData
            {
                Id = sync.Id.ToString(),
                Type = "SyncTask",
                Attributes = new SyncTaskAttributes { Status = sync.Status, StepName = sync.StepName }
            };
            if (sync.Relationship != null)
            {
                var relationship = new SyncRelationship { Data = sync.IncludedJson.Select(Head).ToArray() };
                data.Relationships = new SyncTaskRelationships();
                switch (sync.Relationship)
                {
                    case "Invoices": data.Relationships.Invoices = relationship; break;
                    case "Payments": data.Relationships.Payments = relationship; break;
                    case "Companies": data.Relationships.Companies = relationship; break;
                }
            }
            else
            {
                data.Relationships = new SyncTaskRelationships();
            }
            if (sync.UploadUrl != null)
                data.Relationships.Attachment = new UpdateSyncAttachment { Data = new SyncBaseModel { Id = sync.AttachmentId.ToString(), Type = "Attachment" } };
            return data;
        }

        internal static object[] AttachmentsOf(StoredSync sync)
        {
            if (sync.UploadUrl == null)
                return new object[0];
            var attachment = new AttachmentMessage
            {
                Id = sync.AttachmentId.ToString(),
                Type = "Attachment",
                Attributes = new AttachmentMessageAttributes { UploadUrl = sync.UploadUrl }
            };
            return new object[] { ToElement(JsonSerializer.Serialize(attachment, JsonOptions)) };
        }

        internal static object ToElement(string json)
        {
            using (var document = JsonDocument.Parse(json))
                return document.RootElement.Clone();
        }

        private static SyncBaseModel Head(string json)
        {
            var head = JsonSerializer.Deserialize<SyncBaseModel>(json, JsonOptions);
            return new SyncBaseModel { Id = head?.Id, Type = head?.Type };
        }

        internal static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase
        };

        internal static PelmeLiaResponse<T> Ok<T>(T value)
        {
            return new PelmeLiaResponse<T> { Success = true, Status = System.Net.HttpStatusCode.OK, Value = value };
        }

        internal static PelmeLiaResponse<T> Fail<T>(System.Net.HttpStatusCode status, string detail)
        {
            var apiError = new SageApiErroredModel<Error>
            {
                Errors = new[] { new Error { Status = (int)status, Title = status.ToString(), Detail = detail } }
            };
            return new PelmeLiaResponse<T>
            {
                Success = false,
                Status = status,
                ApiError = apiError,
                Error = new ErrorResult { Title = $"{(int)status} {status}", Status = (int)status, Content = JsonSerializer.Serialize(apiError, JsonOptions) }
            };
        }
    }
}
