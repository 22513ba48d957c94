/*
 * Holds payee details from JSON: an id, a three-line postal address with city, state, postal code
 * and country, a phone number, and the payee's bank and account ids. All of them are kept as
 * strings with no checks.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TPayee
    {
        [JsonProperty("payeeId")]
        public string PayeeId { get; set; }

        [JsonProperty("address1")]
        public string Address1 { get; set; }

        [JsonProperty("address2")]
        public string Address2 { get; set; }

        [JsonProperty("address3")]
        public string Address3 { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("payeeBankId")]
        public string PayeeBankId { get; set; }

        [JsonProperty("payeeAccountId")]
        public string PayeeAccountId { get; set; }

       
    }
}
