/*
 * Records how an aggregation was run (entity, metric, aggregation kind, grouping, granularity,
 * limit, unit, date range and applied filters) so the query can be read back next to its results.
 */
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPAggregationMetadata
    {
        public string Entity { get; set; }
        public string Metric { get; set; }
        public string Aggregation { get; set; }
        public string GroupBy { get; set; }
        public string Granularity { get; set; }
        public int? Limit { get; set; }
        public string Unit { get; set; }
        public MCPAggregationDateRange DateRange { get; set; }
        public List<MCPAggregationFilter> FiltersApplied { get; set; }
    }

    /// <summary>
    /// The requested date mode and the from and to bounds it resolved to, kept as strings.
    /// </summary>
    public class MCPAggregationDateRange
    {
        public string Mode { get; set; }
        public string ResolvedFrom { get; set; }
        public string ResolvedTo { get; set; }
    }
}
