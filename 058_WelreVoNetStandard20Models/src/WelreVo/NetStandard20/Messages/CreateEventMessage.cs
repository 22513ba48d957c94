namespace WelreVo.NetStandard20.Messages
{
    /// <summary>
    /// Observability event posted for a dataset: its logs and the sync task it tells of.
    /// </summary>
    public class CreateEventMessage
    {
        public string Type { get; set; }
        public EventAttributesTypeModel Attributes { get; set; }
        public EventRelationshipModel Relationships { get; set; }
    }

    public class EventAttributesTypeModel
    {
        public string EventType { get; set; }
        public EventIncludeLog[] Logs { get; set; }
    }

    public class EventIncludeLog
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public LogAttributesModel Attributes { get; set; }
    }

    public class LogAttributesModel
    {
        public string Detail { get; set; }
        public string Severity { get; set; }
        public string Timestamp { get; set; }
    }

    public class EventRelationshipModel
    {
        public JsonApiResourceHead SyncTask { get; set; }
    }
}
