/*
 * Holds the three business name variants of a customer or supplier record; each one stays null if
 * the JSON omits it.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class ERMBusiness
    {
        [JsonProperty("TradingName")]
        public string TradingName { get; set; }
        [JsonProperty("RegisteredName")]
        public string RegisteredName { get; set; }
        [JsonProperty("BusinessName")]
        public string BusinessName { get; set; }
    }
}
