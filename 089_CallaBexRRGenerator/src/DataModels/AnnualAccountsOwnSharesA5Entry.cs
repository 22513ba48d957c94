/*
 * Records own shares in warranty for a business on a given date, as three optional members that
 * are left out of the output while null.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsOwnSharesA5 entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsOwnSharesA5Entry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? Date { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string BusinessDescription { get; set; }

        /// <summary>
        /// A decimal, unlike the whole-number AcquiredShares count of the A6 entries.
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public decimal? SharesInWarranty { get; set; }

        #endregion Public Properties

        #region Constructor methods
        public AnnualAccountsOwnSharesA5Entry()
        {
            // Set fields as null
            Date = null;
            BusinessDescription = null;
            SharesInWarranty = null;
        }

        #endregion
    }
}
