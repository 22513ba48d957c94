/*
 * Handles an aggregation request over an entity: it parses the request's text filter into field,
 * operator and value triples, and sends both the raw filter and the parsed list to the data-access
 * object. It then maps the returned rows and metadata back into result types. A null Results list
 * or null FiltersApplied list becomes an empty list, and any exception becomes a result with
 * Success false. The input and result classes defined after the business unit are the request and
 * row shapes this mapping uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Business Unit implementation for MCPAnalysis
    /// Handles parsing of input types and calls to DataAccess
    /// </summary>
    public class MCPAnalysisBU : IMCPAnalysisBU
    {
        /// <summary>
        /// The data-access dependency, fixed at construction and shared by all calls.
        /// </summary>
        private readonly IMCPAnalysisDA _analysisDA;

        public MCPAnalysisBU()
        {
            _analysisDA = new MCPAnalysisDA();
        }

        /// <summary>
        /// Injection constructor; a null dependency is rejected here rather than failing later on
        /// each call.
        /// </summary>
        public MCPAnalysisBU(IMCPAnalysisDA analysisDA)
        {
            _analysisDA = analysisDA ?? throw new ArgumentNullException(nameof(analysisDA));
        }

        #region AggregateEntity

        /// <summary>
        /// A null input throws when its Filter is read; the catch block turns that into an error
        /// result. The other input fields are copied across without checks.
        /// </summary>
        public MCPAggregateEntityResult AggregateEntity(MCPAggregateEntityInput input)
        {
            MCPAggregateEntityResult result = new MCPAggregateEntityResult();

            try
            {
                // Parsear filtros OData básicos
                List<MCPAggregationFilterDTO> filters = ParseODataFilter(input.Filter);

                // Both the original Filter text and the parsed Filters list are sent, so the
                // receiving side has both forms.
                MCPAggregateEntityInputDTO inputDTO = new MCPAggregateEntityInputDTO
                {
                    Entity = input.Entity,
                    Metric = input.Metric,
                    Aggregation = input.Aggregation,
                    DateField = input.DateField,
                    DateRangeFrom = input.DateRangeFrom,
                    DateRangeTo = input.DateRangeTo,
                    DateRangeLastN = input.DateRangeLastN,
                    DateRangeUnit = input.DateRangeUnit,
                    GroupBy = input.GroupBy,
                    TimeGranularity = input.TimeGranularity,
                    OrderByField = input.OrderByField,
                    OrderByDirection = input.OrderByDirection,
                    Limit = input.Limit,
                    Filter = input.Filter,
                    Filters = filters
                };

                // A null return makes the Success read below throw, and the catch block reports it
                // as an error.
                MCPAggregateEntityResultDTO dtoResult = _analysisDA.AggregateEntity(inputDTO);

                result.Success = dtoResult.Success;
                result.ErrorMessage = dtoResult.ErrorMessage;

                // Each row becomes a new result object. A null Group stays null, and a null
                // Results list becomes an empty list, so callers can iterate without a null check.
                result.Results = dtoResult.Results?.Select(r => new MCPAggregationResult
                {
                    Group = r.Group != null
                        ? new MCPAggregationGroup
                        {
                            Id = r.Group.Id,
                            Label = r.Group.Label
                        }
                        : null,
                    MetricValue = r.MetricValue,
                    Count = r.Count,
                    CurrencyCode = r.CurrencyCode
                }).ToList() ?? new List<MCPAggregationResult>();

                // DateRange is always created when metadata exists; if the DTO has no date range,
                // its Mode, ResolvedFrom and ResolvedTo are null.
                if (dtoResult.Metadata != null)
                {
                    result.Metadata = new MCPAggregationMetadata
                    {
                        Entity = dtoResult.Metadata.Entity,
                        Metric = dtoResult.Metadata.Metric,
                        Aggregation = dtoResult.Metadata.Aggregation,
                        DateRange = new MCPAggregationDateRange
                        {
                            Mode = dtoResult.Metadata.DateRange?.Mode,
                            ResolvedFrom = dtoResult.Metadata.DateRange?.ResolvedFrom,
                            ResolvedTo = dtoResult.Metadata.DateRange?.ResolvedTo
                        },
                        GroupBy = dtoResult.Metadata.GroupBy,
                        Granularity = dtoResult.Metadata.Granularity,
                        FiltersApplied = dtoResult.Metadata.FiltersApplied?.Select(f => new MCPAggregationFilter
                        {
                            Field = f.Field,
                            Operator = f.Operator,
                            Value = f.Value
                        }).ToList() ?? new List<MCPAggregationFilter>(),
                        Limit = dtoResult.Metadata.Limit,
                        Unit = dtoResult.Metadata.Unit
                    };
                }
            }
            catch (Exception ex)
            {
                // No return sits inside the try block; both paths reach the single return below
                // with the same result object.
                result.Success = false;
                result.ErrorMessage = $"Error in AggregateEntity: {ex.Message}";
            }

            return result;
        }

        /// <summary>
        /// Splits the filter on the word "and" surrounded by whitespace, ignoring case, then
        /// matches each part as field, operator and value. For example, "status eq 'open' and
        /// amount GT 100" gives (status, eq, open) and (amount, gt, 100). Parts that do not match
        /// the pattern are dropped without an error.
        /// </summary>
        private List<MCPAggregationFilterDTO> ParseODataFilter(string filter)
        {
            List<MCPAggregationFilterDTO> filters = new List<MCPAggregationFilterDTO>();

            // Null, empty or whitespace-only filters give an empty list rather than null.
            if (string.IsNullOrWhiteSpace(filter))
                return filters;

            // Separar por ' and ' (case-insensitive)
            string[] parts = System.Text.RegularExpressions.Regex.Split(filter, @"\s+and\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            foreach (string part in parts)
            {
                string trimmed = part.Trim();
                if (string.IsNullOrEmpty(trimmed)) continue;

                // Patrón: field op value
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(
                    trimmed,
                    @"^(\S+)\s+(eq|ne|gt|ge|lt|le|in|between)\s+(.+)$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase
                );

                // A part with an operator outside the listed eight, or missing a value, is skipped
                // here.
                if (match.Success)
                {
                    string field = match.Groups[1].Value.Trim();
                    // The operator is lower-cased, so "GE" becomes "ge", while the field and value
                    // keep their case.
                    string op = match.Groups[2].Value.Trim().ToLower();
                    string value = match.Groups[3].Value.Trim();

                    // Quitar comillas si existen
                    if ((value.StartsWith("'") && value.EndsWith("'")) || (value.StartsWith("\"") && value.EndsWith("\"")))
                    {
                        // Removes one matching pair of outer single or double quotes, so "'open'"
                        // becomes "open". Values for "in" or "between" are kept as a single
                        // string, for example "(1,2)".
                        value = value.Substring(1, value.Length - 2);
                    }

                    filters.Add(new MCPAggregationFilterDTO
                    {
                        Field = field,
                        Operator = op,
                        Value = value
                    });
                }
            }

            return filters;
        }

        #endregion
    }

    #region Input DTO

    /// <summary>
    /// The request shape received by AggregateEntity. Filter holds the raw text that
    /// ParseODataFilter splits.
    /// </summary>
    public class MCPAggregateEntityInput
    {
        public string Entity { get; set; }
        public string Metric { get; set; }
        public string Aggregation { get; set; }
        public string DateField { get; set; }
        public string DateRangeFrom { get; set; }
        public string DateRangeTo { get; set; }
        public int? DateRangeLastN { get; set; }
        public string DateRangeUnit { get; set; }
        public string GroupBy { get; set; }
        public string TimeGranularity { get; set; }
        public string OrderByField { get; set; }
        public string OrderByDirection { get; set; }
        public int? Limit { get; set; }
        public string Filter { get; set; }
    }

    #endregion

    #region Result DTO

    /// <summary>
    /// One applied filter as reported back in the metadata; Value is copied from the data-access
    /// result without conversion.
    /// </summary>
    public class MCPAggregationFilter
    {
        public string Field { get; set; }
        public string Operator { get; set; }
        public object Value { get; set; }
    }

    public class MCPAggregationGroup
    {
        public string Id { get; set; }
        public string Label { get; set; }
    }

    /// <summary>
    /// One aggregated row: an optional group, the metric value, the count of rows behind it and a
    /// currency code.
    /// </summary>
    public class MCPAggregationResult
    {
        public MCPAggregationGroup Group { get; set; }
        public decimal MetricValue { get; set; }
        public int Count { get; set; }
        public string CurrencyCode { get; set; }
    }

    #endregion
}
