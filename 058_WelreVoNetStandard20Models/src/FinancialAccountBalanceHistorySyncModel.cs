/*
 * Outbound record of one financial account's balance for a single period of a financial year,
 * excluded from code coverage.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using WelreVo.NetStandard20.Enums;

namespace WelreVo.NetStandard20.Models
{
    [ExcludeFromCodeCoverage]
    public class FinancialAccountBalanceHistorySyncModel : IOutboundSyncModel
    {
        public string FinancialAccountCode { get; set; }
        public string FinancialAccountErpKey { get; set; }
        public short FinancialYear { get; set; }
        /// <summary>
        /// A byte, so period numbers are limited to 0 through 255.
        /// </summary>
        public Byte PeriodNumber { get; set; }
        public DateTime PeriodStartDate { get; set; }
        public DateTime PeriodEndDate { get; set; }
        public string Status { get; set; }
        public decimal Balance { get; set; }
        public FinancialAccountBalanceType BalanceType { get; set; }
    }
}
