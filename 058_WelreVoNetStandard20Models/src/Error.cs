/*
 * Describes one API error in JSON:API style, with lower-case property names fixed by
 * JsonPropertyName and several members dropped from the written JSON when empty.
 */
using System;
using System.Text.Json.Serialization;
using WelreVo.NetStandard20.Interfaces;

namespace WelreVo.NetStandard20.Models
{
    public  class Error : IJsonApiError
    {
        /// <summary>
        /// An Id equal to Guid.Empty is left out of the written JSON.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        [JsonPropertyName("id")]
        public Guid Id { get; set; }
        [JsonPropertyName("source")]
        public Source Source { get; set; }
        [JsonPropertyName("title")]
        public string Title { get; set; }
        [JsonPropertyName("detail")]
        public string Detail { get; set; }
        [JsonPropertyName("status")]
        public int Status { get; set; }
        /// <summary>
        /// Omitted from the written JSON when null, as is Meta below.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("links")]
        public ErrorLinks Links { get; set; }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonPropertyName("meta")]
        public Meta Meta { get; set; }
    }
    /// <summary>
    /// Points at what caused the error; only Pointer is dropped when null, so Parameter and Header
    /// are written out as null.
    /// </summary>
    public class Source
    {
        [JsonPropertyName("pointer")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string Pointer { get; set; }
        [JsonPropertyName("parameter")]
        public string Parameter { get; set; }
        [JsonPropertyName("header")]
        public string Header { get; set; }
    }
}
