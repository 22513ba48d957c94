/*
 * Carries staff counts for the current and previous year, split into permanent and non-permanent
 * salaried staff, plus employees with disabilities above 33 percent, as a data contract of
 * nullable integers. A count left null is omitted, while a count of 0 is written, so absent and
 * zero stay distinguishable in the output.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsAverageStaffWithDisability entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsAverageStaffWithDisabilityEntry
    {
        #region Public Properties

        /// <summary>
        /// Whole numbers only; a fractional average has to be rounded before it can be stored here.
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public int? PermanentSalariedStaffCurrentYear { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public int? NonPermanentSalariedStaffCurrentYear { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public int? PermanentSalariedStaffPreviousYear { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public int? NonPermanentSalariedStaffPreviousYear { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public int? EmployeesWithDesabilitiesAbove33PercentageCurrentYear { get; set; }

        [DataMember(Order = 60, EmitDefaultValue = false)]
        public int? EmployeesWithDesabilitiesAbove33PercentagePreviousYear { get; set; }

        #endregion Public Properties

        #region Constructor methods
        /// <summary>
        /// Starts every count as null, meaning not reported, rather than 0.
        /// </summary>
        public AnnualAccountsAverageStaffWithDisabilityEntry() 
        { 
            // Set fields as null
            PermanentSalariedStaffCurrentYear = null;
            NonPermanentSalariedStaffCurrentYear = null;
            PermanentSalariedStaffPreviousYear = null;
            NonPermanentSalariedStaffPreviousYear = null;
            EmployeesWithDesabilitiesAbove33PercentageCurrentYear = null;
            EmployeesWithDesabilitiesAbove33PercentagePreviousYear = null;
        }

        #endregion
    }
}
