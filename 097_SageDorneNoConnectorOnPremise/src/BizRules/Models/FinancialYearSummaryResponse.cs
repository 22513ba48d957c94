/*
 * Summarises one financial year from JSON: its name, start and end dates, and lock flag.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class FinancialYearSummaryResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so missing values become DateTime.MinValue.
        /// </summary>
        [JsonProperty("StartDate")]
        public DateTime StartDate { get; set; }
        [JsonProperty("EndDate")]
        public DateTime EndDate { get; set; }
        [JsonProperty("IsLocked")]
        public bool IsLocked { get; set; }
    }
}
