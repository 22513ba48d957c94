/*
 * Declares the COM-visible response to a transaction fetch: status code and description, bank and
 * account identifiers, provider and aggregator details, balances, last-transaction ID markers,
 * provider error fields and the transactions themselves.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{
  [ComVisible(true)]
  public interface ITransactionsResult
  {
    /// <summary>
    /// A string here, unlike the int status code in IMigrateToAuthServResult.
    /// </summary>
    string ResponseStatusCode { get; set; }

    string ResponseDescription { get; set; }

    string BankId { get; set; }

    string BankIdentifier { get; set; }

    string AccountIdentifier { get; set; }

    string AccountType { get; set; }

    string BranchIdentifier { get; set; }

    string AccountKey { get; set; }

    string DefaultCurrency { get; set; }

    string AccountName { get; set; }

    string StatusReason { get; set; }

    string StatusReasonModifiedDate { get; set; }

    string NetworkId { get; set; }

    string DataProvider { get; set; }

    /// <summary>
    /// Held as text rather than a bool, so callers compare its string value.
    /// </summary>
    string AuthAlwaysRequired { get; set; }

    string AggregatorId { get; set; }

    string AggregatorName { get; set; }

    string RequestedStartDate { get; set; }

    int HeldTransactions { get; set; }

    string ClientAuthorisationToken { get; set; }

    string Status { get; set; }

    string StatusModifiedDate { get; set; }

    string FeedSource { get; set; }

    int LastTransactionId { get; set; }

    int LastFetchTransactionId { get; set; }

    int LastHeldTransactionId { get; set; }

    /// <summary>
    /// Balances are doubles, and each has its date kept separately as a string.
    /// </summary>
    double LedgerBalanceAmount { get; set; }

    string LedgerBalanceDate { get; set; }

    double AvailableBalanceAmount { get; set; }

    string AvailableBalanceDate { get; set; }

    string LastTransactionsReceived { get; set; }

    string LastUpdatedByProvider { get; set; }

    string FirstTransactionDate { get; set; }

    string LastTransactionDate { get; set; }

    string FirstTransactionsReceived { get; set; }

    string BankAccountId { get; set; }

    string ProviderErrorCode { get; set; }

    string ProviderErrorMessage { get; set; }

    string ProviderErrorDate { get; set; }

    /// <summary>
    /// Holds the transactions as ITransaction items in a generic List, the only collection member
    /// of this contract.
    /// </summary>
    List<ITransaction> Transactions { get; set; }
  }
}
