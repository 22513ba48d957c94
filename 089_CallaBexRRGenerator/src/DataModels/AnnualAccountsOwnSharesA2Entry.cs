/*
 * Holds one own-share agreement as its date and transcribed text, both optional and omitted while
 * null; the annual-accounts model keeps these entries in a list.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsOwnSharesA2 entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsOwnSharesA2Entry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? AgreementDate { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string AgreementTranscription { get; set; }

        #endregion Public Properties

        #region Constructor methods
        /// <summary>
        /// Sets both members to null, which are also their default values.
        /// </summary>
        public AnnualAccountsOwnSharesA2Entry() { 
            // Set fields as null
            AgreementDate = null;
            AgreementTranscription = null;
        }

        #endregion
    }
}
