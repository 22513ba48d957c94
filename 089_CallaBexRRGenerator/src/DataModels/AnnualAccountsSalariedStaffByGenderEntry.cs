using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Staff counts split by gender, permanent or temporary staff, and current or previous year.
    /// The counts are nullable, so a 0 is written out, while only a null is omitted.
    /// </summary>
    [DataContract]
    public class AnnualAccountsSalariedStaffByGenderEntry
    {
        /// <summary>
        /// Número de hombres de plantilla fija del ejercicio en curso ENTEROS(2)
        /// </summary>
        [DataMember(Order=10, EmitDefaultValue = false)]
        public int? MenPermanentStaffCurrentYear { get; set; }

        /// <summary>
        /// Número de mujeres de plantilla fija del ejercicio en curso ENTEROS(3)
        /// </summary>
        [DataMember(Order=20, EmitDefaultValue = false)]
        public int? WomenPermanentStaffCurrentYear { get; set; }

        /// <summary>
        /// Número de hombres de plantilla eventual del ejercicio en curso ENTEROS(4)
        /// </summary>
        [DataMember(Order=30, EmitDefaultValue = false)]
        public int? MenNonPermanentStaffCurrentYear { get; set; }

        /// <summary>
        /// Número de mujeres de plantilla eventual del ejercicio en curso ENTEROS(5)
        /// </summary>
        [DataMember(Order=40, EmitDefaultValue = false)]
        public int? WomenNonPermanentStaffCurrentYear { get; set; }
        /// <summary>
        /// Número de hombres de plantilla fija del ejercicio anterior ENTEROS(6)
        /// </summary>
        [DataMember(Order=50, EmitDefaultValue = false)]
        public int? MenPermanentStaffPreviousYear { get; set; }

        /// <summary>
        /// Número de mujeres de plantilla fija del ejercicio anterior ENTEROS(7)
        /// </summary>
        [DataMember(Order=60, EmitDefaultValue = false)]
        public int? WomenPermanentStaffPreviousYear { get; set; }

        /// <summary>
        /// Número de hombres de plantilla eventual del ejercicio anterior ENTEROS(8)
        /// </summary>
        [DataMember(Order=70, EmitDefaultValue = false)]
        public int? MenNonPermanentStaffPreviousYear { get; set; }

        /// <summary>
        /// Número de mujeres de plantilla eventual del ejercicio anterior ENTEROS(9)
        /// </summary>
        [DataMember(Order=80, EmitDefaultValue = false)]
        public int? WomenNonPermanentStaffPreviousYear { get; set; }

        /// <summary>
        /// Every count starts as null, so a count never assigned is omitted instead of reported as
        /// 0.
        /// </summary>
        public AnnualAccountsSalariedStaffByGenderEntry()
        {
            this.MenPermanentStaffCurrentYear = null;
            this.WomenPermanentStaffCurrentYear = null;
            this.MenNonPermanentStaffCurrentYear = null;
            this.WomenNonPermanentStaffCurrentYear = null;
            this.MenPermanentStaffPreviousYear = null;
            this.WomenPermanentStaffPreviousYear = null;
            this.MenNonPermanentStaffPreviousYear = null;
            this.WomenNonPermanentStaffPreviousYear = null;
        }
    }
}
