/*
 * Outbound custom field record that adds a table key, ERP key, label and timestamps to the base
 * shape, and keeps two obsolete typed value slots.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace WelreVo.NetStandard20.Models
{
    [ExcludeFromCodeCoverage]
    public class CustomFieldSyncModel : CustomFieldModel, IOutboundSyncModel
    {
        public string TableKey { get; set; }
        public string ErpKey { get; set; }
        public string CustomFieldLabel { get; set; }
        [System.Obsolete("Use Value instead.")]
        public string StringValue { get; set; }
        [System.Obsolete("Use Value instead.")]
        public decimal? NumericValue { get; set; }
        /// <summary>
        /// The new modifier hides the base Value, so code holding this object as CustomFieldModel
        /// reads and writes a separate property.
        /// </summary>
        public new string Value { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }

        [JsonExtensionData]
        public Dictionary<string, object> ExtensionData { get; set; }
    }
}
