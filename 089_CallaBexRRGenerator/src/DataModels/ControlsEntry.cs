/*
 * Carries a single Name string, which is omitted from the output when null.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class ControlsEntry
    {
        [DataMember(Order=10, EmitDefaultValue=false)]
        public string Name { get; set; }
    }
}
