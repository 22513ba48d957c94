/*
 * Exposes the accounting reports by building a new MCPAccountingBU on each call and returning its
 * balance sheet or income statement result unchanged, so nothing is kept between calls.
 */
using CallaBex.S50.MCPLogic.DataAccess;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPAccountingMethods
    {
        public MCPAccountingMethods()
        {

        }

        #region Accounting Reports

        public MCPBalanceSheetResult GetBalanceSheet(string date)
        {
            MCPAccountingBU businessUnit = new MCPAccountingBU();
            return businessUnit.GetBalanceSheet(date);
        }

        /// <summary>
        /// Only periodMode is required; the other period arguments default to null and are passed
        /// on as given, so MCPAccountingBU decides which of them a mode uses.
        /// </summary>
        public MCPIncomeStatementResult GetIncomeStatement(string periodMode, string periodStartDate = null, string periodEndDate = null, string periodPredefined = null, int? periodFiscalYear = null, string periodFiscalPeriod = null)
        {
            MCPAccountingBU businessUnit = new MCPAccountingBU();
            return businessUnit.GetIncomeStatement(periodMode, periodStartDate, periodEndDate, periodPredefined, periodFiscalYear, periodFiscalPeriod);
        }

        #endregion
    }
}
