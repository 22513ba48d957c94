/*
 * Holds one filter condition as field, operator and value, with Description text attached as
 * metadata to each property.
 */
using System;
using System.ComponentModel;

namespace CallaBex.S50.MCP
{
    public class AggregationFilterInput
    {
        [Description("Name of the entity attribute to filter on, such as status, customer.id, supplier.id, item.id, or any other filterable field supported by the selected entity (required).")]
        public string Field { get; set; } = string.Empty;

        [Description("Comparison operator used to evaluate the filter condition. Allowed operators are: eq, neq, gt, gte, lt, lte, in, and between (required).")]
        public string Operator { get; set; } = string.Empty;

        /// <summary>
        /// Nullable object so that one value or several can be passed; it is null when unset,
        /// whereas Field and Operator start as empty strings.
        /// </summary>
        [Description("Value or values used for comparison against the specified field. The expected type and structure depends on the selected field and operator (required).")]
        public object? Value { get; set; }
    }
}
