/*
 * Json.NET shape of an attachment message. It holds an identifier, an upload URL, a parent, a file
 * location, a name and extension, and an attachment type, each under a camelCase JSON key.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class AttachmentModel : IJsonApiMessage
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("uploadUrl")]
        public string UploadUrl { get; set; }
        [JsonProperty("parent")]
        public string Parent { get; set; }
        [JsonProperty("fileLocation")]
        public string FileLocation { get; set; }
        [JsonProperty("fileName")]
        public string FileName { get; set; }
        [JsonProperty("extension")]
        public string Extension { get; set; }
        /// <summary>
        /// Defaults to "Attachment", so a new instance serializes with this type unless a caller
        /// overwrites it.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; } = "Attachment";
        [JsonProperty("attachmentType")]
        public string AttachmentType { get; set; }
    }
}
