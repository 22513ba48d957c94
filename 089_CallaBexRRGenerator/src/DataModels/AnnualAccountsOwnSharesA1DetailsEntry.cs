/*
 * Records a single own-share transaction as a data contract of nullable dates, decimals and a
 * description, written in ascending Order from 10 to 80. Null members are left out, so a detail
 * line carries only the figures that were set.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent the AnnualAccountsOwnSharesA1DetailsEntry  entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsOwnSharesA1DetailsEntry
    {
        /// <summary>
        /// DateTime? values are serialized with their time of day included, not as bare dates.
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? Date { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public DateTime? ShareholdersMeetingResolutionDate { get; set; }

        /// <summary>
        /// Shares is a decimal, so fractional share counts can be held; the number is written as
        /// stored, without rounding.
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public decimal? Shares { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public decimal? Nominal { get; set; }

        [DataMember(Order = 60, EmitDefaultValue = false)]
        public decimal? ShareholderEquityPercentaje { get; set; }

        [DataMember(Order = 70, EmitDefaultValue = false)]
        public decimal? Price { get; set; }

        [DataMember(Order = 80, EmitDefaultValue = false)]
        public decimal? BalanceAfterTransaction { get; set; }

        #region Constructor methods
        public AnnualAccountsOwnSharesA1DetailsEntry()
        {
            // Set fields as null
            Date = null;
            Description = null;
            ShareholdersMeetingResolutionDate = null;
            Shares = null;
            Nominal = null;
            ShareholderEquityPercentaje = null;
            Price = null;
            BalanceAfterTransaction = null;
        }

        #endregion
    }
}
