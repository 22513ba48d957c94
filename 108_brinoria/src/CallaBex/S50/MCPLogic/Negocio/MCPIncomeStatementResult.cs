/*
 * Plain data shapes for an income-statement response. A result wrapper carries status, period
 * metadata and a report. The report runs from revenue and cost of sales through operating expenses
 * and finance results, then to tax, profit and other comprehensive income. Intermediate figures
 * such as gross profit, operating profit and profit before tax are stored as separate properties,
 * and nothing here derives them. Several sections also carry optional name-and-amount breakdown
 * lists beside their fixed fields.
 */
namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPIncomeStatementResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public MCPIncomeStatementMetadata ReportMetadata { get; set; }
        public MCPIncomeStatementReport Report { get; set; }
    }

    public class MCPIncomeStatementMetadata
    {
        /// <summary>
        /// Both period bounds are strings that are not parsed, so nothing here checks their format
        /// or that the start falls before the end.
        /// </summary>
        public string PeriodStart { get; set; }
        public string PeriodEnd { get; set; }
        public string CurrencyCode { get; set; }
        public string AccountingStandard { get; set; }
        public string AccountingView { get; set; }
        /// <summary>
        /// Defaults to "income_statement" so the metadata identifies its report kind without being
        /// set explicitly.
        /// </summary>
        public string ReportType { get; set; } = "income_statement";
    }

    public class MCPIncomeStatementReport
    {
        public MCPIncomeStatementRevenue Revenue { get; set; }
        public MCPIncomeStatementCostOfSales CostOfSales { get; set; }
        /// <summary>
        /// Stored, not computed as revenue minus cost of sales, so it is only as consistent as the
        /// code that fills it.
        /// </summary>
        public decimal GrossProfit { get; set; }
        public MCPIncomeStatementOperatingExpenses OperatingExpenses { get; set; }
        public decimal OperatingProfit { get; set; }
        /// <summary>
        /// Held apart from OperatingProfit and DepreciationAndAmortization; no relation between
        /// them is enforced.
        /// </summary>
        public decimal EBITDA { get; set; }
        public MCPIncomeStatementFinanceResults FinanceResults { get; set; }
        public decimal ProfitBeforeTax { get; set; }
        public decimal IncomeTax { get; set; }
        public decimal ProfitForPeriod { get; set; }
        public MCPIncomeStatementOtherComprehensiveIncome OtherComprehensiveIncome { get; set; }
        public decimal TotalComprehensiveIncome { get; set; }
    }

    public class MCPIncomeStatementRevenue
    {
        public decimal RevenueFromCustomers { get; set; }
        public decimal OtherOperatingIncome { get; set; }
        public decimal TotalRevenue { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned. Its items are free-form and are not
        /// checked against the fixed fields or the total above.
        /// </summary>
        public System.Collections.Generic.List<MCPIncomeStatementBreakdownItem> Breakdown { get; set; }
    }

    public class MCPIncomeStatementBreakdownItem
    {
        public string Name { get; set; }
        /// <summary>
        /// One labelled line of a breakdown; nothing requires names to be unique within a list.
        /// </summary>
        public decimal Amount { get; set; }
    }

    public class MCPIncomeStatementCostOfSales
    {
        public decimal RawMaterials { get; set; }
        public decimal DirectLabor { get; set; }
        public decimal OtherProductionCosts { get; set; }
        public decimal TotalCostOfSales { get; set; }
        public System.Collections.Generic.List<MCPIncomeStatementBreakdownItem> Breakdown { get; set; }
    }

    public class MCPIncomeStatementOperatingExpenses
    {
        /// <summary>
        /// Selling, general and administrative, and other operating expenses each carry an amount
        /// plus an optional breakdown. Research and development, depreciation and exceptional items
        /// are plain decimals.
        /// </summary>
        public MCPIncomeStatementExpenseWithBreakdown SellingExpenses { get; set; }
        public MCPIncomeStatementExpenseWithBreakdown GeneralAndAdminExpenses { get; set; }
        public decimal ResearchAndDevelopmentExpenses { get; set; }
        public decimal DepreciationAndAmortization { get; set; }
        public MCPIncomeStatementExpenseWithBreakdown OtherOperatingExpenses { get; set; }
        public decimal ExceptionalItems { get; set; }
        public decimal TotalOperatingExpenses { get; set; }
    }

    public class MCPIncomeStatementExpenseWithBreakdown
    {
        public decimal Amount { get; set; }
        /// <summary>
        /// Null until assigned, and the item amounts need not add up to Amount.
        /// </summary>
        public System.Collections.Generic.List<MCPIncomeStatementBreakdownItem> Breakdown { get; set; }
    }

    public class MCPIncomeStatementFinanceResults
    {
        public decimal FinanceIncome { get; set; }
        public decimal FinanceCosts { get; set; }
        public decimal NetForexGains { get; set; }
        /// <summary>
        /// Stored rather than derived from finance income, finance costs and forex gains, and the
        /// sign convention for costs is whatever the producer uses.
        /// </summary>
        public decimal TotalFinanceResults { get; set; }
    }

    public class MCPIncomeStatementOtherComprehensiveIncome
    {
        public decimal ItemsRecycled { get; set; }
        public decimal ItemsNotRecycled { get; set; }
        /// <summary>
        /// Stored independently of the recycled and non-recycled figures.
        /// </summary>
        public decimal TotalOCI { get; set; }
    }
}
