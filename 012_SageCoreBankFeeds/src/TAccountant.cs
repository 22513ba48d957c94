/*
 * Holds the accountant part of a bank account record, mapped from its JSON fields.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TAccountant
    {
        [JsonProperty("accountantManaged")]
        public string AccountantManaged { get; set; }

        [JsonProperty("accountantCompanyId")]
        public string AccountantCompanyId { get; set; }
    }
}
