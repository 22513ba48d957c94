/*
 * Wraps one BusinessRepresentativesEntry under a data contract with a static TYPE_NAME label; a
 * null entry is not serialized.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class BusinessRepresentativesInfo
    {
        public static readonly string TYPE_NAME = "Business representatives";

        [DataMember(Order=10, EmitDefaultValue=false)]
        public BusinessRepresentativesEntry businessRepresentatives { get; set; }
    }
}
