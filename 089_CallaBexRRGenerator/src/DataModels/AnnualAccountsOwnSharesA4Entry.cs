/*
 * Records one disposal of own shares by date, share list, discharge cause and equity percentage,
 * as a data contract whose null members are omitted from the output. These entries sit in a list
 * on the annual-accounts model.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsOwnSharesA4 entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsOwnSharesA4Entry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? Date { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string SharesList { get; set; }

        /// <summary>
        /// Free text; an empty string is still written, unlike null.
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string DischargeCause { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public decimal? PercentageOfTheEquity { get; set; }

        #endregion Public Properties

        #region Constructor methods
        public AnnualAccountsOwnSharesA4Entry()
        {
            // Set fields as null
            Date = null;
            SharesList = null;
            DischargeCause = null;
            PercentageOfTheEquity = null;
        }

        #endregion
    }
}
