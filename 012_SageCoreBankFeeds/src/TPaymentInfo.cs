/*
 * Holds payment details from JSON, exposing the JSON _type field as Type alongside mandate and
 * creditor ids.
 */
using System;
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TPaymentInfo
    {
        [JsonProperty("_type")]
        public string Type { get; set; }

        [JsonProperty("mandateId")]
        public string MandateId { get; set; }

        [JsonProperty("creditorId")]
        public string CreditorId { get; set; }
    }
}
