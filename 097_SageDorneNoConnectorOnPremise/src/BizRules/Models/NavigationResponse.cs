/*
 * Models a navigation payload read from JSON with Newtonsoft.Json. One NavigationResponse holds
 * lists of businesses and products, the user, a business count and an owned account, each mapped
 * to its own small class. Every value-type property in this file is nullable, so absent keys read
 * as null rather than as defaults.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class NavigationResponse
    {
        [JsonProperty("Businesses")]
        public List<NavigationBusiness> Businesses { get; set; }

        [JsonProperty("User")]
        public NavigationUser User { get; set; }

        /// <summary>
        /// Read from its own key rather than derived from Businesses, so it may differ from
        /// Businesses.Count, and it is null when absent.
        /// </summary>
        [JsonProperty("BusinessCount")]
        public int? BusinessCount { get; set; }

        [JsonProperty("Products")]
        public List<NavigationProduct> Products { get; set; }

        [JsonProperty("OwnedAccount")]
        public NavigationOwnedAccount OwnedAccount { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class NavigationBusiness
    {
        /// <summary>
        /// Id and AccountId are Guid?, so a business can arrive without either, and callers must
        /// check HasValue before use.
        /// </summary>
        [JsonProperty("Id")]
        public Guid? Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("AccountId")]
        public Guid? AccountId { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class NavigationUser
    {
        [JsonProperty("Id")]
        public Guid? Id { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class NavigationProduct
    {
        [JsonProperty("ProductInstanceId")]
        public Guid? ProductInstanceId { get; set; }

        [JsonProperty("ProductCode")]
        public string ProductCode { get; set; }

        [JsonProperty("TenantId")]
        public Guid? TenantId { get; set; }

        [JsonProperty("Behaviour")]
        public string Behaviour { get; set; }

        /// <summary>
        /// Kept as a raw string; nothing here parses it as a URI.
        /// </summary>
        [JsonProperty("LaunchUrl")]
        public string LaunchUrl { get; set; }

        /// <summary>
        /// Null rather than empty when the JSON omits the list.
        /// </summary>
        [JsonProperty("ProductLicenseTypeCodes")]
        public List<string> ProductLicenseTypeCodes { get; set; }

        /// <summary>
        /// int?, so products without a weighting stay null, and any ordering by this field must
        /// decide where nulls go.
        /// </summary>
        [JsonProperty("OrderWeighting")]
        public int? OrderWeighting { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class NavigationOwnedAccount
    {
        [JsonProperty("Id")]
        public Guid? Id { get; set; }

        [JsonProperty("ExternalId")]
        public string ExternalId { get; set; }

        [JsonProperty("ExternalSource")]
        public string ExternalSource { get; set; }

        [JsonProperty("CreatedAt")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("UpdatedBy")]
        public string UpdatedBy { get; set; }
    }
}
