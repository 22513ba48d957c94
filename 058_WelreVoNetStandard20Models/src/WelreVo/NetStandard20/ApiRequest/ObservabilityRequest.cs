using System;
using System.Threading.Tasks;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.ApiRequest
{
    /// <summary>
    /// Builds the observability event that the flows post for each step of a sync.
    /// </summary>
    public static class ObservabilityRequest
    {
        /// <summary>
        /// One event of eventType with one log of logType, severity and detail, related to the
        /// sync task syncTaskId (empty when there is none).
        /// </summary>
        public static Task<JsonApiDataModel<CreateEventMessage>> CreateObservabilityRequest(Guid datasetId, string syncTaskId, string logType, string eventType, string severity, string detail)
        {
            var log = new EventIncludeLog
            {
                Id = syncTaskId ?? string.Empty,
                Type = logType,
                Attributes = new LogAttributesModel
                {
                    Detail = detail,
                    Severity = severity,
                    Timestamp = DateTime.UtcNow.ToString("o")
                }
            };
            var request = new JsonApiDataModel<CreateEventMessage>
            {
                Data = new CreateEventMessage
                {
                    Type = "Event",
                    Attributes = new EventAttributesTypeModel
                    {
                        EventType = eventType,
                        Logs = new[] { log }
                    },
                    Relationships = new EventRelationshipModel
                    {
                        SyncTask = new JsonApiResourceHead { Id = syncTaskId ?? string.Empty, Type = "SyncTask" }
                    }
                }
            };
            return Task.FromResult(request);
        }
    }
}
