/*
 * Checks an aggregation request against fixed allow-lists, resolves its date range, and hands the
 * query to an aggregator chosen by entity. AggregateEntity runs the steps in order: ValidateInput,
 * date parsing, optional rolling-range override, metadata, then ExecuteAggregation. Each failure,
 * whether a validation error, an unparseable date or an exception, comes back in the result DTO
 * with Success false and a message; nothing is thrown to the caller. The static lists hold all the
 * rules and the aggregator map is built once per instance.
 */
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Data access class for MCP analysis and aggregation operations.
    /// </summary>
    public class MCPAnalysisDA : BaseDA, IMCPAnalysisDA
    {
        #region Private Fields

        /// <summary>
        /// Keyed case-insensitively, so "Sales_Invoice" and "sales_invoice" find the same
        /// aggregator; it is filled only in the constructor.
        /// </summary>
        private readonly Dictionary<string, IMCPEntityAggregator> _entityAggregators;

        /// <summary>
        /// Validation lowercases the entity before looking it up here, so these entries must stay
        /// lowercase.
        /// </summary>
        private static readonly string[] ValidEntities = new[]
        {
            "sales_invoice",
            "sales_order",
            "sales_quote",
            "purchase_invoice"
        };

        private static readonly string[] ValidAggregations = new[]
        {
            "sum", "avg", "count", "min", "max"
        };

        /// <summary>
        /// Keys mirror ValidEntities; the metric list for an entity is what ValidateInput accepts
        /// and quotes back in its error message.
        /// </summary>
        private static readonly Dictionary<string, string[]> ValidMetricsByEntity = new Dictionary<string, string[]>
        {
            { "sales_invoice", new[] { "total_amount", "net_amount", "outstanding_amount", "paid_amount", "item_units", "item_total_amount", "item_net_amount" } },
            { "sales_order", new[] { "total_amount", "net_amount", "item_units", "item_total_amount", "item_net_amount" } },
            { "sales_quote", new[] { "total_amount", "net_amount", "item_units", "item_total_amount", "item_net_amount" } },
            { "purchase_invoice", new[] { "total_amount", "outstanding_amount" } }
        };

        /// <summary>
        /// Allowed values for DateField per entity; only sales_invoice and purchase_invoice accept
        /// due_date.
        /// </summary>
        private static readonly Dictionary<string, string[]> ValidDateFieldsByEntity = new Dictionary<string, string[]>
        {
            { "sales_invoice", new[] { "date", "due_date" } },
            { "sales_order", new[] { "date" } },
            { "sales_quote", new[] { "date" } },
            { "purchase_invoice", new[] { "date", "due_date" } }
        };

        private static readonly string[] ValidGroupBy = new[]
        {
            "none", "time", "customer", "supplier", "item"
        };

        /// <summary>
        /// Checked only when group_by is "time"; otherwise TimeGranularity passes through to the
        /// metadata unvalidated.
        /// </summary>
        private static readonly string[] ValidTimeGranularities = new[]
        {
            "day", "week", "month", "quarter", "year"
        };

        private static readonly string[] ValidFilterOperators = new[]
        {
            "eq", "ne", "gt", "ge", "lt", "le", "in", "between"
        };

        #endregion

        #region Constructor

        public MCPAnalysisDA()
        {
            // Adding an entity needs an entry here and in ValidEntities, ValidMetricsByEntity and
            // ValidDateFieldsByEntity, or validation rejects it before this map is used.
            _entityAggregators = new Dictionary<string, IMCPEntityAggregator>(StringComparer.OrdinalIgnoreCase)
            {
                { "sales_invoice", new MCPSalesInvoiceAggregator() },
                { "sales_order", new MCPSalesOrderAggregator() },
                { "sales_quote", new MCPSalesQuoteAggregator() },
                { "purchase_invoice", new MCPPurchaseInvoiceAggregator() }
            };
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Executes an aggregation query on business entities.
        /// </summary>
        /// <param name="input">The aggregation input parameters.</param>
        /// <returns>The aggregation result with metadata.</returns>
        public MCPAggregateEntityResultDTO AggregateEntity(MCPAggregateEntityInputDTO input)
        {
            MCPAggregateEntityResultDTO result = new MCPAggregateEntityResultDTO();

            try
            {
                // Validate input parameters
                string validationError = ValidateInput(input);
                // ValidateInput returns null when everything passes, so any non-empty string is
                // the first rule that failed.
                if (!string.IsNullOrEmpty(validationError))
                {
                    result.Success = false;
                    result.ErrorMessage = validationError;
                    return result;
                }

                // Resolve date range
                DateTime? resolvedFrom = null;
                DateTime? resolvedTo = null;
                // Stays "explicit" even when no from/to is given, in which case both resolved
                // bounds remain null.
                string dateRangeMode = "explicit";

                if (!string.IsNullOrEmpty(input.DateRangeFrom))
                {
                    // A malformed date is rejected. The bound is kept only when the string parses.
                    if (!DateTime.TryParse(input.DateRangeFrom, out DateTime fromDate))
                    {
                        result.Success = false;
                        result.ErrorMessage = $"Invalid date_range.from '{input.DateRangeFrom}'";
                        return result;
                    }
                    resolvedFrom = fromDate;
                }

                if (!string.IsNullOrEmpty(input.DateRangeTo))
                {
                    // TryParse follows the current culture, so an ambiguous string like "03/04"
                    // resolves by the server's locale.
                    if (!DateTime.TryParse(input.DateRangeTo, out DateTime toDate))
                    {
                        result.Success = false;
                        result.ErrorMessage = $"Invalid date_range.to '{input.DateRangeTo}'";
                        return result;
                    }
                    resolvedTo = toDate;
                }

                // Handle rolling date range
                if (input.DateRangeLastN.HasValue && !string.IsNullOrEmpty(input.DateRangeUnit))
                {
                    // ValidateInput already rejects a request carrying both modes, so this branch
                    // only replaces bounds that were left null.
                    dateRangeMode = "rolling";
                    resolvedTo = DateTime.Today;
                    // For lastN 2 and unit "quarter" the start is today minus 6 months; lastN 0
                    // makes start and end both today.
                    resolvedFrom = CalculateRollingDateFrom(input.DateRangeLastN.Value, input.DateRangeUnit);
                }

                // Build metadata
                result.Metadata = new MCPAggregationMetadataDTO
                {
                    Entity = input.Entity,
                    Metric = input.Metric,
                    Aggregation = input.Aggregation,
                    GroupBy = input.GroupBy ?? "none",
                    Granularity = input.TimeGranularity,
                    Limit = input.Limit,
                    Unit = GetMetricUnit(input.Metric),
                    DateRange = new MCPAggregationDateRangeDTO
                    {
                        Mode = dateRangeMode,
                        ResolvedFrom = resolvedFrom?.ToString("yyyy-MM-dd"),
                        ResolvedTo = resolvedTo?.ToString("yyyy-MM-dd")
                    },
                    FiltersApplied = input.Filters ?? new List<MCPAggregationFilterDTO>()
                };

                // Execute the aggregation query
                result.Results = ExecuteAggregation(input, resolvedFrom, resolvedTo);
                // Metadata is assigned before the aggregator runs, so if it throws the result
                // keeps Metadata while Success turns false.
                result.Success = true;
            }
            catch (Exception ex)
            {
                // Only the exception message is kept; the stack trace is dropped.
                result.Success = false;
                result.ErrorMessage = $"Error executing aggregation: {ex.Message}";
            }

            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks run in a fixed order and the first failure is returned, so a request with several
        /// faults reports only the earliest one.
        /// </summary>
        private string ValidateInput(MCPAggregateEntityInputDTO input)
        {
            // Validate entity
            if (string.IsNullOrEmpty(input.Entity))
            {
                return "Entity is required";
            }
            if (!ValidEntities.Contains(input.Entity.ToLower()))
            {
                return $"Invalid entity '{input.Entity}'. Allowed values: {string.Join(", ", ValidEntities)}";
            }

            // Validate metric
            if (string.IsNullOrEmpty(input.Metric))
            {
                return "Metric is required";
            }

            string entityKey = input.Entity.ToLower();
            // Always true once the entity check has passed, since the dictionary keys match
            // ValidEntities.
            if (ValidMetricsByEntity.ContainsKey(entityKey))
            {
                if (!ValidMetricsByEntity[entityKey].Contains(input.Metric.ToLower()))
                {
                    return $"Invalid metric '{input.Metric}' for entity '{input.Entity}'. Allowed values: {string.Join(", ", ValidMetricsByEntity[entityKey])}";
                }
            }

            // Validate aggregation
            if (string.IsNullOrEmpty(input.Aggregation))
            {
                return "Aggregation is required";
            }
            if (!ValidAggregations.Contains(input.Aggregation.ToLower()))
            {
                return $"Invalid aggregation '{input.Aggregation}'. Allowed values: {string.Join(", ", ValidAggregations)}";
            }

            // Validate date_field
            if (string.IsNullOrEmpty(input.DateField))
            {
                return "DateField is required";
            }
            if (ValidDateFieldsByEntity.ContainsKey(entityKey))
            {
                if (!ValidDateFieldsByEntity[entityKey].Contains(input.DateField.ToLower()))
                {
                    return $"Invalid date_field '{input.DateField}' for entity '{input.Entity}'. Allowed values: {string.Join(", ", ValidDateFieldsByEntity[entityKey])}";
                }
            }

            // Validate date range (mutual exclusivity)
            bool hasExplicitRange = !string.IsNullOrEmpty(input.DateRangeFrom) || !string.IsNullOrEmpty(input.DateRangeTo);
            // Both LastN and a non-empty unit are needed for a rolling range; LastN alone counts
            // as no range at all.
            bool hasRollingRange = input.DateRangeLastN.HasValue && !string.IsNullOrEmpty(input.DateRangeUnit);
            if (hasExplicitRange && hasRollingRange)
            {
                return "date_range.from/to and date_range.last_n/unit are mutually exclusive. Provide only one date range mode.";
            }

            // Validate group_by
            if (!string.IsNullOrEmpty(input.GroupBy) && !ValidGroupBy.Contains(input.GroupBy.ToLower()))
            {
                return $"Invalid group_by '{input.GroupBy}'. Allowed values: {string.Join(", ", ValidGroupBy)}";
            }

            // Validate group_by=time requires time_granularity
            if (input.GroupBy?.ToLower() == "time")
            {
                if (string.IsNullOrEmpty(input.TimeGranularity))
                {
                    return "time_granularity is required when group_by is 'time'";
                }
                if (!ValidTimeGranularities.Contains(input.TimeGranularity.ToLower()))
                {
                    return $"Invalid time_granularity '{input.TimeGranularity}'. Allowed values: {string.Join(", ", ValidTimeGranularities)}";
                }
            }

            // Validate group_by customer not allowed on purchase entities
            if (!string.IsNullOrEmpty(input.GroupBy))
            {
                string groupByLower = input.GroupBy.ToLower();
                // Runs after the allow-list check, so group_by values here are already known; it
                // only rules out the party type that does not belong to the entity.
                if (groupByLower == "customer" && (entityKey == "purchase_invoice" || entityKey == "purchase_order"))
                {
                    return $"group_by 'customer' is not valid for entity '{input.Entity}'";
                }
                if (groupByLower == "supplier" && (entityKey == "sales_invoice" || entityKey == "sales_order" || entityKey == "sales_quote"))
                {
                    return $"group_by 'supplier' is not valid for entity '{input.Entity}'";
                }
            }

            // Validate filters
            if (input.Filters != null)
            {
                // Filters are checked one by one and the loop stops at the first bad one; an empty
                // list passes.
                foreach (var filter in input.Filters)
                {
                    if (string.IsNullOrEmpty(filter.Field))
                    {
                        return "Filter field is required";
                    }
                    if (string.IsNullOrEmpty(filter.Operator))
                    {
                        return "Filter operator is required";
                    }
                    if (!ValidFilterOperators.Contains(filter.Operator.ToLower()))
                    {
                        return $"Invalid filter operator '{filter.Operator}'. Allowed values: {string.Join(", ", ValidFilterOperators)}";
                    }
                    // Only null is rejected; the value's type and its fit with the operator (for
                    // example two values for "between") are not checked here.
                    if (filter.Value == null)
                    {
                        return "Filter value is required";
                    }
                }
            }

            // Validate order_by direction
            if (!string.IsNullOrEmpty(input.OrderByDirection))
            {
                // An empty direction is allowed and passes through unchanged for the aggregator to
                // interpret.
                if (input.OrderByDirection.ToLower() != "asc" && input.OrderByDirection.ToLower() != "desc")
                {
                    return "order_by.direction must be 'asc' or 'desc'";
                }
            }

            return null;
        }

        /// <summary>
        /// The unit is not validated upstream, so any string other than the five listed falls back
        /// to days; week multiplies by 7 and quarter by 3 months.
        /// </summary>
        private DateTime CalculateRollingDateFrom(int lastN, string unit)
        {
            // DateTime.Today has no time part, so the start lands at midnight; AddMonths clamps to
            // month end, e.g. minus one month from a 31st gives the 30th or the last day of
            // February.
            DateTime today = DateTime.Today;
            return unit.ToLower() switch
            {
                "day" => today.AddDays(-lastN),
                "week" => today.AddDays(-lastN * 7),
                "month" => today.AddMonths(-lastN),
                "quarter" => today.AddMonths(-lastN * 3),
                "year" => today.AddYears(-lastN),
                _ => today.AddDays(-lastN)
            };
        }

        private string GetMetricUnit(string metric)
        {
            // Metrics not listed, such as paid_amount or item_units, get a null unit in the
            // metadata; a null metric also gives null.
            return metric?.ToLower() switch
            {
                "total_amount" or "net_amount" or "outstanding_amount" => "currency",
                "quantity" => "units",
                _ => null
            };
        }

        private List<MCPAggregationResultDTO> ExecuteAggregation(
            MCPAggregateEntityInputDTO input,
            DateTime? resolvedFrom,
            DateTime? resolvedTo)
        {
            // Lowercasing is redundant given the case-insensitive map, but the null guard turns a
            // missing entity into a miss rather than an exception.
            string entity = input.Entity?.ToLower() ?? "";
            
            if (_entityAggregators.TryGetValue(entity, out IMCPEntityAggregator aggregator))
            {
                return aggregator.ExecuteAggregation(input, resolvedFrom, resolvedTo);
            }
            
            // Reached only when no aggregator matches; the caller then reports success with an
            // empty result list.
            return new List<MCPAggregationResultDTO>();
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue;

        /// <summary>
        /// Holds no resources of its own; it only records that disposal happened so repeated calls
        /// do nothing further.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Keeps a finalizer in a derived class from running after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
