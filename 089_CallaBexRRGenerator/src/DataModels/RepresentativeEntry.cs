/*
 * Data contract for a representative, serialized in this order: a type, the name parts, and then
 * lists of registration identifiers, addresses and permissions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract()]
    public class RepresentativeEntry
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string Type { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string NameOrPersonSurname { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string PersonFirstName { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public List<RegistrationIdentifiersEntry> RegistrationIdentifiers { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public List<AddressesEntry> Addresses { get; set; }

        [DataMember(Order = 60, EmitDefaultValue = false)]
        public List<PermissionsEntry> Permissions { get; set; }

        /// <summary>
        /// Only the three strings are set here, and the three lists stay null. They are omitted
        /// from the output until a caller assigns them, and a caller must create a list before
        /// adding items to it.
        /// </summary>
        public RepresentativeEntry()
        {
            Type = null;
            NameOrPersonSurname = null;
            PersonFirstName = null;
        }
    }
}
