/*
 * Holds one account record as a set of optional string fields for data-contract serialization.
 * Each member has its own explicit Order, from 10 to 140 in steps of ten, so the serializer writes
 * them in that order from VatNumberType to AccountCode. With EmitDefaultValue false, any member
 * left null is left out of the output.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// The contract needs no name or namespace arguments, so it uses the defaults the serializer
    /// derives from the class.
    /// </summary>
    [DataContract()]
    public class AccountEntry
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string VatNumberType { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string VatNumber { get; set; }
        
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string CompanyName { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string PersonName { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public string PersonSurname { get; set; }
        
        [DataMember(Order = 60, EmitDefaultValue = false)]
        public string CountrywithoutNIE { get; set; }

        [DataMember(Order = 70, EmitDefaultValue = false)]
        public string NIF14 { get; set; }

        [DataMember(Order = 80, EmitDefaultValue = false)]
        public string PersonFirstName { get; set; }
        [DataMember(Order = 90, EmitDefaultValue = false)]
        public string NameOrPersonSurname { get; set; }

        [DataMember(Order = 100, EmitDefaultValue = false)]
        public string Zip { get; set; }

        [DataMember(Order = 110, EmitDefaultValue = false)]
        public string RepresentativeVATNumber { get; set; }

        [DataMember(Order = 120, EmitDefaultValue = false)]
        public string CountryCode { get; set; }

        [DataMember(Order = 130, EmitDefaultValue = false)]
        public string RepresentativeType { get; set; }

        [DataMember(Order = 140, EmitDefaultValue = false)]
        public string AccountCode { get; set; }

        /// <summary>
        /// Starts every property at null, so a new entry serializes to an empty object. Only the
        /// fields a caller assigns afterwards appear in the output.
        /// </summary>
        public AccountEntry()
        {
            this.VatNumberType = null;
            this.VatNumber = null;
            this.CompanyName = null;
            this.PersonName = null;
            this.PersonSurname = null;
            this.CountrywithoutNIE = null;
            this.NIF14 = null;
            this.VatNumberType = null;
            this.NameOrPersonSurname = null;
            this.PersonFirstName = null;
            this.VatNumber = null;
            this.Zip = null;
            this.RepresentativeVATNumber = null;
            this.RepresentativeType = null;
            this.CountryCode = null;
            this.AccountCode = null;
            this.AccountCode = null;
        }
    }
}
