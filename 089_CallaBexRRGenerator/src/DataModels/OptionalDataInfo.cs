/*
 * Wraps one OptionalDataInfoEntry, as built by BusinessTaxInfo.ExtractOptionalDataInfo, with a
 * static TYPE_NAME label.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class OptionalDataInfo
    {
        public static readonly string TYPE_NAME = "Optional data";

        [DataMember(Order=10, EmitDefaultValue=false)]
        public OptionalDataInfoEntry optionalData { get; set; }
    }
}
