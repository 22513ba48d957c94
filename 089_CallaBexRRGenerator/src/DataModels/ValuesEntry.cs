/*
 * Data contracts for a list of values entries, each pairing a nullable integer code with a string
 * value; null members are omitted when serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract()]
    public class ValuesEntriesInfo
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public List<ValuesEntry> valuesEntries { get; set; }
    }

    [DataContract()]
    public class ValuesEntry
    {
        /// <summary>
        /// Declared as int?, so a code of 0 is still written and only null drops it.
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public int? AnnualAccountCode { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string AnnualAccountCodeValue { get; set; }

        public ValuesEntry()
        {
            AnnualAccountCode = null;
            AnnualAccountCodeValue = null;
        }
    }
}
