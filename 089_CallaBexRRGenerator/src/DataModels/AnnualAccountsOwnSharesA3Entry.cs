/*
 * Records one own-share entry with a date, share list, acquisition title, equity percentage and
 * residence country code, each optional and left out of the output while null. Entries are
 * collected in a list on the annual-accounts model.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsOwnSharesA3 entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsOwnSharesA3Entry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? Date { get; set; }
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string SharesList { get; set; }
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string AcquisitionTitle { get; set; }
        /// <summary>
        /// A decimal keeps the percentage exactly as given; for example, 12.5 stays 12.5.
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public decimal? PercentageOfTheEquity { get; set; }
        /// <summary>
        /// Kept as a code string, so its format is whatever the caller supplies.
        /// </summary>
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public string ResidenceCountryCode { get; set; }

        #endregion Public Properties

        #region Constructor methods
        public AnnualAccountsOwnSharesA3Entry()
        {
            // Set fields as null
            Date = null;
            SharesList = null;
            AcquisitionTitle = null;
            PercentageOfTheEquity = null;
            ResidenceCountryCode = null;
        }

        #endregion
    }
}
