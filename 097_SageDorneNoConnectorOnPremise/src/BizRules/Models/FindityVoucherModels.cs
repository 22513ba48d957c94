/*
 * Json.NET shape of a batch of voucher updates. Each update gives an identifier, status, booking
 * date, voucher number and optional information or error text.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    // Models based on the Findity.finance API
    [ExcludeFromCodeCoverage]
    public class FindityVoucherUpdates
    {
        [JsonProperty("voucherUpdates")]
        public List<VoucherUpdate> VoucherUpdates { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class VoucherUpdate
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// The booking date stays a string; no date parsing happens here.
        /// </summary>
        [JsonProperty("bookingDate")]
        public string BookingDate { get; set; }

        [JsonProperty("voucherNumber")]
        public string VoucherNumber { get; set; }

        /// <summary>
        /// The JsonProperty name fixes the JSON key, so the lowercase C# name does not change what
        /// is read or written.
        /// </summary>
        [JsonProperty("informationText")]
        public string informationText { get; set; }

        [JsonProperty("errorText")]
        public string errorText { get; set; }
    }

}
