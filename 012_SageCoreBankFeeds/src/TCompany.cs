/*
 * Holds the company attached to a bank account: id, name and VAT number from JSON.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TCompany
    {
        [JsonProperty("companyId")]
        public string CompanyId { get; set; }

        [JsonProperty("companyName")]
        public string CompanyName { get; set; }

        [JsonProperty("vatNumber")]
        public string VatNumber { get; set; }

    }
}
