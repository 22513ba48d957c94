/*
 * JSON contract for one file entry in a transform request, mapping each property to a lower-camel
 * key. TransformDataContextInfo.Files holds a list of these.
 */
using System.Runtime.Serialization;

namespace CallaBex.RegulatoryReporting.Models
{
    [DataContract]
    public class FileEntryInfo
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "encryptedWith")]
        public string EncryptedWith { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [DataMember(Name = "contentType")]
        public string ContentType { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }
    }
}
