/*
 * JSON contract for one result file described by the service, with every key carrying a literal
 * '$' prefix.
 */
using System.Runtime.Serialization;

namespace CallaBex.RegulatoryReporting.Models
{
    [DataContract]
    public class SRRFileInfo
    {
        [DataMember(Name = "$key")]
        public int Key { get; set; }

        [DataMember(Name = "$url")]
        public string Url { get; set; }

        [DataMember(Name = "$fileName")]
        public string FileName { get; set; }

        [DataMember(Name = "$fileType")]
        public string FileType { get; set; }

        [DataMember(Name = "$contentType")]
        public string ContentType { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so it is never serialized; it only builds a one-line
        /// summary for display.
        /// </summary>
        public string DisplayMember => $"FileName: {FileName} Type: {FileType} Url: {Url}";
    }
}
