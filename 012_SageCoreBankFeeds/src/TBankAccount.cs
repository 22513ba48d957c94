/*
 * Models one bank account record as exchanged in JSON, with Newtonsoft.Json mapping each
 * camel-case name to a property. The nested company, accountant, provider error and feature option
 * objects use their own T classes. Most dates, flags and identifiers are kept as raw strings and
 * never parsed here. The class has no access modifier, so it is internal to this assembly.
 */
using System;
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TBankAccount
    {
        [JsonProperty("bankId")]
        public string BankId { get; set; }

        /// <summary>
        /// Null when the JSON has no users array, and an empty array when it has one with no items.
        /// </summary>
        [JsonProperty("users")]
        public string[] Users { get; set; }

        [JsonProperty("bankIdentifier")]
        public string BankIdentifier { get; set; }

        [JsonProperty("accountIdentifier")]
        public string AccountIdentifier { get; set; }

        [JsonProperty("accountType")]
        public string AccountType { get; set; }

        [JsonProperty("branchIdentifier")]
        public string BranchIdentifier { get; set; }

        [JsonProperty("accountKey")]
        public string AccountKey { get; set; }

        [JsonProperty("defaultCurrency")]
        public string DefaultCurrency { get; set; }

        [JsonProperty("accountName")]
        public string AccountName { get; set; }

        [JsonProperty("statusReason")]
        public string StatusReason { get; set; }

        [JsonProperty("statusReasonModifiedDate")]
        public string StatusReasonModifiedDate { get; set; }

        [JsonProperty("networkId")]
        public string NetworkId { get; set; }

        [JsonProperty("dataProvider")]
        public string DataProvider { get; set; }

        /// <summary>
        /// Held as a string rather than a bool, and nothing here interprets it.
        /// </summary>
        [JsonProperty("authAlwaysRequired")]
        public string AuthAlwaysRequired { get; set; }

        [JsonProperty("aggregatorId")]
        public string AggregatorId { get; set; }

        [JsonProperty("aggregatorName")]
        public string AggregatorName { get; set; }

        [JsonProperty("requestedStartDate")]
        public string RequestedStartDate { get; set; }

        [JsonProperty("company")]
        public TCompany Company { get; set; }

        [JsonProperty("accountant")]
        public TAccountant Accountant { get; set; }

        /// <summary>
        /// Counters like this one default to 0 when absent from the JSON. A JSON null for a
        /// non-nullable int makes deserialization fail.
        /// </summary>
        [JsonProperty("heldTransactions")]
        public int HeldTransactions { get; set; }

        [JsonProperty("clientAuthorisationToken")]
        public string ClientAuthorisationToken { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("statusModifiedDate")]
        public string StatusModifiedDate { get; set; }

        /// <summary>
        /// Unlike its neighbours, this JSON name starts with a capital letter. Newtonsoft matches
        /// names case-insensitively when reading, but writes this one exactly as FeedSource.
        /// </summary>
        [JsonProperty("FeedSource")]
        public string FeedSource { get; set; }

        [JsonProperty("providerError")]
        public TProviderError ProviderError { get; set; }

        [JsonProperty("lastTransactionId")]
        public int LastTransactionId { get; set; }

        [JsonProperty("lastFetchTransactionId")]
        public int LastFetchTransactionId { get; set; }

        [JsonProperty("lastHeldTransactionId")]
        public int LastHeldTransactionId { get; set; }

        /// <summary>
        /// Balances are binary doubles, so a decimal amount such as 0.10 may not be held exactly.
        /// </summary>
        [JsonProperty("ledgerBalanceAmount")]
        public Double LedgerBalanceAmount { get; set; }

        [JsonProperty("ledgerBalanceDate")]
        public string LedgerBalanceDate { get; set; }

        [JsonProperty("availableBalanceAmount")]
        public Double AvailableBalanceAmount { get; set; }

        [JsonProperty("availableBalanceDate")]
        public string AvailableBalanceDate { get; set; }

        [JsonProperty("lastTransactionsReceived")]
        public string LastTransactionsReceived { get; set; }

        [JsonProperty("lastUpdatedByProvider")]
        public string LastUpdatedByProvider { get; set; }

        [JsonProperty("firstTransactionDate")]
        public string FirstTransactionDate { get; set; }

        [JsonProperty("lastTransactionDate")]
        public string LastTransactionDate { get; set; }

        [JsonProperty("firstTransactionsReceived")]
        public string FirstTransactionsReceived { get; set; }

        [JsonProperty("featureOptions")]
        public TFeatureOptions FeatureOptions { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so it is read and written under its own property name.
        /// </summary>
        public string BankAccountId { get; set; }
    }
}
