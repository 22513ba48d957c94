/*
 * Data contract for one prorrata record, made of two strings and four nullable decimals that are
 * written in Order 10 to 60; any member left null is dropped from the output.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract()]
    public class ProrrataEntry
    {
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string Activity { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string ProrrataType { get; set; }

        /// <summary>
        /// Because these are decimal?, EmitDefaultValue only drops null, and an explicit 0 is still
        /// written, so a zero percentage stays distinct from an absent one.
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public decimal? PercentageProvisionalProrrata { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public decimal? PercentageFinalProrrata { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public decimal? TotalOtherTaxAmount { get; set; }

        [DataMember(Order = 60, EmitDefaultValue = false)]
        public decimal? TotalTaxAmount { get; set; }

        public ProrrataEntry()
        {
            Activity = null;
            ProrrataType = null;
            PercentageProvisionalProrrata = null;
            PercentageFinalProrrata = null;
            TotalOtherTaxAmount = null;
            TotalTaxAmount = null;
        }
    }
}
