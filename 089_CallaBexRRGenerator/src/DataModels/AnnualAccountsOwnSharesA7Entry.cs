/*
 * Records a communicating company with its date, equity percentage, reduction date and subsequent
 * percentage, as a data contract of nullable members that are skipped while null.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class AnnualAccountsOwnSharesA7Entry
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string CommunicatingSociety { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public DateTime? CommunicatingDate {  get; set; }

        /// <summary>
        /// Both percentages here are int?, so a value such as 25.5 cannot be stored, and 0 is still
        /// emitted.
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public int? EquityParticipatingPercentage { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public DateTime? ReductionDate { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public int? SubsequenPercentage { get; set; }
        #region Constructor methods
        public AnnualAccountsOwnSharesA7Entry()
        {
            CommunicatingSociety = null;
            CommunicatingDate = null;
            EquityParticipatingPercentage = null;
            ReductionDate = null;
            SubsequenPercentage = null;
        }

        #endregion
    }
}
