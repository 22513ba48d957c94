/*
 * Holds one transaction entry as Newtonsoft.Json deserializes it from a bank feed page, with each
 * property bound to the JSON key in its JsonProperty attribute.
 * TransactionsManager.CreateTransactions reads these entries page by page. It copies the amount,
 * the id and a subset of the string fields into Models.Transaction, turning null or empty strings
 * into empty strings. The nested objects and arrays are not copied.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TTransactions
    {
        [JsonProperty("transactionType")]
        public string          TransactionType { get; set; }

        [JsonProperty("transactionStatus")]
        public string          TransactionStatus { get; set; }

        /// <summary>
        /// Dates stay as the raw JSON strings and are never parsed, so CreateTransactions passes
        /// them through as they are.
        /// </summary>
        [JsonProperty("datePosted")]
        public string          DatePosted { get; set; }

        [JsonProperty("dateUserInitiated")]
        public string          DateUserInitiated { get; set; }

        /// <summary>
        /// When this is null or empty, CreateTransactions uses DatePosted instead.
        /// </summary>
        [JsonProperty("dateFundsAvailable")]
        public string          DateFundsAvailable { get; set; }

        /// <summary>
        /// A double holds the amount in binary floating point, so a decimal amount such as 0.10 may
        /// not be stored exactly.
        /// </summary>
        [JsonProperty("transactionAmount")]
        public double          TransactionAmount { get; set; }

        /// <summary>
        /// Bound to Int32, so a JSON value outside that range makes deserialization of the whole
        /// page fail.
        /// </summary>
        [JsonProperty("transactionId")]
        public int             TransactionId { get; set; }

        [JsonProperty("incrementedId")]
        public int             IncrementedId { get; set; }

        [JsonProperty("correctionId")]
        public string          CorrectionId { get; set; }

        [JsonProperty("correctionAction")]
        public string          CorrectionAction { get; set; }

        [JsonProperty("checkNum")]
        public string          CheckNum { get; set; }

        [JsonProperty("referenceNumber")]
        public string          ReferenceNumber { get; set; }

        [JsonProperty("name")]
        public string          Name { get; set; }

        [JsonProperty("extendedName")]
        public string          ExtendedName { get; set; }

        /// <summary>
        /// This nested object and the other object and array properties below are deserialized but
        /// not copied into the result rows.
        /// </summary>
        [JsonProperty("payee")]
        public TPayee          Payee { get; set; }

        [JsonProperty("narrative1")]
        public string          Narrative1 { get; set; }

        [JsonProperty("narrative2")]
        public string          Narrative2 { get; set; }

        [JsonProperty("subAccount")]
        public string          SubAccount { get; set; }

        [JsonProperty("currency")]
        public string          Currency { get; set; }

        [JsonProperty("category")]
        public TCategory       Category { get; set; }

        [JsonProperty("transactionHash")]
        public string          TransactionHash { get; set; }

        [JsonProperty("accountsPostings")]
        public string[]        AccountsPostings { get; set; }

        [JsonProperty("transactionCode")]
        public TTransactionCode TransactionCode { get; set; }

        [JsonProperty("paymentInfo")]
        public TPaymentInfo     PaymentInfo { get; set; }

        [JsonProperty("transactionNarrative")]
        public string          TransactionNarrative { get; set; }

        [JsonProperty("feedSource")]
        public string          FeedSource { get; set; }

        [JsonProperty("providerAdditionalFields")]
        public string[]        ProviderAdditionalFields { get; set; }

        [JsonProperty("predictedActions")]
        public string[]        PredictedActions { get; set; }

        [JsonProperty("dataSource")]
        public string         DataSource { get; set; }

        [JsonProperty("dataSourceType")]
        public string         DataSourceType { get; set; }

        [JsonProperty("internalId")]
        public string         InternalId { get; set; }
    }
}
