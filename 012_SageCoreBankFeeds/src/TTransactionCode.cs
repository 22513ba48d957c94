/*
 * The transaction code object nested in each transaction under the JSON key transactionCode;
 * CreateTransactions does not copy it into result models.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TTransactionCode
    {      
        [JsonProperty("_type")]
        public string          Type { get; set; }

        [JsonProperty("transactionCode")]
        public string          TransactionCode { get; set; }

        [JsonProperty("transactionCodeDescription")]
        public string          TransactionCodeDescription { get; set; }
    }
}
