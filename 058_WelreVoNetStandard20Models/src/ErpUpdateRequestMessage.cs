/*
 * Message shape asking for an ERP update on a dataset, with trace headers, the enrolment and user
 * behind the request, and the payload as a raw object array.
 */
using System;
using System.Text.Json.Serialization;
using WelreVo.NetStandard20.Enums;

namespace WelreVo.NetStandard20.Models
{
    public class ErpUpdateRequestMessage
    {
        public string SpecVersion { get; set; }
        public string Source { get; set; }
        public string Origin { get; set; }
        public string TraceParent { get; set; }
        public string TraceState { get; set; }
        public Guid AppEnrollmentId { get; set; }
        public Guid DatasetId { get; set; }
        public Guid Id { get; set; }

        /// <summary>
        /// Written as the enum member name; unlike the report message this is not nullable, so an
        /// absent value reads as the enum's zero value.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public ErpUpdateAction OperationType { get; set; }
        public string ObjectType { get; set; }
        public string Type { get; set; }
        public string DataContentType { get; set; }
        public object[] Data { get; set; }
        public DateTime Time { get; set; }
        public Guid CreatedUserId { get; set; }
    }
}
