/*
 * Json.NET shapes for a dimension definition and for its list of values. A dimension carries its
 * level and control type as plain strings plus two behaviour flags. Each value has an identifier,
 * text, an optional sort order and optional start and end dates.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    // Models based on the Findity.finance API

    [ExcludeFromCodeCoverage]
    public class FindityDimension
    {
        [JsonProperty("externalSourceId")]
        public string ExternalSourceId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("level")]
        public string Level { get; set; }

        [JsonProperty("controlType")]
        public string ControlType { get; set; }

        /// <summary>
        /// Non-nullable, so an absent JSON field leaves false.
        /// </summary>
        [JsonProperty("userOverridable")]
        public bool UserOverridable { get; set; }

        [JsonProperty("visibleIfNotPreset")]
        #pragma warning disable S927 // parameter names should match base declaration and other partial definitions
        public bool VisibleIfNotPreset { get; set; }
        #pragma warning restore S927
    }

    [ExcludeFromCodeCoverage]
    public class FindityDimensionValues
    {
        [JsonProperty("values")]
        #pragma warning disable S927 // parameter names should match base declaration and other partial definitions
        public List<DimensionValue> Values { get; set; }
        #pragma warning restore S927
    }

    [ExcludeFromCodeCoverage]
    public class DimensionValue
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// Nullable, so a missing or null sortOrder stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("sortOrder")]
        public int? SortOrder { get; set; }

        /// <summary>
        /// A missing or null date stays null; a present value is parsed by Json.NET into a
        /// DateTime.
        /// </summary>
        [JsonProperty("startDate")]
        public DateTime? StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime? EndDate { get; set; }
    }
}
