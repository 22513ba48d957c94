/*
 * Data contract that pairs an identifier string with its type string, and RepresentativeEntry
 * holds a list of these; either value is omitted from output when null.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract()]
    public class RegistrationIdentifiersEntry
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string Type { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string Identifier { get; set; }

        public RegistrationIdentifiersEntry()
        {
            Type = null;
            Identifier = null;
        }
    }
}
