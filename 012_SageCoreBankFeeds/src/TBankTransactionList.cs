/*
 * Holds one page of transactions from JSON: the index range, the total count, the transactions
 * themselves, and next and last page references kept as plain strings.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TBankTransactionList
    {
        [JsonProperty("startIndex")]
        public int StartIndex { get; set; }

        [JsonProperty("endIndex")]
        public int EndIndex { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("transactions")]
        public TTransactions[] Transactions { get; set; }

        [JsonProperty("next")]
        public string Next { get; set; }

        [JsonProperty("last")]
        public string Last { get; set; }

    }
}
