/*
 * Holds one bank account's feed response for a COM caller through ITransactionsResult: response
 * status, bank and account identifiers, provider and aggregator details, balances, transaction id
 * markers and dates, and the transactions themselves. Most fields are strings, including the
 * status code, the dates and AuthAlwaysRequired, so nothing is parsed here. Only the held count,
 * the three transaction id markers and the two balance amounts are numeric.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sage.Core.BankFeeds.Interfaces;

namespace Sage.Core.BankFeeds.Models
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ITransactionsResult))]
    public class TransactionsResult : ITransactionsResult
    {
        /// <summary>
        /// ResponseStatusCode is text here, unlike the integer responseStatusCode in
        /// MigrateToAuthServResult, so any comparison against it is a string comparison.
        /// </summary>
        public string ResponseStatusCode { get; set; }
        public string ResponseDescription { get; set; }
        public string BankId { get; set; }
        public string BankIdentifier { get; set; }
        public string AccountIdentifier { get; set; }
        public string AccountType { get; set; }
        public string BranchIdentifier { get; set; }
        public string AccountKey { get; set; }
        public string DefaultCurrency { get; set; }
        public string AccountName { get; set; }
        public string StatusReason { get; set; }
        public string StatusReasonModifiedDate { get; set; }
        public string NetworkId { get; set; }
        public string DataProvider { get; set; }
        public string AuthAlwaysRequired { get; set; }
        public string AggregatorId { get; set; }
        public string AggregatorName { get; set; }
        public string RequestedStartDate { get; set; }
        public int HeldTransactions { get; set; }
        public string ClientAuthorisationToken { get; set; }
        public string Status { get; set; }
        public string StatusModifiedDate { get; set; }
        public string FeedSource { get; set; }
        public int LastTransactionId { get; set; }
        public int LastFetchTransactionId { get; set; }
        public int LastHeldTransactionId { get; set; }
        public double LedgerBalanceAmount { get; set; }
        public string LedgerBalanceDate { get; set; }
        public double AvailableBalanceAmount { get; set; }
        public string AvailableBalanceDate { get; set; }
        public string LastTransactionsReceived { get; set; }
        public string LastUpdatedByProvider { get; set; }
        public string FirstTransactionDate { get; set; }
        public string LastTransactionDate { get; set; }
        public string FirstTransactionsReceived { get; set; }
        public string BankAccountId { get; set; }
        public string ProviderErrorCode { get; set; }
        public string ProviderErrorMessage { get; set; }
        public string ProviderErrorDate { get; set; }

        /// <summary>
        /// Transactions starts null, not empty; code that reads it before it is assigned must check
        /// for null before enumerating.
        /// </summary>
        public List<ITransaction> Transactions { get; set; }
    }

}
