/*
 * Json.NET shape of a chart of accounts as a list of accounting numbers. Each entry has a number,
 * display text, an identifier and an active flag that reads as false when the JSON omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    // Models based on the Findity.finance API

    [ExcludeFromCodeCoverage]
    public class FindityChartOfAccounts
    {
        [JsonProperty("accountingNumbers")]
        public List<AccountingNumber> AccountingNumbers { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class AccountingNumber
    {
        [JsonProperty("number")]
        public string Number { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }
    }
}
