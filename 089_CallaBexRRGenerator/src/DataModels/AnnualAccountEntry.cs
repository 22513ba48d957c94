/*
 * Gathers the sections of one set of annual accounts into a single data contract: the Values list,
 * identification, staff figures, submission details, real-owner sections, services to third
 * parties, the own-share sections and the submission form. Each section is either one nested entry
 * or a list of entries. The Orders run from 10 to 190 in steps of 10 with no ties, so sections are
 * written in the order they are declared. A section left null is omitted from the output, while an
 * empty list is still written as an empty element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccount entity on XML document
    /// </summary>
    [DataContract]
    public class AnnualAccountEntry
    {
        #region Public Properties

        /// <summary>
        /// List of values
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public List<ValuesEntry> Values { get; set; }

        /// <summary>
        /// List of AnnualAccountsIdentificationEntry
        /// </summary>
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public List<AnnualAccountsIdentificationEntry> AnnualAccountsIdentification { get; set; }

        /// <summary>
        /// AnnualAccountsAverageStaffWithDisabilityEntry
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public AnnualAccountsAverageStaffWithDisabilityEntry AnnualAccountsAverageStaffWithDisability { get; set; }

        /// <summary>
        /// AnnualAccountsSalariedStaffByGenderEntry
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public AnnualAccountsSalariedStaffByGenderEntry AnnualAccountsSalariedStaffByGender { get; set; }

        /// <summary>
        /// AnnualAccountsAnnualAccountsSubmissionEntry
        /// </summary>
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public AnnualAccountsAnnualAccountsSubmissionEntry AnnualAccountsAnnualAccountsSubmission { get; set; }

        /// <summary>
        /// AnnualAccountsRealOwnerIdentificationEntry
        /// </summary>
        [DataMember(Order = 60, EmitDefaultValue = false)]
        public AnnualAccountsRealOwnerIdentificationEntry AnnualAccountsRealOwnerIdentification { get; set; }

        /// <summary>
        /// List of  AnnualAccountsRealOwnerAbove25PercentageShareEntry
        /// </summary>
        [DataMember(Order = 70, EmitDefaultValue = false)]
        public List<AnnualAccountsRealOwnerAbove25PercentageShareEntry> AnnualAccountsRealOwnerAbove25PercentageShare { get; set; }

        /// <summary>
        /// List of AnnualAccountsRealOwnerAssimilatedEntry
        /// </summary>
        [DataMember(Order = 80, EmitDefaultValue = false)]
        public List<AnnualAccountsRealOwnerAssimilatedEntry> AnnualAccountsRealOwnerAssimilated { get; set; }

        /// <summary>
        /// List of AnnualAccountsRealOwnerInterveningCompaniesIdentificationEntry
        /// </summary>
        [DataMember(Order = 90, EmitDefaultValue = false)]
        public List<AnnualAccountsRealOwnerInterveningCompaniesIdentificationEntry> AnnualAccountsRealOwnerInterveningCompaniesIdentification { get; set; }

        /// <summary>
        /// AnnualAccountsServicesToThirdPartiesEntry
        /// </summary>
        [DataMember(Order = 100, EmitDefaultValue = false)]
        public AnnualAccountsServicesToThirdPartiesEntry AnnualAccountsServicesToThirdParties { get; set; }

        /// <summary>
        /// List of AnnualAccountsOwnSharesA1Entry
        /// </summary>
        [DataMember(Order = 110, EmitDefaultValue = false)]
        public List<AnnualAccountsOwnSharesA1Entry> AnnualAccountsOwnSharesA1 { get; set; }

        /// <summary>
        /// List of AnnualAccountsOwnSharesA1DetailsEntry
        /// </summary>
        [DataMember(Order = 120, EmitDefaultValue = false)]
        public List<AnnualAccountsOwnSharesA1DetailsEntry> AnnualAccountsOwnSharesA1Details { get; set; }

        /// <summary>
        /// List of AnnualAccountsOwnSharesA2Entry
        /// </summary>
        [DataMember(Order = 130, EmitDefaultValue = false)]
        public List<AnnualAccountsOwnSharesA2Entry> AnnualAccountsOwnSharesA2 { get; set; }

        /// <summary>
        /// List of AnnualAccountsOwnSharesA3Entry
        /// </summary>
        [DataMember(Order = 140, EmitDefaultValue = false)]
        public List<AnnualAccountsOwnSharesA3Entry> AnnualAccountsOwnSharesA3 { get; set; }

        /// <summary>
        /// List of AnnualAccountsOwnSharesA4Entry
        /// </summary>
        [DataMember(Order = 150, EmitDefaultValue = false)]
        public List<AnnualAccountsOwnSharesA4Entry> AnnualAccountsOwnSharesA4 { get; set; }

        /// <summary>
        /// List of AnnualAccountsOwnSharesA5Entry
        /// </summary>
        [DataMember(Order = 160, EmitDefaultValue = false)]
        public List<AnnualAccountsOwnSharesA5Entry> AnnualAccountsOwnSharesA5 { get; set; }

        /// <summary>
        /// List of AnnualAccountsOwnSharesA6Entry
        /// </summary>
        [DataMember(Order = 170, EmitDefaultValue = false)]
        public List<AnnualAccountsOwnSharesA6Entry> AnnualAccountsOwnSharesA6 { get; set; }

        /// <summary>
        /// Holds the A7 entries; the list items keep their insertion order when serialized.
        /// </summary>
        [DataMember(Order = 180, EmitDefaultValue = false)]
        public List<AnnualAccountsOwnSharesA7Entry> AnnualAccountsOwnSharesA7 { get; set; }

        /// <summary>
        /// A single nested entry rather than a list, written last at Order 190; if it is null,
        /// nothing follows the A7 section in the output.
        /// </summary>
        [DataMember(Order = 190, EmitDefaultValue = false)]
        public AnnualAccountsSubmissionFormEntry AnnualAccountsSubmissionForm { get; set; }
        #endregion Public Properties

        #region Constructor methods
        /// <summary>
        /// Assigns null to every section, the same value each property holds by default, so a new
        /// instance serializes to an empty element until sections are filled in. Callers must
        /// create each list before adding to it, because the lists start null and calling Add on
        /// them would throw NullReferenceException. The data contract serializer does not run this
        /// constructor when reading, so sections absent from the input also stay null.
        /// </summary>
        public AnnualAccountEntry() 
        { 
            // Set fields as null
            Values = null;
            // Identification is a list, so several identification blocks can be written one after
            // another under this section.
            AnnualAccountsIdentification = null;
            AnnualAccountsAverageStaffWithDisability = null;
            AnnualAccountsSalariedStaffByGender = null;
            AnnualAccountsAnnualAccountsSubmission = null;
            AnnualAccountsRealOwnerIdentification = null;
            // The three real-owner lists can each be null on their own, so code that reads a
            // deserialized instance has to test each one before iterating.
            AnnualAccountsRealOwnerAbove25PercentageShare = null;
            AnnualAccountsRealOwnerAssimilated = null;
            AnnualAccountsRealOwnerInterveningCompaniesIdentification = null;
            // Services to third parties is a single entry, so at most one such block is written
            // per set of accounts.
            AnnualAccountsServicesToThirdParties = null;
            AnnualAccountsOwnSharesA1 = null;
            AnnualAccountsOwnSharesA1Details = null;
            AnnualAccountsOwnSharesA2 = null;
            AnnualAccountsOwnSharesA3 = null;
            AnnualAccountsOwnSharesA4 = null;
            AnnualAccountsOwnSharesA5 = null;
            AnnualAccountsOwnSharesA6 = null;
            AnnualAccountsOwnSharesA7 = null;
            AnnualAccountsSubmissionForm = null;
        }

        #endregion
    }
}
