/*
 * Wraps a list of staff-by-gender entries as one data contract member, which is left out of the
 * output while the list is null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class AnnualAccountsSalariedStaffByGenderEntriesInfo
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public List<AnnualAccountsSalariedStaffByGenderEntry> annualAccountsSalariedStaffByGenderEntries { get; set; }
    }
}
