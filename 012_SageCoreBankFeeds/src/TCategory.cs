/*
 * Holds a transaction category from JSON: top-level and sub category names, a category id and a
 * standard industrial code, all as strings.
 */
using Newtonsoft.Json;

namespace Sage.Core.BankFeeds
{
    class TCategory
    {
        [JsonProperty("topLevelCategory")]
        public string TopLevelCategory { get; set; }

        [JsonProperty("subCategory")]
        public string SubCategory { get; set; }

        [JsonProperty("categoryId")]
        public string CategoryId { get; set; }

        [JsonProperty("standardIndustrialCode")]
        public string StandardIndustrialCode { get; set; }
       
    }
}
