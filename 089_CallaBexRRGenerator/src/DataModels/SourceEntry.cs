/*
 * Data contract for one transaction record in a SourceEntriesInfo list. It holds identifiers and
 * dates; tax, net and total amounts; invoice and rectification details; deduction, exemption, UE,
 * cash-criteria and asset fields; a set of nullable flags; and nested entries for the corrected
 * transaction, account and rental. Every member is nullable and marked EmitDefaultValue = false,
 * so only populated values reach the serialized form. Members are written in ascending Order, and
 * the three nested entries reuse Orders 100, 110 and 120, which places them among the scalar
 * members rather than at the end.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract()]
    public class SourceEntry
    {
        /// <summary>
        /// Order 10 is the lowest value, so the ID is the first member written; like any other
        /// member, a null ID is simply omitted.
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string TransactionID { get; set; }

        /// <summary>
        /// Order 20 places the tax date directly after the ID; an unset date is omitted rather than
        /// written as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public DateTime? TransactionTaxDate { get; set; }

        /// <summary>
        /// For bool? members, null is dropped but false is not the default and is written out, so
        /// the output carries three states: absent, false and true.
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public bool? IsCorrection { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public String TaxUID { get; set; }

        /// <summary>
        /// Amounts are decimal?, so an amount of 0 is still serialized and only an unset amount
        /// disappears.
        /// </summary>
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public decimal? TaxAmount { get; set; }

        [DataMember(Order = 60, EmitDefaultValue = false)]
        public decimal? NetAmount { get; set; }

        [DataMember(Order = 70, EmitDefaultValue = false)]
        public bool? IsReverseCharge { get; set; }

        [DataMember(Order = 80, EmitDefaultValue = false)]
        public String TransactionType { get; set; }

        [DataMember(Order = 90, EmitDefaultValue = false)]
        public decimal? OtherTaxAmount { get; set; }

        /// <summary>
        /// Shares Order 100 with CorrectedTransaction. When Order values are equal the serializer
        /// sorts by member name, and "Com" sorts before "Cor", so ComunicationType is written first
        /// and the nested entry follows it.
        /// </summary>
        [DataMember(Order = 100, EmitDefaultValue = false)]
        public String ComunicationType { get; set; }

        /// <summary>
        /// Order 110 is shared with Account; "Account" sorts first, so the account entry is written
        /// just before BookId.
        /// </summary>
        [DataMember(Order = 110, EmitDefaultValue = false)]
        public String BookId { get; set; }

        /// <summary>
        /// Shares Order 120 with Rental; this member sorts before "Rental" and is written first,
        /// and both come before InvoiceType at 130.
        /// </summary>
        [DataMember(Order = 120, EmitDefaultValue = false)]
        public String LastInvoiceNumberGroupedInvoices { get; set; }

        [DataMember(Order = 130, EmitDefaultValue = false)]
        public string InvoiceType { get; set; }

        [DataMember(Order = 140, EmitDefaultValue = false)]
        public String RectificationType { get; set; }

        [DataMember(Order = 150, EmitDefaultValue = false)]
        public DateTime? OperationDate { get; set; }

        [DataMember(Order = 160, EmitDefaultValue = false)]
        public string TransactionKey { get; set; }

        [DataMember(Order = 170, EmitDefaultValue = false)]
        public string RegistrationNumberAuthorization { get; set; }

        [DataMember(Order = 180, EmitDefaultValue = false)]
        public decimal? TotalAmount { get; set; }

        [DataMember(Order = 190, EmitDefaultValue = false)]
        public decimal? CostNetAmount { get; set; }

        [DataMember(Order = 200, EmitDefaultValue = false)]
        public string TransactionDescription { get; set; }

        [DataMember(Order = 210, EmitDefaultValue = false)]
        public bool? ToDeductNextPeriods { get; set; }

        [DataMember(Order = 220, EmitDefaultValue = false)]
        public decimal? FiscalYearDeduction { get; set; }

        [DataMember(Order = 230, EmitDefaultValue = false)]
        public String PeriodDeduction { get; set; }

        [DataMember(Order = 240, EmitDefaultValue = false)]
        public decimal? TaxableAssetTransferAmount { get; set; }

        /// <summary>
        /// The dates at Orders 250 to 270 are DateTime?, so each one appears only when set.
        /// </summary>
        [DataMember(Order = 250, EmitDefaultValue = false)]
        public DateTime? IssuedDate { get; set; }

        [DataMember(Order = 260, EmitDefaultValue = false)]
        public DateTime? AccountingDate { get; set; }

        [DataMember(Order = 270, EmitDefaultValue = false)]
        public DateTime? PostingDate { get; set; }

        [DataMember(Order = 280, EmitDefaultValue = false)]
        public String DetailType { get; set; }

        [DataMember(Order = 290, EmitDefaultValue = false)]
        public String ExemptionCause { get; set; }

        [DataMember(Order = 300, EmitDefaultValue = false)]
        public bool? TaxableNonExemptType { get; set; }

        [DataMember(Order = 310, EmitDefaultValue = false)]
        public String NonTaxableType { get; set; }

        /// <summary>
        /// Held as decimal? rather than as an integer or a date; like the amounts, 0 is written and
        /// only null is dropped.
        /// </summary>
        [DataMember(Order = 320, EmitDefaultValue = false)]
        public decimal? UETransactionDeadline { get; set; }

        [DataMember(Order = 330, EmitDefaultValue = false)]
        public String UEDescriptionGoods { get; set; }

        [DataMember(Order = 340, EmitDefaultValue = false)]
        public String UEInvoicesOrDocumentation { get; set; }

        [DataMember(Order = 350, EmitDefaultValue = false)]
        public String CashCriteriaPaymentType { get; set; }

        [DataMember(Order = 360, EmitDefaultValue = false)]
        public String CashCriteriaPaymentAccount { get; set; }

        [DataMember(Order = 370, EmitDefaultValue = false)]
        public String ExternalReference { get; set; }

        /// <summary>
        /// The flags at Orders 380 to 450 and 540 to 560 follow the nullable-bool rule: null is
        /// omitted and false is written.
        /// </summary>
        [DataMember(Order = 380, EmitDefaultValue = false)]
        public bool? VariousInvoiceRecipients { get; set; }

        [DataMember(Order = 390, EmitDefaultValue = false)]
        public bool? Coupon { get; set; }

        [DataMember(Order = 400, EmitDefaultValue = false)]
        public bool? Macrodata { get; set; }

        [DataMember(Order = 410, EmitDefaultValue = false)]
        public bool? PreviousGGEEREDEMECompentence { get; set; }

        [DataMember(Order = 420, EmitDefaultValue = false)]
        public bool? InvoicingGasOperator { get; set; }

        [DataMember(Order = 430, EmitDefaultValue = false)]
        public bool? IssuedByThirdParties { get; set; }

        [DataMember(Order = 440, EmitDefaultValue = false)]
        public bool? NonIdentifiedRecipientInvoiceArt6 { get; set; }

        [DataMember(Order = 450, EmitDefaultValue = false)]
        public bool? SimplifiedInvoiceArt72 { get; set; }

        [DataMember(Order = 460, EmitDefaultValue = false)]
        public string ReplacedCompanyVatNumber { get; set; }

        [DataMember(Order = 470, EmitDefaultValue = false)]
        public string ReplacedCompanyName { get; set; }

        [DataMember(Order = 480, EmitDefaultValue = false)]
        public String AssetIdentification { get; set; }

        [DataMember(Order = 490, EmitDefaultValue = false)]
        public DateTime? AssetStartDateUse { get; set; }

        [DataMember(Order = 500, EmitDefaultValue = false)]
        public decimal? AssetFinalAnnualProrrata { get; set; }

        [DataMember(Order = 510, EmitDefaultValue = false)]
        public String AssetSaleTransactionID { get; set; }

        [DataMember(Order = 520, EmitDefaultValue = false)]
        public decimal? Cash { get; set; }

        [DataMember(Order = 530, EmitDefaultValue = false)]
        public int? CashFY { get; set; }

        [DataMember(Order = 540, EmitDefaultValue = false)]
        public bool? IsRental { get; set; }

        [DataMember(Order = 550, EmitDefaultValue = false)]
        public bool? PropertyTransfer { get; set; }

        [DataMember(Order = 560, EmitDefaultValue = false)]
        public bool? Insurance { get; set; }

        /// <summary>
        /// RegimeType at 570 and DDA at 580 have the highest Orders, so they are the last members
        /// written.
        /// </summary>
        [DataMember(Order = 570, EmitDefaultValue = false)]
        public string RegimeType { get; set; }

        [DataMember(Order = 580, EmitDefaultValue = false)]
        public String DDA { get; set; }

        /// <summary>
        /// A nested entry written as a child value. Despite its place in the class, it appears at
        /// Order 100, between ComunicationType and Account.
        /// </summary>
        [DataMember(Order = 100, EmitDefaultValue = false)]
        public CorrectedTransactionEntry CorrectedTransaction { get; set; }

        /// <summary>
        /// Written at Order 110, so in the output it sits right after CorrectedTransaction and
        /// before BookId.
        /// </summary>
        [DataMember(Order = 110, EmitDefaultValue = false)]
        public AccountEntry Account { get; set; }

        /// <summary>
        /// Location details for the transaction. It is written after
        /// LastInvoiceNumberGroupedInvoices and before InvoiceType, and the whole entry is omitted
        /// when null.
        /// </summary>
        [DataMember(Order = 120, EmitDefaultValue = false)]
        public RentalEntry Rental { get; set; }

        /// <summary>
        /// Every member is assigned null, matching the defaults, so a new instance serializes to an
        /// empty record. The data contract serializers skip this constructor when they deserialize,
        /// so members missing from the input are null there too.
        /// </summary>
        public SourceEntry()
        {
            TransactionID = null;
            TransactionTaxDate = null;
            IsCorrection = null;
            TaxUID = null;
            TaxAmount = null;
            NetAmount = null;
            IsReverseCharge = null;
            TransactionType = null;
            OtherTaxAmount = null;
            ComunicationType = null;
            BookId = null;
            LastInvoiceNumberGroupedInvoices = null;
            InvoiceType = null;
            RectificationType = null;
            CorrectedTransaction = null;
            OperationDate = null;
            TransactionKey = null;
            RegistrationNumberAuthorization = null;
            TotalAmount = null;
            CostNetAmount = null;
            TransactionDescription = null;
            ToDeductNextPeriods = null;
            FiscalYearDeduction = null;
            PeriodDeduction = null;
            TaxableAssetTransferAmount = null;
            IssuedDate = null;
            AccountingDate = null;
            PostingDate = null;
            DetailType = null;
            ExemptionCause = null;
            TaxableNonExemptType = null;
            NonTaxableType = null;
            UETransactionDeadline = null;
            UEDescriptionGoods = null;
            UEInvoicesOrDocumentation = null;
            CashCriteriaPaymentType = null;
            CashCriteriaPaymentAccount = null;
            ExternalReference = null;
            VariousInvoiceRecipients = null;
            Coupon = null;
            Macrodata = null;
            PreviousGGEEREDEMECompentence = null;
            InvoicingGasOperator = null;
            IssuedByThirdParties = null;
            NonIdentifiedRecipientInvoiceArt6 = null;
            SimplifiedInvoiceArt72 = null;
            ReplacedCompanyVatNumber = null;
            ReplacedCompanyName = null;
            AssetIdentification = null;
            AssetStartDateUse = null;
            AssetFinalAnnualProrrata = null;
            AssetSaleTransactionID = null;
            Cash = null;
            CashFY = null;
            IsRental = null;
            PropertyTransfer = null;
            Insurance = null;
            RegimeType = null;
            DDA = null;
            CorrectedTransaction = null;
            Account = null;
            Rental = null;
        }
    }
}
