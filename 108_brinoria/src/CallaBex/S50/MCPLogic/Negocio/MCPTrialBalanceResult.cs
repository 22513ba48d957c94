/*
 * Plain data shapes for a trial-balance response: status, dated metadata and a flat list of ledger
 * accounts with their debit and credit balances.
 */
namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPTrialBalanceResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public MCPTrialBalanceMetadata ReportMetadata { get; set; }
        public MCPTrialBalanceReport Report { get; set; }
    }

    public class MCPTrialBalanceMetadata
    {
        public string Date { get; set; }
        public string CurrencyCode { get; set; }
        public string AccountingStandard { get; set; }
        public string AccountingView { get; set; }
        /// <summary>
        /// Defaults to "trial_balance" so the metadata names its report kind.
        /// </summary>
        public string ReportType { get; set; } = "trial_balance";
    }

    public class MCPTrialBalanceReport
    {
        /// <summary>
        /// Null until assigned, and nothing here checks that debits and credits balance.
        /// </summary>
        public System.Collections.Generic.List<MCPTrialBalanceLedgerAccount> LedgerAccounts { get; set; }
    }

    public class MCPTrialBalanceLedgerAccount
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Debit and credit are separate fields, and nothing stops both from being non-zero on one
        /// account.
        /// </summary>
        public decimal DebitBalance { get; set; }
        public decimal CreditBalance { get; set; }
    }
}
