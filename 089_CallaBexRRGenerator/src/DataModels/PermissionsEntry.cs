/*
 * Serializable data contract for one permissions record: an optional date and a notary string,
 * each left out of the serialized output while null.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract()]
    public class PermissionsEntry
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? DatePowerShift { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string Notary { get; set; }

        public PermissionsEntry()
        {
            DatePowerShift = null;
            Notary = null;
        }
    }
}
