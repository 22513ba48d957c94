/*
 * Carries the outcome of an entity aggregation: a success flag, an error text, and the result rows
 * and metadata, which both start as empty objects rather than null.
 */
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPAggregateEntityResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public List<MCPAggregationResult> Results { get; set; } = new List<MCPAggregationResult>();
        public MCPAggregationMetadata Metadata { get; set; } = new MCPAggregationMetadata();
    }
}
