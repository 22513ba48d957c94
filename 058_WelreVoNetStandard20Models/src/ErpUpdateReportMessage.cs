/*
 * Message shape that reports the outcome of an ERP update, with trace headers, dataset and sync
 * request identifiers, and a payload wrapped in an ObjectArray.
 */
using System;
using System.Text.Json.Serialization;
using WelreVo.NetStandard20.Enums;

namespace WelreVo.NetStandard20.Models
{
    public class ErpUpdateReportMessage
    {
        public string SpecVersion { get; set; }
        public string Source { get; set; }
        public string Origin { get; set; }
        public string TraceParent { get; set; }
        public string TraceState { get; set; }
        public Guid DatasetId { get; set; }
        public Guid Id { get; set; }

        /// <summary>
        /// Serialized as the enum member name rather than its number, and nullable, so a report may
        /// leave the operation out.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public ErpUpdateAction? OperationType { get; set; }
        public string ObjectType { get; set; }
        public string Type { get; set; }
        public string DataContentType { get; set; }
        public ObjectArray Data { get; set; }
        public DateTime Time { get; set; }
        public Guid SyncRequestId { get; set; }
    }
}
