/*
 * Deserialization target for one transactions response page: the bank account details plus the
 * transaction list with its paging data.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class Transactions
    {
        [JsonProperty("bankAccount")]
        public  TBankAccount BankAccount { get; set; }

        [JsonProperty("bankTransactionList")]
        public  TBankTransactionList BankTransactionList { get; set; }
    }
}
