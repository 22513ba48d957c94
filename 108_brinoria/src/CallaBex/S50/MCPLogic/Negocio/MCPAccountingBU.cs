/*
 * Turns accounting report requests into input DTOs, passes them to a data-access object, and
 * copies the returned DTO graph into the business result types. The balance sheet, income
 * statement and trial balance methods all follow the same path: build the input DTO, call the
 * data-access object, copy Success and ErrorMessage, copy the metadata if present, then hand the
 * report to a private mapper. A section that is null in the DTO stays null in the result, except
 * the trial balance ledger list, which becomes an empty list. Any exception thrown during this
 * path is caught and returned as a result with Success false and a prefixed message. The only
 * state is the data-access object chosen at construction, which every call shares.
 */
using System;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Business Unit implementation for MCPAccounting
    /// Handles validation and calls to DataAccess
    /// </summary>
    public class MCPAccountingBU : IMCPAccountingBU
    {
        /// <summary>
        /// The only state in this class; it is set once by a constructor and used by all three
        /// report methods.
        /// </summary>
        private readonly IMCPAccountingDA _accountingDA;

        /// <summary>
        /// Builds the concrete data-access class itself, so callers that use this constructor
        /// cannot substitute another implementation.
        /// </summary>
        public MCPAccountingBU()
        {
            _accountingDA = new MCPAccountingDA();
        }

        /// <summary>
        /// Injection constructor. Rejecting null here makes a missing dependency fail at
        /// construction, instead of inside each report call where the catch block would turn it
        /// into an error result.
        /// </summary>
        public MCPAccountingBU(IMCPAccountingDA accountingDA)
        {
            _accountingDA = accountingDA ?? throw new ArgumentNullException(nameof(accountingDA));
        }

        #region GetBalanceSheet

        /// <summary>
        /// Passes the date through unchanged; this method does not check its format or emptiness.
        /// </summary>
        public MCPBalanceSheetResult GetBalanceSheet(string date)
        {
            // Created before the try block so the catch block can fill the same object and still
            // return a result instead of throwing.
            MCPBalanceSheetResult result = new MCPBalanceSheetResult();

            try
            {
                MCPBalanceSheetInputDTO input = new MCPBalanceSheetInputDTO
                {
                    Date = date
                };

                // If this returns null, reading Success below throws a NullReferenceException,
                // which the catch block turns into an error result.
                MCPBalanceSheetResultDTO dtoResult = _accountingDA.GetBalanceSheet(input);

                // Success and ErrorMessage are copied as reported, and metadata and report are
                // still mapped afterwards, so a failed result can carry partial data.
                result.Success = dtoResult.Success;
                result.ErrorMessage = dtoResult.ErrorMessage;

                // Metadata is copied field by field into a new object; when the DTO has none, the
                // result's metadata stays null.
                if (dtoResult.ReportMetadata != null)
                {
                    result.ReportMetadata = new MCPBalanceSheetMetadata
                    {
                        ReportType = dtoResult.ReportMetadata.ReportType,
                        Date = dtoResult.ReportMetadata.Date,
                        CurrencyCode = dtoResult.ReportMetadata.CurrencyCode,
                        AccountingStandard = dtoResult.ReportMetadata.AccountingStandard,
                        AccountingView = dtoResult.ReportMetadata.AccountingView
                    };
                }

                // The report is mapped only when present, so a successful result can still have a
                // null Report.
                if (dtoResult.Report != null)
                {
                    result.Report = MapReport(dtoResult.Report);
                }

                return result;
            }
            catch (Exception ex)
            {
                // The catch block does not clear metadata or report already set on the result, so
                // an exception thrown during mapping leaves earlier fields in place.
                result.Success = false;
                result.ErrorMessage = $"Error in business logic: {ex.Message}";
                return result;
            }
        }

        /// <summary>
        /// Copies assets, liabilities and equity, each guarded separately, so any missing section
        /// or subsection stays null. Totals are copied rather than recomputed: a DTO with
        /// TotalAssets 100 but current 30 and non-current 50 yields exactly those three numbers.
        /// </summary>
        private MCPBalanceSheetReport MapReport(MCPBalanceSheetReportDTO dtoReport)
        {
            MCPBalanceSheetReport report = new MCPBalanceSheetReport();

            if (dtoReport.Assets != null)
            {
                // The parent is created with its total before the subsections are checked, so
                // assets with null Current and NonCurrent still carry TotalAssets.
                report.Assets = new MCPBalanceSheetAssets
                {
                    TotalAssets = dtoReport.Assets.TotalAssets
                };

                if (dtoReport.Assets.Current != null)
                {
                    report.Assets.Current = new MCPBalanceSheetCurrentAssets
                    {
                        CashAndCashEquivalents = dtoReport.Assets.Current.CashAndCashEquivalents,
                        TradeReceivables = dtoReport.Assets.Current.TradeReceivables,
                        Inventories = dtoReport.Assets.Current.Inventories,
                        OtherCurrentAssets = dtoReport.Assets.Current.OtherCurrentAssets,
                        TotalCurrentAssets = dtoReport.Assets.Current.TotalCurrentAssets
                    };
                }

                if (dtoReport.Assets.NonCurrent != null)
                {
                    report.Assets.NonCurrent = new MCPBalanceSheetNonCurrentAssets
                    {
                        PropertyPlantEquipment = dtoReport.Assets.NonCurrent.PropertyPlantEquipment,
                        IntangibleAssets = dtoReport.Assets.NonCurrent.IntangibleAssets,
                        InvestmentProperty = dtoReport.Assets.NonCurrent.InvestmentProperty,
                        EquityMethodInvestments = dtoReport.Assets.NonCurrent.EquityMethodInvestments,
                        OtherNonCurrentFinancialAssets = dtoReport.Assets.NonCurrent.OtherNonCurrentFinancialAssets,
                        DeferredTaxAssets = dtoReport.Assets.NonCurrent.DeferredTaxAssets,
                        RightOfUseAssets = dtoReport.Assets.NonCurrent.RightOfUseAssets,
                        TotalNonCurrentAssets = dtoReport.Assets.NonCurrent.TotalNonCurrentAssets
                    };
                }
            }

            // Same pattern as assets: the total is set first, and each of the current and
            // non-current blocks is copied only if present.
            if (dtoReport.Liabilities != null)
            {
                report.Liabilities = new MCPBalanceSheetLiabilities
                {
                    TotalLiabilities = dtoReport.Liabilities.TotalLiabilities
                };

                if (dtoReport.Liabilities.Current != null)
                {
                    report.Liabilities.Current = new MCPBalanceSheetCurrentLiabilities
                    {
                        TradePayables = dtoReport.Liabilities.Current.TradePayables,
                        CurrentBorrowings = dtoReport.Liabilities.Current.CurrentBorrowings,
                        CurrentLeaseLiabilities = dtoReport.Liabilities.Current.CurrentLeaseLiabilities,
                        CurrentProvisions = dtoReport.Liabilities.Current.CurrentProvisions,
                        AccruedExpenses = dtoReport.Liabilities.Current.AccruedExpenses,
                        OtherCurrentLiabilities = dtoReport.Liabilities.Current.OtherCurrentLiabilities,
                        TotalCurrentLiabilities = dtoReport.Liabilities.Current.TotalCurrentLiabilities
                    };
                }

                if (dtoReport.Liabilities.NonCurrent != null)
                {
                    report.Liabilities.NonCurrent = new MCPBalanceSheetNonCurrentLiabilities
                    {
                        LongTermBorrowings = dtoReport.Liabilities.NonCurrent.LongTermBorrowings,
                        LeaseLiabilities = dtoReport.Liabilities.NonCurrent.LeaseLiabilities,
                        Provisions = dtoReport.Liabilities.NonCurrent.Provisions,
                        DeferredTaxLiabilities = dtoReport.Liabilities.NonCurrent.DeferredTaxLiabilities,
                        TotalNonCurrentLiabilities = dtoReport.Liabilities.NonCurrent.TotalNonCurrentLiabilities
                    };
                }
            }

            // Equity has no subsections; all of its lines, including TotalEquity, are copied as
            // given.
            if (dtoReport.Equity != null)
            {
                report.Equity = new MCPBalanceSheetEquity
                {
                    ShareCapital = dtoReport.Equity.ShareCapital,
                    SharePremium = dtoReport.Equity.SharePremium,
                    RetainedEarnings = dtoReport.Equity.RetainedEarnings,
                    ProfitForYear = dtoReport.Equity.ProfitForYear,
                    OtherReserves = dtoReport.Equity.OtherReserves,
                    NonControllingInterests = dtoReport.Equity.NonControllingInterests,
                    TotalEquity = dtoReport.Equity.TotalEquity
                };
            }

            return report;
        }

        #endregion

        #region GetIncomeStatement

        /// <summary>
        /// All period arguments are forwarded as they are. This method does not check which
        /// combination of mode, dates, predefined period or fiscal year and period is supplied.
        /// </summary>
        public MCPIncomeStatementResult GetIncomeStatement(
            string periodMode,
            string periodStartDate = null,
            string periodEndDate = null,
            string periodPredefined = null,
            int? periodFiscalYear = null,
            string periodFiscalPeriod = null)
        {
            MCPIncomeStatementResult result = new MCPIncomeStatementResult();

            try
            {
                MCPIncomeStatementInputDTO input = new MCPIncomeStatementInputDTO
                {
                    PeriodMode = periodMode,
                    PeriodStartDate = periodStartDate,
                    PeriodEndDate = periodEndDate,
                    PeriodPredefined = periodPredefined,
                    PeriodFiscalYear = periodFiscalYear,
                    PeriodFiscalPeriod = periodFiscalPeriod
                };

                // As with the balance sheet, a null return from the data-access call surfaces as a
                // caught exception and an error result.
                MCPIncomeStatementResultDTO dtoResult = _accountingDA.GetIncomeStatement(input);

                result.Success = dtoResult.Success;
                result.ErrorMessage = dtoResult.ErrorMessage;

                if (dtoResult.ReportMetadata != null)
                {
                    result.ReportMetadata = new MCPIncomeStatementMetadata
                    {
                        ReportType = dtoResult.ReportMetadata.ReportType,
                        PeriodStart = dtoResult.ReportMetadata.PeriodStart,
                        PeriodEnd = dtoResult.ReportMetadata.PeriodEnd,
                        CurrencyCode = dtoResult.ReportMetadata.CurrencyCode,
                        AccountingStandard = dtoResult.ReportMetadata.AccountingStandard,
                        AccountingView = dtoResult.ReportMetadata.AccountingView
                    };
                }

                if (dtoResult.Report != null)
                {
                    result.Report = MapIncomeStatementReport(dtoResult.Report);
                }

                return result;
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = $"Error in business logic: {ex.Message}";
                return result;
            }
        }

        /// <summary>
        /// Sections that are objects are null-guarded, while the scalar subtotals (GrossProfit,
        /// OperatingProfit, EBITDA, ProfitBeforeTax, IncomeTax, ProfitForPeriod,
        /// TotalComprehensiveIncome) are always copied, even when the sections around them are
        /// missing.
        /// </summary>
        private MCPIncomeStatementReport MapIncomeStatementReport(MCPIncomeStatementReportDTO dtoReport)
        {
            MCPIncomeStatementReport report = new MCPIncomeStatementReport();

            if (dtoReport.Revenue != null)
            {
                // The Breakdown list is rebuilt with ConvertAll into new items holding the same
                // Name and Amount. A null list stays null, and an empty list becomes a new empty
                // list.
                report.Revenue = new MCPIncomeStatementRevenue
                {
                    RevenueFromCustomers = dtoReport.Revenue.RevenueFromCustomers,
                    OtherOperatingIncome = dtoReport.Revenue.OtherOperatingIncome,
                    TotalRevenue = dtoReport.Revenue.TotalRevenue,
                    Breakdown = dtoReport.Revenue.Breakdown?.ConvertAll(b => new MCPIncomeStatementBreakdownItem { Name = b.Name, Amount = b.Amount })
                };
            }

            if (dtoReport.CostOfSales != null)
            {
                report.CostOfSales = new MCPIncomeStatementCostOfSales
                {
                    RawMaterials = dtoReport.CostOfSales.RawMaterials,
                    DirectLabor = dtoReport.CostOfSales.DirectLabor,
                    OtherProductionCosts = dtoReport.CostOfSales.OtherProductionCosts,
                    TotalCostOfSales = dtoReport.CostOfSales.TotalCostOfSales,
                    Breakdown = dtoReport.CostOfSales.Breakdown?.ConvertAll(b => new MCPIncomeStatementBreakdownItem { Name = b.Name, Amount = b.Amount })
                };
            }

            // Copied from the DTO, not derived here from revenue minus cost of sales.
            report.GrossProfit = dtoReport.GrossProfit;

            if (dtoReport.OperatingExpenses != null)
            {
                // Selling, general and admin, and other operating expenses go through
                // MapExpenseWithBreakdown, which keeps an amount plus its breakdown. The remaining
                // lines are plain values.
                report.OperatingExpenses = new MCPIncomeStatementOperatingExpenses
                {
                    SellingExpenses = MapExpenseWithBreakdown(dtoReport.OperatingExpenses.SellingExpenses),
                    GeneralAndAdminExpenses = MapExpenseWithBreakdown(dtoReport.OperatingExpenses.GeneralAndAdminExpenses),
                    ResearchAndDevelopmentExpenses = dtoReport.OperatingExpenses.ResearchAndDevelopmentExpenses,
                    DepreciationAndAmortization = dtoReport.OperatingExpenses.DepreciationAndAmortization,
                    OtherOperatingExpenses = MapExpenseWithBreakdown(dtoReport.OperatingExpenses.OtherOperatingExpenses),
                    ExceptionalItems = dtoReport.OperatingExpenses.ExceptionalItems,
                    TotalOperatingExpenses = dtoReport.OperatingExpenses.TotalOperatingExpenses
                };
            }

            // Operating profit and EBITDA are taken as supplied; nothing here checks them against
            // the expense totals.
            report.OperatingProfit = dtoReport.OperatingProfit;
            report.EBITDA = dtoReport.EBITDA;

            // Finance results are copied only when present, so a report with no finance section
            // leaves it null rather than zero.
            if (dtoReport.FinanceResults != null)
            {
                report.FinanceResults = new MCPIncomeStatementFinanceResults
                {
                    FinanceIncome = dtoReport.FinanceResults.FinanceIncome,
                    FinanceCosts = dtoReport.FinanceResults.FinanceCosts,
                    NetForexGains = dtoReport.FinanceResults.NetForexGains,
                    TotalFinanceResults = dtoReport.FinanceResults.TotalFinanceResults
                };
            }

            report.ProfitBeforeTax = dtoReport.ProfitBeforeTax;
            report.IncomeTax = dtoReport.IncomeTax;
            report.ProfitForPeriod = dtoReport.ProfitForPeriod;

            // Other comprehensive income follows the same null guard; TotalComprehensiveIncome
            // below is copied whether or not this section exists.
            if (dtoReport.OtherComprehensiveIncome != null)
            {
                report.OtherComprehensiveIncome = new MCPIncomeStatementOtherComprehensiveIncome
                {
                    ItemsRecycled = dtoReport.OtherComprehensiveIncome.ItemsRecycled,
                    ItemsNotRecycled = dtoReport.OtherComprehensiveIncome.ItemsNotRecycled,
                    TotalOCI = dtoReport.OtherComprehensiveIncome.TotalOCI
                };
            }

            report.TotalComprehensiveIncome = dtoReport.TotalComprehensiveIncome;

            return report;
        }

        /// <summary>
        /// Returns null for a null input, so a missing expense line stays null in the report rather
        /// than becoming an object with a zero amount.
        /// </summary>
        private MCPIncomeStatementExpenseWithBreakdown MapExpenseWithBreakdown(MCPIncomeStatementExpenseWithBreakdownDTO dto)
        {
            if (dto == null)
                return null;

            return new MCPIncomeStatementExpenseWithBreakdown
            {
                Amount = dto.Amount,
                Breakdown = dto.Breakdown?.ConvertAll(b => new MCPIncomeStatementBreakdownItem { Name = b.Name, Amount = b.Amount })
            };
        }

        #endregion

        #region GetTrialBalance

        /// <summary>
        /// Same path as the balance sheet: the date is forwarded unchecked, and failures come back
        /// in the result rather than being thrown.
        /// </summary>
        public MCPTrialBalanceResult GetTrialBalance(string date)
        {
            MCPTrialBalanceResult result = new MCPTrialBalanceResult();

            try
            {
                MCPTrialBalanceInputDTO input = new MCPTrialBalanceInputDTO
                {
                    Date = date
                };

                MCPTrialBalanceResultDTO dtoResult = _accountingDA.GetTrialBalance(input);

                result.Success = dtoResult.Success;
                result.ErrorMessage = dtoResult.ErrorMessage;

                if (dtoResult.ReportMetadata != null)
                {
                    result.ReportMetadata = new MCPTrialBalanceMetadata
                    {
                        ReportType = dtoResult.ReportMetadata.ReportType,
                        Date = dtoResult.ReportMetadata.Date,
                        CurrencyCode = dtoResult.ReportMetadata.CurrencyCode,
                        AccountingStandard = dtoResult.ReportMetadata.AccountingStandard,
                        AccountingView = dtoResult.ReportMetadata.AccountingView
                    };
                }

                if (dtoResult.Report != null)
                {
                    result.Report = MapTrialBalanceReport(dtoResult.Report);
                }

                return result;
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = $"Error in business logic: {ex.Message}";
                return result;
            }
        }

        /// <summary>
        /// Unlike the other mappers, a null ledger list becomes an empty list, so callers always
        /// get a list. For example, a DTO with no LedgerAccounts yields a report with zero
        /// accounts, while each present account keeps its code, name, debit and credit balances.
        /// </summary>
        private MCPTrialBalanceReport MapTrialBalanceReport(MCPTrialBalanceReportDTO dtoReport)
        {
            MCPTrialBalanceReport report = new MCPTrialBalanceReport
            {
                LedgerAccounts = dtoReport.LedgerAccounts?.ConvertAll(a => new MCPTrialBalanceLedgerAccount
                {
                    Code = a.Code,
                    Name = a.Name,
                    DebitBalance = a.DebitBalance,
                    CreditBalance = a.CreditBalance
                }) ?? new System.Collections.Generic.List<MCPTrialBalanceLedgerAccount>()
            };

            return report;
        }

        #endregion
    }
}
