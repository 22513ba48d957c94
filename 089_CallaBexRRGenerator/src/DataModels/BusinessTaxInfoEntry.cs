/*
 * Extends the optional tax data with business identity fields, so one entry can later be split
 * into separate business and optional-data records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class BusinessTaxInfoEntry : OptionalDataInfoEntry
    {
        [DataMember(Order=10, EmitDefaultValue = false)]
        public string NameOrPersonSurname { get; set; }

        [DataMember(Order=20, EmitDefaultValue = false)]
        public string PersonFirstName { get; set; }

        [DataMember(Order=30, EmitDefaultValue = false)]
        public string Iban { get; set; }

        [DataMember(Order=40, EmitDefaultValue = false)]
        public string SwiftBIC { get; set; }

        [DataMember(Order=50, EmitDefaultValue = false)]
        public List<RegistrationIdentifiersEntry> RegistrationIdentifiers { get; set; }

        [DataMember(Order=60, EmitDefaultValue = false)]
        public List<AddressEntry> Addresses { get; set; }

        [DataMember(Order=70, EmitDefaultValue = false)]
        public string Territory { get; set; }

        /// <summary>
        /// The base constructor runs first and nulls the optional fields; RegistrationIdentifiers
        /// and Addresses keep their default null.
        /// </summary>
        public BusinessTaxInfoEntry()
        {
            this.NameOrPersonSurname = null;
            this.PersonFirstName = null;
            this.Iban = null;
            this.SwiftBIC = null;
            this.Territory = null;
        }

        /// <summary>
        /// Returns this same instance, not a copy, so edits through the result change this entry.
        /// </summary>
        public BusinessTaxInfoEntry ExtractBusinessTaxInfoEntry()
        {
            return this;
        }

        /// <summary>
        /// The base method builds a new OptionalDataInfoEntry, so the business fields added by this
        /// class are dropped.
        /// </summary>
        public OptionalDataInfoEntry ExtractOptionalDataInfoEntry()
        {
            return this.ExtractOptionalDataInfo();
        }
    }
}
