/*
 * Describes a financial year as JSON read or written with Newtonsoft.Json.
 * FinancialYearDetailResponse nests a list of FinancialPeriod objects and one
 * FinancialYearExternal object, and all three classes hold data only. Each property pins its JSON
 * key with JsonProperty, so renaming a C# property leaves the key it maps to unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{

    /// <summary>
    /// Excluded from code coverage measurement, as is every class in these models.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FinancialYearDetailResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("StartDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("EndDate")]
        public DateTime EndDate { get; set; }

        [JsonProperty("IsLocked")]
        public bool IsLocked { get; set; }

        /// <summary>
        /// Has no initializer, so it is null rather than empty when the JSON omits Periods.
        /// </summary>
        [JsonProperty("Periods")]
        public List<FinancialPeriod> Periods { get; set; }

        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("External")]
        public FinancialYearExternal External { get; set; }

        [JsonProperty("UpdatedBy")]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Nullable, unlike CreatedAt, so an absent key stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("DeletedAt")]
        public DateTime? DeletedAt { get; set; }

        [JsonProperty("DeletedBy")]
        public string DeletedBy { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class FinancialPeriod
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Number")]
        public int Number { get; set; }

        [JsonProperty("StartDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("EndDate")]
        public DateTime EndDate { get; set; }

        [JsonProperty("IsLocked")]
        public bool IsLocked { get; set; }

        [JsonProperty("IsForAdjustments")]
        public bool IsForAdjustments { get; set; }

        [JsonProperty("PeriodPostingType")]
        public string PeriodPostingType { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class FinancialYearExternal
    {
        /// <summary>
        /// A string rather than a Guid like the other ids, so any text value is read without Guid
        /// parsing.
        /// </summary>
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("Source")]
        public string Source { get; set; }
    }
}
