/*
 * Plain data shapes for a balance-sheet response. A result wrapper holds a success flag, an error
 * message, metadata and the report. The report nests assets, liabilities and equity, and assets
 * and liabilities are each split into current and non-current groups with their own totals. No
 * class here computes or checks anything, and every total is its own settable property, so
 * whatever fills these objects must keep subtotals and grand totals in step with their parts.
 */
namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPBalanceSheetResult
    {
        /// <summary>
        /// Success and ErrorMessage are independent properties with nothing tying them together, so
        /// readers should test Success rather than infer it from whether the message is null.
        /// </summary>
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Neither ReportMetadata nor Report has an initializer, so both stay null until assigned.
        /// </summary>
        public MCPBalanceSheetMetadata ReportMetadata { get; set; }
        public MCPBalanceSheetReport Report { get; set; }
    }

    public class MCPBalanceSheetMetadata
    {
        /// <summary>
        /// The date is held as a string, so its format is whatever the producer writes; nothing
        /// here parses or validates it.
        /// </summary>
        public string Date { get; set; }
        public string CurrencyCode { get; set; }
        public string AccountingStandard { get; set; }
        public string AccountingView { get; set; }
        /// <summary>
        /// Defaults to "balance_sheet", so each new metadata object names its report kind without
        /// being set, though a caller can still overwrite it.
        /// </summary>
        public string ReportType { get; set; } = "balance_sheet";
    }

    public class MCPBalanceSheetReport
    {
        public MCPBalanceSheetAssets Assets { get; set; }
        public MCPBalanceSheetLiabilities Liabilities { get; set; }
        public MCPBalanceSheetEquity Equity { get; set; }
    }

    public class MCPBalanceSheetAssets
    {
        public MCPBalanceSheetCurrentAssets Current { get; set; }
        public MCPBalanceSheetNonCurrentAssets NonCurrent { get; set; }
        /// <summary>
        /// Stored rather than derived from Current and NonCurrent, so it can disagree with their
        /// totals if the producer does not keep them aligned.
        /// </summary>
        public decimal TotalAssets { get; set; }
    }

    public class MCPBalanceSheetCurrentAssets
    {
        public decimal CashAndCashEquivalents { get; set; }
        public decimal TradeReceivables { get; set; }
        public decimal Inventories { get; set; }
        public decimal OtherCurrentAssets { get; set; }
        /// <summary>
        /// Like every total in this file, this is a plain stored value and is not recalculated from
        /// the four lines above it.
        /// </summary>
        public decimal TotalCurrentAssets { get; set; }
    }

    public class MCPBalanceSheetNonCurrentAssets
    {
        public decimal PropertyPlantEquipment { get; set; }
        public decimal IntangibleAssets { get; set; }
        public decimal InvestmentProperty { get; set; }
        public decimal EquityMethodInvestments { get; set; }
        public decimal OtherNonCurrentFinancialAssets { get; set; }
        public decimal DeferredTaxAssets { get; set; }
        public decimal RightOfUseAssets { get; set; }
        public decimal TotalNonCurrentAssets { get; set; }
    }

    public class MCPBalanceSheetLiabilities
    {
        public MCPBalanceSheetCurrentLiabilities Current { get; set; }
        public MCPBalanceSheetNonCurrentLiabilities NonCurrent { get; set; }
        /// <summary>
        /// The nested groups stay null until assigned, while this decimal total defaults to 0.
        /// </summary>
        public decimal TotalLiabilities { get; set; }
    }

    public class MCPBalanceSheetCurrentLiabilities
    {
        public decimal TradePayables { get; set; }
        public decimal CurrentBorrowings { get; set; }
        public decimal CurrentLeaseLiabilities { get; set; }
        public decimal CurrentProvisions { get; set; }
        public decimal AccruedExpenses { get; set; }
        public decimal OtherCurrentLiabilities { get; set; }
        public decimal TotalCurrentLiabilities { get; set; }
    }

    public class MCPBalanceSheetNonCurrentLiabilities
    {
        public decimal LongTermBorrowings { get; set; }
        public decimal LeaseLiabilities { get; set; }
        public decimal Provisions { get; set; }
        public decimal DeferredTaxLiabilities { get; set; }
        public decimal TotalNonCurrentLiabilities { get; set; }
    }

    public class MCPBalanceSheetEquity
    {
        public decimal ShareCapital { get; set; }
        public decimal SharePremium { get; set; }
        public decimal RetainedEarnings { get; set; }
        public decimal ProfitForYear { get; set; }
        public decimal OtherReserves { get; set; }
        public decimal NonControllingInterests { get; set; }
        /// <summary>
        /// Stored independently of the equity lines above, so a caller that edits one line must
        /// also update this total.
        /// </summary>
        public decimal TotalEquity { get; set; }
    }
}
