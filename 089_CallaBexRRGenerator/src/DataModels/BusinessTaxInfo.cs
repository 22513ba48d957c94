/*
 * Splits one combined business record into two outputs: the business fields with representatives
 * attached, and the optional tax data alone. businessInfo must be set before either extract method
 * runs, since both read it without a null check.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class BusinessTaxInfo
    {
        public static readonly string TYPE_NAME = "Business Info";

        [DataMember(Order=10, EmitDefaultValue = false)]
        public BusinessTaxInfoEntry businessInfo { get; set; }

        /// <summary>
        /// Builds a new BusinessTaxInfo holding only the business fields; the inherited
        /// optional-data fields stay null from the constructor. The lists are assigned by
        /// reference, so later changes to them show in both objects.
        /// </summary>
        public BusinessTaxInfo ExtractBusinessTaxInfo(BusinessRepresentativesEntry businessRepresentative)
        {
            var businessInfoEntry = this.businessInfo.ExtractBusinessTaxInfoEntry();
            var btaxInfo = new BusinessTaxInfo();
            btaxInfo.businessInfo = new BusinessTaxInfoEntry();
            btaxInfo.businessInfo.NameOrPersonSurname = businessInfoEntry.NameOrPersonSurname;
            btaxInfo.businessInfo.PersonFirstName = businessInfoEntry.PersonFirstName;
            btaxInfo.businessInfo.Iban = businessInfoEntry.Iban;
            btaxInfo.businessInfo.SwiftBIC = businessInfoEntry.SwiftBIC;
            btaxInfo.businessInfo.RegistrationIdentifiers = businessInfoEntry.RegistrationIdentifiers;
            btaxInfo.businessInfo.Addresses = businessInfoEntry.Addresses;
            btaxInfo.businessInfo.Territory = businessInfoEntry.Territory;
            // With no representatives passed in, Representative stays null and is left out when
            // serialized.
            if (businessRepresentative != null)
            {
                btaxInfo.businessInfo.Representative = businessRepresentative.Representative;
            }
            return btaxInfo;
        }

        /// <summary>
        /// Reuses the base-type entry made by BusinessTaxInfoEntry, so the result carries no name,
        /// IBAN or addresses.
        /// </summary>
        public OptionalDataInfo ExtractOptionalDataInfo()
        {
            var opDataInfoEntry = this.businessInfo.ExtractOptionalDataInfoEntry();
            var odInfo = new OptionalDataInfo();
            odInfo.optionalData = opDataInfoEntry;
            return odInfo;
        }

    }
}
