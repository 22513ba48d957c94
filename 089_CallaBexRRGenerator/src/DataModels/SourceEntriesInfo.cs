/*
 * Wraps the SourceEntry list as its only serialized member; the static TYPE_NAME has no DataMember
 * and stays out of the output.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract()]
    public class SourceEntriesInfo
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public List<SourceEntry> sourceEntries { get; set; }

        public static readonly string TYPE_NAME = "Transactions";
    }
}
