/*
 * Summarises own-share holdings at the end of the previous and current year as balances and share
 * percentages, with a flag for the case of no transactions. All members are nullable and skipped
 * while null, so setting only the flag yields a section with one element.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsOwnSharesA1 entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsOwnSharesA1Entry
    {
        #region Public Properties

        /// <summary>
        /// A value of false is still written, because only null is skipped for a nullable bool.
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public bool? NoOwnSharesTransactions { get; set; }
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public decimal? EndYearBalancePreviousYear { get; set; }
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public decimal? PreviousYearSharesPercentage { get; set; }
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public decimal? EndYearBalance { get; set; }
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public decimal? CurrentYearSharesPercentage { get; set; }

        #endregion Public Properties

        #region Constructor methods
        public AnnualAccountsOwnSharesA1Entry() 
        { 
            // Set fields as null
            NoOwnSharesTransactions = null;
            EndYearBalancePreviousYear = null;
            PreviousYearSharesPercentage = null;
            EndYearBalance = null;
            CurrentYearSharesPercentage = null;
        }

        #endregion
    }
}
