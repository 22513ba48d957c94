/// <summary>
/// Interfaz de la clase IBusiness.
/// </summary>


namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;


    /// <summary>
    /// Interfaz de la Sección Header del modelo 347.
    /// También utilizado por la sección Business de la clase BusinessParty.
    /// </summary>
    public interface IBusiness
    {
        /// <summary>
        /// Gets or sets the value of the Name.CompanyName element
        /// This element is required if the taxable person is a corporate entity.
        /// </summary>
        string _CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the value of the Name.PersonName element
        /// This element is required if the taxable person is a natural
        /// person.
        /// </summary>
        string _PersonName { get; set; }

        /// <summary>
        /// Gets or sets the value of the Name.PersonSurname element
        /// This element is required if the taxable person is a natural
        /// person.
        /// </summary>
        string _PersonSurname { get; set; }

        /// <summary>
        /// Gets or sets the value of the IBAN element.
        /// </summary>
        string _Iban { get; set; }

        /// <summary>
        /// Gets or sets the value of the Currency element.
        /// If the declaration is in euros (before deadline) this element is not filled in.
        /// If this declaration is presented after deadline it is mandatory. Currency value is 'EUR'.
        /// </summary>
        string _Currency { get; set; }

        /// <summary>
        /// Gets or sets the value of TaxIdType.
        /// </summary>
        int _VatNumberType { get; set; }

        /// <summary>
        /// Gets or sets the value of the Id.VAT.Number element.
        /// </summary>
        string _VatNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of the taxable person accepted redemption of certain amounts <see cref="bool"/>
        /// </summary>
        bool _Redeme { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of the taxable person are obliged to submit the operations
        /// in terms of indoor jobs and services <see cref="bool"/>
        /// </summary>
        bool _Submit347 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of the taxable person exempt from VAT by intra-Community operations or export
        /// or equipment operations invoiced under the special regime <see cref="bool"/>
        /// </summary>
        bool _Exonerated390_425 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value to indicate whether or not the taxable person keep records in electronic support (Header.BookRecordInCompany).
        /// </summary>
        bool _Booksubmission { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of the taxable person submission operations with third parties that have been deducted in form 346
        /// <see cref="bool"/>
        /// </summary>
        bool _Operations { get; set; }

        /// <summary>
        /// Gets or sets the value of TaxDelegation.
        /// </summary>
        int _TaxDelegation { get; set; }

        /// <summary>
        /// Gets or sets the value of TaxAdministration.
        /// </summary>
        string _TaxAdministration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value to indicate whether or not the complementary model <see cref="bool"/>
        /// </summary>
        bool _Complementary { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value to indicate whether or not the substitutive model <see cref="bool"/>
        /// </summary>
        bool _Substitute { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value to indicate whether or not the submission model <see cref="bool"/>
        /// </summary>
        bool _ReSubmission { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of the special regime of monthly payment <see cref="bool"/>
        /// (Header.SpecialRegimeMonthlyReturn)
        /// </summary>
        bool _SpecialRegimeMonthlyReturn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value whether the taxpayer
        /// belongs tax group railway undertaking <see cref="bool"/>
        /// (Header.BigCompany)
        /// </summary>
        bool _BigCompany { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value to be submitted by a third party of a major and disadvantaged region <see cref="bool"/>
        /// (Header.ThirdPartyAnnualSubmission)
        /// </summary>
        bool _ThirdPartyAnnualSubmission { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value for the special simplified scheme for small businesses and self-employed <see cref="bool"/>
        /// (Header.SpecialRegimeSimplifiedScheme)
        /// </summary>
        bool _SpecialRegimeSmallCompaniesandSelfemployees { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.PreviousSubmissionNumber element.
        /// </summary>
        string _PreviousSubmissionNumber { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.TaxAmountRegularizationBeforeActivity element.
        /// </summary>
        decimal _TaxAmountRegularizationBeforeActivity { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.TaxAmountRegularization element.
        /// </summary>
        decimal _TaxAmountRegularization { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.TaxAmountToCompensatePreviousPeriods element.
        /// </summary>
        decimal _TaxAmountToCompensatePreviousPeriods { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.TotalPaymentsFY element.
        /// </summary>
        decimal _TotalPaymentsFY { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.ToDeductComplementarySubmissions element.
        /// </summary>
        decimal _ToDeductComplementarySubmissions { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.PreviousPeriodsTotalPaymentsMinusLoanPaymentsSlope element.
        /// </summary>
        decimal? _PreviousPeriodsTotalPaymentsMinusLoanPayments { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.PreviousPeriodsResultsWithSignSlope element.
        /// </summary>
        decimal? _PreviousPeriodsResultsWithSign { get; set; }

        /// <summary>
        /// Gets or sets the value of the Header.ReSubmissionTotalPaymentsSlope element.
        /// </summary>
        decimal? _ReSubmissionTotalPayments { get; set; }

        /// <summary>
        /// Gets or sets the value of Addresses.
        /// </summary>
        List<IAddress> _Addresses { get; set; }

        /// <summary>
        /// Gets or sets the value of Activities.
        /// </summary>
        List<IActivity> _Activities { get; set; }

        /// <summary>
        /// Gets or sets the value of Prorrata.
        /// </summary>
        List<IProrrata> _Prorrata { get; set; }

        /// <summary>
        /// Gets or sets the value of Representatives.
        /// </summary>
        List<IRepresentative> _Representatives { get; set; }
    }
}
