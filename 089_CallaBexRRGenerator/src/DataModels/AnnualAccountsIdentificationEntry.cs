/*
 * Identifies the reporting legal entity and, optionally, its direct parent and the last parent of
 * its group by name and VAT number, as a data contract of strings. Strings are written even when
 * empty, since only null counts as the default that is skipped.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to populate the AnnualAccountsIdentificationEntry entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsIdentificationEntry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string LegalEntityIdentifierCode { get; set; }
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string LegalEntityType { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string DirectParentCompanyName { get; set; }
        /// <summary>
        /// Stored as text, so leading letters or zeros of a VAT number are kept unchanged.
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string DirectParentCompanyVATNumber { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public string LastParentGroupCompanyName { get; set; }
        [DataMember(Order = 60, EmitDefaultValue = false)]
        public string LastParentGroupCompanyVATNumber { get; set; }

        #endregion Public Properties

        #region Constructor methods
        /// <summary>
        /// Leaves all six members null, so an entity with no parent serializes without the parent
        /// elements.
        /// </summary>
        public AnnualAccountsIdentificationEntry() 
        { 
            // Set fields as null
            LegalEntityIdentifierCode = null;
            LegalEntityType = null;
            DirectParentCompanyName = null;
            DirectParentCompanyVATNumber = null;
            LastParentGroupCompanyName = null;
            LastParentGroupCompanyVATNumber = null;
        }
        #endregion
    }
}
