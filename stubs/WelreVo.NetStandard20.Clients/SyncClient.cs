// STAND-IN for the SDK's sync client (cloud sync service, see NetworkStandIn.cs): creates, updates,
// retrieves and queries sync tasks in the in-memory service. Only the members 058 and 097 call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.Clients
{
    public class SyncClient
    {
        private readonly PelmeLia _apiCall;

        public SyncClient(PelmeLia apiCall)
        {
            _apiCall = apiCall;
        }

        /// <summary>
        /// Creates an empty sync task to the network, with one attachment to upload its data to.
        /// </summary>
        public Task<PelmeLiaResponse<SyncResponseMessage>> CreateEmptySync(Guid datasetId, SyncRequestMessage request, string traceparent = null, string tracestate = null)
        {
            if (request?.Data?.Attributes == null)
                return Task.FromResult(NetworkStandIn.Fail<SyncResponseMessage>(HttpStatusCode.BadRequest, "The sync request has no attributes."));
            var sync = new NetworkStandIn.StoredSync
            {
                Id = Guid.NewGuid(),
                DatasetId = datasetId,
                PackageType = request.Data.Attributes.PackageType,
                OperationType = "toNetwork",
                Status = "Created",
                CreatedAt = DateTime.UtcNow,
                AttachmentId = Guid.NewGuid()
            };
            sync.UploadUrl = new Uri($"https://blob.invalid/{datasetId}/{sync.Id}/{sync.AttachmentId}.zip");
            lock (NetworkStandIn.Gate)
            {
                NetworkStandIn.Syncs.Add(sync);
                return Task.FromResult(NetworkStandIn.Ok(new SyncResponseMessage { Data = NetworkStandIn.ToData(sync), Included = NetworkStandIn.AttachmentsOf(sync) }));
            }
        }

        /// <summary>
        /// Creates a batch sync task to the network; like an empty sync it gets one attachment to
        /// upload its data to.
        /// </summary>
        public Task<PelmeLiaResponse<SyncResponseMessage>> CreateBatchSync(Guid datasetId, SyncRequestMessage request, string traceparent = null, string tracestate = null)
        {
            return CreateEmptySync(datasetId, request, traceparent, tracestate);
        }

        /// <summary>
        /// Uploads the content to the address; true when the address is one the service handed out.
        /// </summary>
        public async Task<bool> UploadZipFile(string url, System.Net.Http.StreamContent content)
        {
            byte[] bytes = await content.ReadAsByteArrayAsync();
            return NetworkStandIn.PutBlob(url, bytes);
        }

        /// <summary>
        /// Marks the sync task's attachment as uploaded; the service then reads the uploaded zip
        /// and finalises the sync.
        /// </summary>
        public Task<PelmeLiaResponse<SyncResponseMessage>> UpdateSync(Guid datasetId, UpdateSyncRequestModel request, string traceparent = null, string tracestate = null)
        {
            lock (NetworkStandIn.Gate)
            {
                var sync = request?.Data == null ? null : NetworkStandIn.Find(datasetId, request.Data.Id);
                if (sync == null)
                    return Task.FromResult(NetworkStandIn.Fail<SyncResponseMessage>(HttpStatusCode.NotFound, $"Sync task {request?.Data?.Id} not found in dataset {datasetId}."));
                if (request.Data.Relationships?.Attachment?.Data?.Id != sync.AttachmentId.ToString())
                    return Task.FromResult(NetworkStandIn.Fail<SyncResponseMessage>(HttpStatusCode.BadRequest, "The attachment does not belong to the sync task."));
                if (!NetworkStandIn.Process(sync))
                    return Task.FromResult(NetworkStandIn.Fail<SyncResponseMessage>(HttpStatusCode.BadRequest, "The attachment was not uploaded as a zip."));
                return Task.FromResult(NetworkStandIn.Ok(new SyncResponseMessage { Data = NetworkStandIn.ToData(sync), Included = NetworkStandIn.AttachmentsOf(sync) }));
            }
        }

        /// <summary>
        /// The sync task; with include "Details" also its records (or attachment) in Included.
        /// </summary>
        public Task<PelmeLiaResponse<RetrieveSyncResponseMessage>> RetrieveSync(Guid datasetId, Guid syncId, string include = null, string traceparent = null, string tracestate = null)
        {
            lock (NetworkStandIn.Gate)
            {
                var sync = NetworkStandIn.Find(datasetId, syncId);
                if (sync == null)
                    return Task.FromResult(NetworkStandIn.Fail<RetrieveSyncResponseMessage>(HttpStatusCode.NotFound, $"Sync task {syncId} not found in dataset {datasetId}."));
                var message = new RetrieveSyncResponseMessage { Data = NetworkStandIn.ToData(sync) };
                if (include != null && include.Split(',').Any(i => i.Trim().Equals("Details", StringComparison.OrdinalIgnoreCase)))
                {
                    message.Included = sync.Relationship != null
                        ? sync.IncludedJson.Select(NetworkStandIn.ToElement).ToArray()
                        : NetworkStandIn.AttachmentsOf(sync);
                }
                return Task.FromResult(NetworkStandIn.Ok(message));
            }
        }

        private static readonly Regex Clause = new Regex(@"^\s*(\w+)\s+(eq|ne|gt|ge|lt|le)\s+(.+?)\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The dataset's sync tasks that pass the filter ("field op value" clauses joined by "and",
        /// on operationtype and createdAt), ordered by createdAt ("asc" unless the order says
        /// "desc"), one page from offset of at most limit tasks.
        /// </summary>
        public Task<PelmeLiaResponse<PaginatedQueryResponseMessage<QuerySyncResponseMessage>>> QuerySyncs(Guid datasetId, string filter = null, string order = null, int offset = 0, int limit = 10, string fields = null, string include = null)
        {
            var conditions = new List<Func<NetworkStandIn.StoredSync, bool>>();
            if (!string.IsNullOrWhiteSpace(filter))
            {
                foreach (var part in Regex.Split(filter, @"\s+and\s+", RegexOptions.IgnoreCase))
                {
                    var condition = ParseClause(part);
                    if (condition == null)
                        return Task.FromResult(NetworkStandIn.Fail<PaginatedQueryResponseMessage<QuerySyncResponseMessage>>(HttpStatusCode.BadRequest, $"Unsupported filter: {part}"));
                    conditions.Add(condition);
                }
            }
            lock (NetworkStandIn.Gate)
            {
                var found = NetworkStandIn.Syncs.Where(s => s.DatasetId == datasetId && conditions.All(c => c(s)));
                found = order != null && order.IndexOf("desc", StringComparison.OrdinalIgnoreCase) >= 0
                    ? found.OrderByDescending(s => s.CreatedAt)
                    : found.OrderBy(s => s.CreatedAt);
                var page = found.Skip(offset).Take(limit)
                    .Select(s => new QuerySyncResponseMessage { Id = s.Id.ToString(), Type = "SyncTask" })
                    .ToArray();
                return Task.FromResult(NetworkStandIn.Ok(new PaginatedQueryResponseMessage<QuerySyncResponseMessage> { Data = page }));
            }
        }

        private static Func<NetworkStandIn.StoredSync, bool> ParseClause(string clause)
        {
            var match = Clause.Match(clause);
            if (!match.Success)
                return null;
            string field = match.Groups[1].Value.ToLowerInvariant();
            string op = match.Groups[2].Value.ToLowerInvariant();
            string value = match.Groups[3].Value.Trim('\'');
            if (field == "operationtype" && (op == "eq" || op == "ne"))
                return s => string.Equals(s.OperationType, value, StringComparison.OrdinalIgnoreCase) == (op == "eq");
            if (field == "createdat")
            {
                DateTime at;
                if (!DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out at)
                    && !DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out at))
                    return null;
                switch (op)
                {
                    case "eq": return s => s.CreatedAt == at;
                    case "ne": return s => s.CreatedAt != at;
                    case "gt": return s => s.CreatedAt > at;
                    case "ge": return s => s.CreatedAt >= at;
                    case "lt": return s => s.CreatedAt < at;
                    default: return s => s.CreatedAt <= at;
                }
            }
            return null;
        }
    }
}
