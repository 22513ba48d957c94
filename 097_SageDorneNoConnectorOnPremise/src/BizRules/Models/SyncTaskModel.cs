/*
 * Sync task resource in JSON:API form through JsonApiSerializer's IJsonApiMessage. It carries
 * package type, operation, status, current step, message, per-entity totals and an attachment
 * relationship. Type defaults to "SyncTask", so a newly built instance already names its resource
 * type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JsonApiSerializer.JsonApi;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SyncTaskModel : IJsonApiMessage
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("type")] public string Type { get; set; } = "SyncTask";
        [JsonProperty("packageType")] public string PackageType { get; set; }
        [JsonProperty("operationType")] public string OperationType { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("stepName")] public string StepName { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
        [JsonProperty("summary")] public SyncSummary SyncSummary { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so it keeps its C# name and is handled as a JSON:API
        /// relationship to an AttachmentModel rather than as a plain attribute.
        /// </summary>
        public Relationship<AttachmentModel> Attachment { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class SyncSummary
    {
        /// <summary>
        /// Each total is long? with NullValueHandling.Ignore. An unset total is left out of the
        /// written JSON, while a set value, including 0, is still written. For example, only
        /// TotalInvoices = 0 produces a summary holding just "totalInvoices": 0.
        /// </summary>
        [JsonProperty("totalInvoices", NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalInvoices { get; set; }

        [JsonProperty("totalPayments", NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalPayments { get; set; }

        [JsonProperty("totalCompanies", NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalCompanies { get; set; }

        [JsonProperty("totalContacts", NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalContacts { get; set; }

        [JsonProperty("totalGlAccounts", NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalGlAccounts { get; set; }

        [JsonProperty("totalGlAccountEntries", NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalGlAccountEntries { get; set; }

        [JsonProperty("totalCustomFields", NullValueHandling = NullValueHandling.Ignore)]
        public long? TotalCustomFields { get; set; }
    }
}
