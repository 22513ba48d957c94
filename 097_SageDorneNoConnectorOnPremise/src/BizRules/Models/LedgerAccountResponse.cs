/*
 * Maps one ledger account from JSON, including its code, level, parent and link Guids, posting and
 * currency flags, external reference and dimension tags. Most settings are nullable, so a missing
 * or null value stays null instead of becoming false or 0.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class LedgerAccountResponse
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Code")]
        public string Code { get; set; }
        /// <summary>
        /// Non-nullable int, so a missing level reads as 0.
        /// </summary>
        [JsonProperty("LedgerAccountLevel")]
        public int LedgerAccountLevel { get; set; }
        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }
        [JsonProperty("CreatedByTenant")]
        public bool CreatedByTenant { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so a missing ParentId stays null rather than becoming Guid.Empty.
        /// </summary>
        [JsonProperty("ParentId")]
        public Guid? ParentId { get; set; }
        [JsonProperty("TaxGroupId")]
        public Guid? TaxGroupId { get; set; }
        [JsonProperty("BankAccountId")]
        public Guid? BankAccountId { get; set; }
        /// <summary>
        /// These nullable flags hold three states: true, false, or null when the JSON omits them.
        /// </summary>
        [JsonProperty("AllowPostings")]
        public bool? AllowPostings { get; set; }
        [JsonProperty("BalanceInCurrencies")]
        public bool? BalanceInCurrencies { get; set; }
        [JsonProperty("CreditAsPositive")]
        public bool? CreditAsPositive { get; set; }
        [JsonProperty("PreventNegativeBalances")]
        public bool? PreventNegativeBalances { get; set; }
        [JsonProperty("RevaluateCurrencies")]
        public bool? RevaluateCurrencies { get; set; }
        [JsonProperty("RevaluateExchangeRates")]
        public bool? RevaluateExchangeRates { get; set; }
        /// <summary>
        /// Kept as a raw integer; this model does not map it to named values.
        /// </summary>
        [JsonProperty("RevaluateType")]
        public int? RevaluateType { get; set; }
        [JsonProperty("External")]
        public LedgerAccountExternal External { get; set; }
        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }
        /// <summary>
        /// Unlike on the customer and supplier models, CreatedAt is nullable here, so a missing
        /// value stays null.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public DateTime? CreatedAt { get; set; }
        [JsonProperty("UpdatedBy")]
        public string UpdatedBy { get; set; }
        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }
        [JsonProperty("DimensionTags")]
        public List<LedgerAccountDimensionTag> DimensionTags { get; set; }
    }
}
