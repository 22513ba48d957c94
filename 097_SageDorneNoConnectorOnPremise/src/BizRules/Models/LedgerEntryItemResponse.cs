/*
 * Models a ledger entry item as JSON read or written through Newtonsoft.Json.
 * LedgerEntryItemResponse is the root. It points to its parent entry (LedgerEntryRef, which nests
 * a transaction and its type), to an account and a contra account, and to three MoneyValues
 * amounts. It also points to lists of dimensions and tax breakdowns, to a group of related
 * objects, and to the optional blocks EsData, FrData and DeData. The classes carry no logic, so a
 * field left out of the JSON keeps its type's default: null for references, lists, strings and
 * nullable values, and zero or minimum values otherwise.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    /// <summary>
    /// Any nested reference can be null when the JSON leaves it out, so a path such as
    /// LedgerEntry.Transaction.Type needs a null check at each step.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LedgerEntryItemResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("LedgerEntry")]
        public LedgerEntryRef LedgerEntry { get; set; }

        /// <summary>
        /// A plain int, so a missing key reads as 0 and cannot be told apart from an explicit 0.
        /// </summary>
        [JsonProperty("Order")]
        public int Order { get; set; }

        [JsonProperty("LedgerAccount")]
        public LedgerAccountRef LedgerAccount { get; set; }

        [JsonProperty("CurrencyIso")]
        public string CurrencyIso { get; set; }

        /// <summary>
        /// Held as decimal, as are all amounts and rates in these classes, which avoids binary
        /// floating-point rounding of these values.
        /// </summary>
        [JsonProperty("ExchangeRate")]
        public decimal ExchangeRate { get; set; }

        /// <summary>
        /// Debit, Credit and Balance share the MoneyValues pair of Base and Currency decimals. This
        /// class does not compute Balance from the other two; it only carries what the JSON gives.
        /// </summary>
        [JsonProperty("Debit")]
        public MoneyValues Debit { get; set; }

        [JsonProperty("Credit")]
        public MoneyValues Credit { get; set; }

        [JsonProperty("Balance")]
        public MoneyValues Balance { get; set; }

        [JsonProperty("IsCurrencyAdjustment")]
        public bool IsCurrencyAdjustment { get; set; }

        /// <summary>
        /// Nullable, so an absent or null value stays null rather than a default id.
        /// </summary>
        [JsonProperty("SourceLineItemId")]
        public Guid? SourceLineItemId { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Uses the same LedgerAccountRef type as LedgerAccount, so both account fields carry Id,
        /// Name and Code.
        /// </summary>
        [JsonProperty("ContraLedgerAccount")]
        public LedgerAccountRef ContraLedgerAccount { get; set; }

        /// <summary>
        /// Neither this list nor TaxBreakdowns has an initializer, so each is null, not empty, when
        /// the JSON omits it.
        /// </summary>
        [JsonProperty("Dimensions")]
        public List<LedgerEntryDimension> Dimensions { get; set; }

        [JsonProperty("RelatedObjects")]
        public LedgerEntryRelatedObjects RelatedObjects { get; set; }

        [JsonProperty("TaxBreakdowns")]
        public List<LedgerEntryTaxBreakdown> TaxBreakdowns { get; set; }

        /// <summary>
        /// EsData, FrData and DeData are separate optional objects, and each is null unless the
        /// JSON includes that block. Lettrage, Matching and OperationDate appear in all three with
        /// the same keys and types.
        /// </summary>
        [JsonProperty("EsData")]
        public LedgerEntryEsData EsData { get; set; }

        [JsonProperty("FrData")]
        public LedgerEntryFrData FrData { get; set; }

        [JsonProperty("DeData")]
        public LedgerEntryDeData DeData { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryRef
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Nests LedgerEntryTransactionType, giving a three-level path from the item to the
        /// transaction type's Code and Category.
        /// </summary>
        [JsonProperty("Transaction")]
        public LedgerEntryTransaction Transaction { get; set; }

        /// <summary>
        /// Non-nullable, so a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("Date")]
        public DateTime Date { get; set; }

        [JsonProperty("IsLocked")]
        public bool IsLocked { get; set; }

        [JsonProperty("Number")]
        public string Number { get; set; }

        [JsonProperty("Reference")]
        public string Reference { get; set; }

        [JsonProperty("LegacySequenceNumber")]
        public long? LegacySequenceNumber { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryTransaction
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Number")]
        public string Number { get; set; }

        [JsonProperty("Type")]
        public LedgerEntryTransactionType Type { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryTransactionType
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }

        [JsonProperty("Category")]
        public string Category { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerAccountRef
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Reused for every amount in this file as a pair of decimals named Base and Currency. The
    /// class itself does not relate the two through ExchangeRate.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class MoneyValues
    {
        [JsonProperty("Base")]
        public decimal Base { get; set; }

        [JsonProperty("Currency")]
        public decimal Currency { get; set; }
    }

    /// <summary>
    /// Pairs a dimension with one tag. The two parts are distinct types with the same Id and Name
    /// shape, so assigning one where the other is expected fails to compile.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LedgerEntryDimension
    {
        [JsonProperty("Dimension")]
        public LedgerEntryDimensionPart Dimension { get; set; }

        [JsonProperty("DimensionTag")]
        public LedgerEntryDimensionTagPart DimensionTag { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryDimensionPart
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryDimensionTagPart
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Groups four optional references, any of which may be null on its own when the JSON leaves it
    /// out.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LedgerEntryRelatedObjects
    {
        [JsonProperty("Entity")]
        public LedgerEntryEntity Entity { get; set; }

        [JsonProperty("BankAccount")]
        public LedgerEntryBankAccount BankAccount { get; set; }

        [JsonProperty("Product")]
        public LedgerEntryProduct Product { get; set; }

        [JsonProperty("PaymentType")]
        public LedgerEntryPaymentType PaymentType { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryEntity
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Classification")]
        public LedgerEntryEntityClassification Classification { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryEntityClassification
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryBankAccount
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryProduct
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Adds one more level of nesting, so the category name sits at
        /// RelatedObjects.Product.Category.Name.
        /// </summary>
        [JsonProperty("Category")]
        public LedgerEntryProductCategory Category { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryProductCategory
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryPaymentType
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Holds one tax breakdown. The rate is held both as a referenced LedgerEntryTaxRate and as
    /// decimal values, and the amounts come as several MoneyValues pairs.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LedgerEntryTaxBreakdown
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("TaxRate")]
        public LedgerEntryTaxRate TaxRate { get; set; }

        [JsonProperty("TaxRateValue")]
        public decimal TaxRateValue { get; set; }

        [JsonProperty("WithHoldingRateValue")]
        public decimal WithHoldingRateValue { get; set; }

        [JsonProperty("TaxDate")]
        public DateTime TaxDate { get; set; }

        /// <summary>
        /// An int with no enum mapping, so the number the JSON carries is stored as is, and an
        /// absent key reads as 0.
        /// </summary>
        [JsonProperty("TaxSubmissionType")]
        public int TaxSubmissionType { get; set; }

        [JsonProperty("PercentageRate")]
        public decimal PercentageRate { get; set; }

        [JsonProperty("NetAmount")]
        public MoneyValues NetAmount { get; set; }

        [JsonProperty("TaxAmount")]
        public MoneyValues TaxAmount { get; set; }

        /// <summary>
        /// This flag and the three below it are non-nullable bools, so any flag missing from the
        /// JSON reads as false.
        /// </summary>
        [JsonProperty("IsCredit")]
        public bool IsCredit { get; set; }

        [JsonProperty("IsReverseCharge")]
        public bool IsReverseCharge { get; set; }

        [JsonProperty("IsInformative")]
        public bool IsInformative { get; set; }

        [JsonProperty("IsWithHolding")]
        public bool IsWithHolding { get; set; }

        /// <summary>
        /// TaxTreatment, TaxCode, TaxGroup, WithHoldingRate and RegionForTaxes each map to their
        /// own Id and Name class, so adding a field to one of them changes only that class.
        /// </summary>
        [JsonProperty("TaxTreatment")]
        public LedgerEntryTaxTreatment TaxTreatment { get; set; }

        [JsonProperty("TaxCode")]
        public LedgerEntryTaxCode TaxCode { get; set; }

        [JsonProperty("TaxGroup")]
        public LedgerEntryTaxGroup TaxGroup { get; set; }

        [JsonProperty("WithHoldingRate")]
        public LedgerEntryWithHoldingRate WithHoldingRate { get; set; }

        [JsonProperty("RegionForTaxes")]
        public LedgerEntryRegionForTaxes RegionForTaxes { get; set; }

        /// <summary>
        /// Nullable, unlike the item's Order, so a breakdown without an order stays null rather
        /// than 0.
        /// </summary>
        [JsonProperty("Order")]
        public int? Order { get; set; }

        /// <summary>
        /// TotalAmount and InvoiceAmount stay null when absent, unlike the decimal rate fields
        /// above, which fall back to 0.
        /// </summary>
        [JsonProperty("TotalAmount")]
        public MoneyValues TotalAmount { get; set; }

        [JsonProperty("InvoiceAmount")]
        public MoneyValues InvoiceAmount { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryTaxRate
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryTaxTreatment
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryTaxCode
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryTaxGroup
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryWithHoldingRate
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryRegionForTaxes
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Every date and amount here is nullable, so an EsData block may carry any subset of its
    /// fields and the rest stay null.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LedgerEntryEsData
    {
        [JsonProperty("CorrectiveInvoiceDate")]
        public DateTime? CorrectiveInvoiceDate { get; set; }

        [JsonProperty("CorrectiveInvoiceNumber")]
        public string CorrectiveInvoiceNumber { get; set; }

        /// <summary>
        /// decimal? lets an absent value (null) be told apart from an explicit 0.
        /// </summary>
        [JsonProperty("CorrectiveInvoiceTaxAmountBase")]
        public decimal? CorrectiveInvoiceTaxAmountBase { get; set; }

        [JsonProperty("CorrectiveInvoiceTaxRateValue")]
        public decimal? CorrectiveInvoiceTaxRateValue { get; set; }

        [JsonProperty("CorrectiveInvoiceSurchargeAmount")]
        public decimal? CorrectiveInvoiceSurchargeAmount { get; set; }

        [JsonProperty("Reason")]
        public string Reason { get; set; }

        [JsonProperty("FinalInvoiceNumber")]
        public string FinalInvoiceNumber { get; set; }

        [JsonProperty("Lettrage")]
        public string Lettrage { get; set; }

        [JsonProperty("Matching")]
        public string Matching { get; set; }

        [JsonProperty("OperationDate")]
        public DateTime? OperationDate { get; set; }

        [JsonProperty("IssueDate")]
        public DateTime? IssueDate { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryFrData
    {
        [JsonProperty("Lettrage")]
        public string Lettrage { get; set; }

        [JsonProperty("Matching")]
        public string Matching { get; set; }

        [JsonProperty("OperationDate")]
        public DateTime? OperationDate { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class LedgerEntryDeData
    {
        [JsonProperty("OperationDate")]
        public DateTime? OperationDate { get; set; }

        [JsonProperty("Session")]
        public string Session { get; set; }

        /// <summary>
        /// long?, so a 64-bit number fits and an absent value stays null.
        /// </summary>
        [JsonProperty("TanNumber")]
        public long? TanNumber { get; set; }

        [JsonProperty("Matching")]
        public string Matching { get; set; }

        [JsonProperty("Lettrage")]
        public string Lettrage { get; set; }
    }
}
