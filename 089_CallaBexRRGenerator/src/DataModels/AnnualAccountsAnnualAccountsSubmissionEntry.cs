using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Fiscal-year periods and format flags for the annual-accounts submission. All members are
    /// nullable and are omitted when null.
    /// </summary>
    [DataContract]
    public class AnnualAccountsAnnualAccountsSubmissionEntry
    {
        /// <summary>
        /// Fecha de inicio del ejercicio actual FECHA(2-9)
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? AnnualAccountsStartDateCurrentYear { get; set; }

        /// <summary>
        /// Fecha de fin del ejercicio actual FECHA(10-17)
        /// </summary>
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public DateTime? AnnualAccountsEndDateCurrentYear { get; set; }

        /// <summary>
        /// Fecha de inicio del ejercicio anterior FECHA(18-25)
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public DateTime? AnnualAccountsStartDatePreviousYear { get; set; }

        /// <summary>
        /// Fecha de fin del ejercicio anterior FECHA(26-33)
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public DateTime? AnnualAccountsEndDatePreviousYear { get; set; }

        /// <summary>
        /// Nº total de páginas presentadas ENTERO(34-37)
        /// </summary>
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public int? PagesSubmitted { get; set; }

        /// <summary>
        /// Causa por la que los ejercicios se presentan vacíos LC(38)
        /// </summary>
        [DataMember(Order = 60, EmitDefaultValue = false)]
        public string CauseForEmptyExercises { get; set; }

        /// <summary>
        ///  Empresa micro  LC(39)
        /// </summary>
        [DataMember(Order = 70, EmitDefaultValue = false)]
        public bool? MicroCompany { get; set; }

        /// <summary>
        /// Formato de los importes declarados LC(40)
        /// </summary>
        [DataMember(Order = 80, EmitDefaultValue = false)]
        public string AmountsFormat { get; set; }

        /// <summary>
        /// Every member starts unset. This constructor is skipped when deserializing.
        /// </summary>
        public AnnualAccountsAnnualAccountsSubmissionEntry()
        {
            this.AnnualAccountsStartDateCurrentYear = null;
            this.AnnualAccountsEndDateCurrentYear = null;
            this.AnnualAccountsStartDatePreviousYear = null;
            this.AnnualAccountsEndDatePreviousYear = null;
            this.PagesSubmitted = null;
            this.CauseForEmptyExercises = null;
            this.MicroCompany = null;
            this.AmountsFormat = null;
        }
    }
}
