/*
 * Holds an account record and its list of key-value settings as read from or written to JSON
 * through Newtonsoft.Json, with each property bound to the key named in its JsonProperty
 * attribute. The settings are nested inside the account, so one deserialization fills both
 * classes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class SXSAccountDataResponse
    {
        [JsonProperty("Id")]
        public Guid? Id { get; set; }

        [JsonProperty("UserId")]
        public Guid? UserId { get; set; }

        [JsonProperty("DataOwnerUserId")]
        public Guid? DataOwnerUserId { get; set; }

        [JsonProperty("ParentAccountId")]
        public Guid? ParentAccountId { get; set; }

        [JsonProperty("ExternalId")]
        public string? ExternalId { get; set; }

        [JsonProperty("ExternalSource")]
        public string? ExternalSource { get; set; }

        /// <summary>
        /// Unlike the other timestamps this one is not nullable, so a missing key leaves it at
        /// DateTime.MinValue, and a JSON null here makes Newtonsoft.Json throw instead of reading.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("CreatedBy")]
        public string? CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")]
        public string? UpdatedBy { get; set; }

        [JsonProperty("DeletedAt")]
        public DateTime? DeletedAt { get; set; }

        [JsonProperty("DeletedBy")]
        public string? DeletedBy { get; set; }

        /// <summary>
        /// Null when the key is absent or null, which is not the same as an empty list, so check
        /// for both before iterating.
        /// </summary>
        [JsonProperty("AccountSettings")]
        public List<SXSAccountSetting>? AccountSettings { get; set; }
    }

    /// <summary>
    /// One entry of AccountSettings, holding a Key and its Value as strings. Only AccountId and the
    /// Updated pair are marked nullable here; the other strings lack the ? marker yet still read as
    /// null when their key is missing.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SXSAccountSetting
    {
        [JsonProperty("AccountId")]
        public Guid? AccountId { get; set; }
        [JsonProperty("UpdatedBy")]
        public string? UpdatedBy { get; set; }
        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }
        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }
        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("WriteMode")]
        public string WriteMode { get; set; }
        [JsonProperty("ReadMode")]
        public string ReadMode { get; set; }
        [JsonProperty("OwnerId")]
        public string OwnerId { get; set; }
        [JsonProperty("Value")]
        public string Value { get; set; }
        [JsonProperty("Key")]
        public string Key { get; set; }
    }
}
