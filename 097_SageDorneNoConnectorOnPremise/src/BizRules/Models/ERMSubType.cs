/*
 * Describes the sub-type of a customer or supplier, with flags, schema text and two nested
 * objects.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMSubType
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("IsRegistered")]
        public bool IsRegistered { get; set; }

        [JsonProperty("IsDefault")]
        public bool IsDefault { get; set; }

        [JsonProperty("Grouping")]
        public string Grouping { get; set; }

        /// <summary>
        /// Held as a string; this model does not parse the schema.
        /// </summary>
        [JsonProperty("PropertySchema")]
        public string PropertySchema { get; set; }

        [JsonProperty("UiHints")]
        public string UiHints { get; set; }

        [JsonProperty("Legislation")]
        public ERMSubTypeLegislation Legislation { get; set; }

        [JsonProperty("BusinessTemplate")]
        public ERMBusinessTemplate BusinessTemplate { get; set; }
    }

    /// <summary>
    /// Has no members, so any fields inside the Legislation JSON object are dropped. The property
    /// is non-null only when the JSON holds an object there.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ERMSubTypeLegislation
    {
    }

    /// <summary>
    /// Also empty, so BusinessTemplate content is discarded during deserialisation.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ERMBusinessTemplate
    {
    }
}
