/*
 * Records shares acquired in a business on a given date, as a data contract of three nullable
 * members that are omitted while null and written in Order 10 to 30.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class AnnualAccountsOwnSharesA6Entry
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? Date
        { get; set; }


        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string BusinessDescription
        { get; set; }


        /// <summary>
        /// Whole shares only, as an int?; a value of 0 is still written.
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public int? AcquiredShares
        { get; set; }
        #region Constructor methods
        public AnnualAccountsOwnSharesA6Entry()
        {
            Date = null;
            BusinessDescription = null;
            AcquiredShares = null;
        }

        #endregion
    }
}
