using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Optional return data and the base of BusinessTaxInfoEntry. Its members use Orders 10–230,
    /// are written before the derived members, and are omitted when null. A false bool? or a 0
    /// amount is still written.
    /// </summary>
    [DataContract]
    public class OptionalDataInfoEntry
    {
        /// <summary>
        /// Indicador de acogido al régimen especial de devolución mensual N
        /// </summary>
        [DataMember(Order=10, EmitDefaultValue = false)]
        public bool? SpecialRegimeMonthlyReturn { get; set; }

        /// <summary>
        /// Indicador de gran empresa N (10)
        /// </summary>
        [DataMember(Order=20, EmitDefaultValue = false)]
        public bool? BigCompany { get; set; }

        /// <summary>
        /// Indicador de obligado a la presentación de Cuentas Anuales por otros obligados N (11)
        /// </summary>
        [DataMember(Order=30, EmitDefaultValue = false)]
        public bool? ThirdPartyAnnualSubmission { get; set; }

        /// <summary>
        /// Marca de acogido a Régimen especial de PyMEs y de autónomos N (12)
        /// </summary>
        [DataMember(Order=40, EmitDefaultValue = false)]
        public bool? SpecialRegimeSmallCompaniesandSelfemployees { get; set; }

        /// <summary>
        /// Indicador de modo de presentación de la Declaración Complementaria N (13)
        /// </summary>
        [DataMember(Order=50, EmitDefaultValue = false)]
        public bool? ReSubmission { get; set; }

        /// <summary>
        /// Declaración Complementaria - Número de la última presentada LC (14-35)
        /// </summary>
        [DataMember(Order=60, EmitDefaultValue = false)]
        public string PreviousSubmissionNumber { get; set; }

        /// <summary>
        /// Volumen de operaciones IMPORTE (36-53)
        /// </summary>
        [DataMember(Order=70, EmitDefaultValue = false)]
        public decimal? TotalPaymentsFY { get; set; }

        /// <summary>
        /// Volumen de Operaciones del régimen especial de devolución mensual IMPORTE
        /// </summary>
        [DataMember(Order=80, EmitDefaultValue = false)]
        public decimal? TotalMonthlyReturnsSpecialRegimeMonthlyReturn { get; set; }

        /// <summary>
        /// Si nada de lo anterior: Si Resultado Liquidación Anterior es positivo: Cuota del ejercicio IMPORTE (57-74)
        /// </summary>
        [DataMember(Order=90, EmitDefaultValue = false)]
        public decimal? LastSubmissionToCompensate { get; set; }

        /// <summary>
        /// Si nada de lo anterior: Si Resultado Liquidación Anterior es negativo: Importe a devolver del ejercicio IMPORTE (57-74)
        /// </summary>
        [DataMember(Order=100, EmitDefaultValue = false)]
        public decimal? LastSubmissionToReturn { get; set; }

        /// <summary>
        /// Indicador de acogido a la Exoneración de Declaraciones Anuales N (75)
        /// </summary>
        [DataMember(Order=110, EmitDefaultValue = false)]
        public bool? ExoneratedAnnualSubmission { get; set; }

        /// <summary>
        /// Cuota Íntegra de la regularización antes actividad IMPORTE (143-160)
        /// </summary>
        [DataMember(Order=120, EmitDefaultValue = false)]
        public decimal? TaxAmountRegularizationBeforeActivity { get; set; }

        /// <summary>
        /// Cuota Íntegra de la regularización IMPORTE (161-178)
        /// </summary>
        [DataMember(Order=130, EmitDefaultValue = false)]
        public decimal? TaxAmountRegularization { get; set; }

        /// <summary>
        /// Cuota a compensar de períodos anteriores IMPORTE (179-196)
        /// </summary>
        [DataMember(Order=140, EmitDefaultValue = false)]
        public decimal? TaxAmountToCompensatePreviousPeriods { get; set; }

        /// <summary>
        /// Cuota a compensar de regularización de inversiones del período IMPORTE (197-214)
        /// </summary>
        [DataMember(Order=150, EmitDefaultValue = false)]
        public decimal? TaxAmountToCompensateCurrentPeriod { get; set; }

        /// <summary>
        /// Complementarias - Importe que hay que detraer en la liquidación resultante IMPORTE (215-232)
        /// </summary>
        [DataMember(Order=160, EmitDefaultValue = false)]
        public decimal? ToDeductComplementarySubmissions { get; set; }
        
        /// <summary>
        /// Clase de actividad PAT consistente en el arrendamiento de bienes inmuebles Código PAT
        /// </summary>
        [DataMember(Order=170, EmitDefaultValue = false)]
        public List<ActivitiesEntry> Activities { get; set; }

        /// <summary>
        /// Prorrata entries. A null list is omitted.
        /// </summary>
        [DataMember(Order=180, EmitDefaultValue = false)]
        public List<ProrrataEntry> Prorrata { get; set; }

        /// <summary>
        /// Período Anteriores - Total Pagos Menos retenciones 345 IMPORTE (254-271)
        /// </summary>
        [DataMember(Order=190, EmitDefaultValue = false)]
        public decimal? PreviousPeriodsTotalPaymentsMinusLoanPayments { get; set; }

        /// <summary>
        /// Período Anteriores - Resultado de Liquidación anterior según signo 347 IMPORTE (272-289)
        /// </summary>
        [DataMember(Order=200, EmitDefaultValue = false)]
        public decimal? PreviousPeriodsResultsWithSign { get; set; }

        /// <summary>
        /// Declaración Complementaria - Total Pagos previos a la presentación declaración Importe (290-307)
        /// </summary>
        [DataMember(Order=210, EmitDefaultValue = false)]
        public decimal? ReSubmissionTotalPayments { get; set; }

        /// <summary>
        /// Indicador de Declaración con periodo inferior al año NN<br/>
        /// 1T Primer trimestre<br/>
        /// 2T Segundo trimestre<br/>
        /// 3T Tercer trimestre<br/>
        /// 4T Cuarto trimestre<br/>
        /// 01 Enero<br/>
        /// 02 Febrero<br/>
        /// 03 Marzo<br/>
        /// 04 Abril<br/>
        /// 05 Mayo<br/>
        /// 06 Junio<br/>
        /// 07 Julio<br/>
        /// 08 Agosto<br/>
        /// 09 Septiembre<br/>
        /// 10 Octubre<br/>
        /// 11 Noviembre<br/>
        /// 12 Diciembre
        /// </summary>
        [DataMember(Order=220, EmitDefaultValue = false)]
        public string PeriodicalSubmission { get; set; }

        /// <summary>
        /// Identificación del representante legal (NIF)
        /// </summary>
        [DataMember(Order=230, EmitDefaultValue=false)]
        public List<RepresentativeEntry> Representative { get; set; }

        /// <summary>
        /// Every scalar member and Representative start as null. Activities and Prorrata are not
        /// assigned here and also default to null.
        /// </summary>
        public OptionalDataInfoEntry()
        {
            this.SpecialRegimeMonthlyReturn = null;
            this.BigCompany = null;
            this.ThirdPartyAnnualSubmission = null;
            this.SpecialRegimeSmallCompaniesandSelfemployees = null;
            this.ReSubmission = null;
            this.PreviousSubmissionNumber = null;
            this.TotalPaymentsFY = null;
            this.TotalMonthlyReturnsSpecialRegimeMonthlyReturn = null;
            this.ExoneratedAnnualSubmission = null;
            this.LastSubmissionToCompensate = null;
            this.LastSubmissionToReturn = null;
            this.TaxAmountRegularizationBeforeActivity = null;
            this.TaxAmountRegularization = null;
            this.TaxAmountToCompensatePreviousPeriods = null;
            this.TaxAmountToCompensateCurrentPeriod = null;
            this.ToDeductComplementarySubmissions = null;
            this.PreviousPeriodsTotalPaymentsMinusLoanPayments = null;
            this.PreviousPeriodsResultsWithSign = null;
            this.ReSubmissionTotalPayments = null;
            this.PeriodicalSubmission = null;
            this.Representative = null;
        }

        /// <summary>
        /// Copies the members one by one into a new base-type instance, which drops the derived
        /// identity members. The scalar members are values. Activities, Prorrata and Representative
        /// are the same list objects as the source's, so a change to one list shows up in both.
        /// </summary>
        public OptionalDataInfoEntry ExtractOptionalDataInfo()
        {
            OptionalDataInfoEntry opDataInfoEntry = new OptionalDataInfoEntry
            {
                 SpecialRegimeMonthlyReturn = this.SpecialRegimeMonthlyReturn,
                 BigCompany = this.BigCompany,
                 ThirdPartyAnnualSubmission = this.ThirdPartyAnnualSubmission,
                 SpecialRegimeSmallCompaniesandSelfemployees =  this.SpecialRegimeSmallCompaniesandSelfemployees,
                 ReSubmission = this.ReSubmission,
                 PreviousSubmissionNumber = this.PreviousSubmissionNumber,
                 TotalPaymentsFY = this.TotalPaymentsFY,
                 TotalMonthlyReturnsSpecialRegimeMonthlyReturn = this.TotalMonthlyReturnsSpecialRegimeMonthlyReturn,
                 ExoneratedAnnualSubmission = this.ExoneratedAnnualSubmission,
                 LastSubmissionToCompensate = this.LastSubmissionToCompensate,
                 LastSubmissionToReturn = this.LastSubmissionToReturn,
                 TaxAmountRegularizationBeforeActivity = this.TaxAmountRegularizationBeforeActivity,
                 TaxAmountRegularization = this.TaxAmountRegularization,
                 TaxAmountToCompensatePreviousPeriods = this.TaxAmountToCompensatePreviousPeriods,
                 TaxAmountToCompensateCurrentPeriod = this.TaxAmountToCompensateCurrentPeriod,
                 ToDeductComplementarySubmissions = this.ToDeductComplementarySubmissions,
                 PreviousPeriodsTotalPaymentsMinusLoanPayments = this.PreviousPeriodsTotalPaymentsMinusLoanPayments,
                 PreviousPeriodsResultsWithSign = this.PreviousPeriodsResultsWithSign,
                 ReSubmissionTotalPayments = this.ReSubmissionTotalPayments,
                 PeriodicalSubmission = this.PeriodicalSubmission,
                 Activities = this.Activities,
                 Prorrata  = this.Prorrata,
                 Representative = this.Representative
            };
            return opDataInfoEntry;
        }
    }
}
