/*
 * Defines the financial year resource, whose Type starts as "FinancialYear", and a separate
 * outbound model with the same year fields plus a bag for unmatched JSON properties.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class FinancialYearSettingSync: SyncBaseModel, IIncludable
    {
        public FinancialYearSettingAttributes Attributes { get; set; }
        public override string Type { get; set; } = "FinancialYear";
    }

    [ExcludeFromCodeCoverage]
    public class FinancialYearSettingSyncModel : IOutboundSyncModel
    {
        public string YearType { get; set; }
        public byte TotalPeriods { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// On read System.Text.Json puts properties with no matching member here, and on write it
        /// emits them again as top-level properties.
        /// </summary>
        [JsonExtensionData] public Dictionary<string, object> ExtensionData { get; set; }
    }
}
