using brinoria.db;
using brinoria.global;
using System;
using System.Collections.Generic;
using System.Data;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Aggregator for sales_invoice entity type.
    /// 
    /// Handles aggregations on sales invoices with support for:
    /// - Metrics: total_amount, net_amount, outstanding_amount, quantity
    /// - Group by: none, time (day/week/month/quarter/year), customer, item
    /// - Filters: customer_id, item_id
    /// 
    /// Query strategy:
    /// - Uses C_ALBVEN (cabecera) and D_ALBVEN (líneas) tables
    /// - Filters only invoiced documents (FACTURA <> '')
    /// - Joins with CLIENTES and ARTICULO for labels
    /// </summary>
    public class MCPSalesInvoiceAggregator : IMCPEntityAggregator
    {
        /// <summary>
        /// Entity name this aggregator handles.
        /// </summary>
        public string EntityName => "sales_invoice";

        /// <summary>
        /// Execute aggregation on sales invoice entity.
        /// </summary>
        public List<MCPAggregationResultDTO> ExecuteAggregation(
            MCPAggregateEntityInputDTO input,
            DateTime? resolvedFrom,
            DateTime? resolvedTo)
        {
            var results = new List<MCPAggregationResultDTO>();

            // Any exception while reading company or currency, building the query or mapping the
            // rows is swallowed. Callers therefore cannot tell a failure apart from an empty
            // result.
            try
            {
                // Get company and currency
                string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
                string currency = Convert.ToString(EW_GLOBAL._GetVariable("wc_divisa")).Trim();

                // Build aggregation query
                string sql = BuildAggregationQuery(input, resolvedFrom, resolvedTo, empresa);

                // Execute query
                DataTable dtResult = new DataTable();
                // The query can come back with no rows, or fail and return ok = false. In both
                // cases an empty list is returned rather than null.
                bool ok = DB.SQLExec(sql, ref dtResult, 0, false);

                if (ok && dtResult != null && dtResult.Rows.Count > 0)
                {
                    // Map results to DTO
                    results = MapResultsToDTO(dtResult, input, currency);
                }
            }
            catch (Exception)
            {
                // Silently fail as per existing pattern in fetchers
            }

            return results;
        }

        /// <summary>
        /// Build SQL query for sales invoice aggregation.
        /// </summary>
        private string BuildAggregationQuery(
            MCPAggregateEntityInputDTO input,
            DateTime? resolvedFrom,
            DateTime? resolvedTo,
            string empresa)
        {
            // Determine metric column
            string metricCol = GetMetricColumn(input.Metric);
            // For aggregation "count", the function ignores the column and returns COUNT(*). In
            // the joined query shapes that counts line rows, not invoices.
            string aggFunc = GetAggregationFunction(input.Aggregation,
                HasItemFilter(input) && metricCol == "TOTALDOC" ? GetLineMetricColumn(input.Metric) : metricCol);

            // Determine date column for filtering and grouping
            string dateCol = GetDateColumn(input.DateField);

            // Build GROUP BY clause
            string groupByClause = BuildGroupByClause(input);
            // The result of this call is not placed into any of the SQL strings built below; each
            // branch writes its own group columns.
            string selectGroupCols = BuildSelectGroupColumns(input);

            // Build WHERE clause
            string whereClause = BuildWhereClause(input, resolvedFrom, resolvedTo, empresa, dateCol);

            // Build ORDER BY clause
            string orderByClause = BuildOrderByClause(input);

            // Build TOP clause if limit is specified
            string topClause = input.Limit.HasValue 
                ? $"TOP {input.Limit.Value}" 
                : "";

            // Build complete query
            // For items metric, we need to JOIN with D_ALBVEN for line-level data
            string sql;
            // Any item filter switches the header-only query shapes to the D_ALBVEN join, because
            // the condition it produces refers to d.ARTICULO, and that alias exists only when the
            // line table is joined. Without this check an item filter would reference an unknown
            // alias and the query would fail.
            bool needsLineData = (input.Metric?.ToLower() == "quantity" || HasItemFilter(input));

            // A non-empty groupBy value that is none of time, customer or item makes
            // BuildGroupByClause return empty. It then falls into this ungrouped branch, so the
            // final else below is reached only in cases this condition does not already cover.
            if (string.IsNullOrEmpty(groupByClause) || input.GroupBy?.ToLower() == "none")
            {
                // No grouping - single aggregate value across all filtered invoices
                if (needsLineData)
                {
                    // Count DISTINCT invoices when we have line-level JOIN
                    sql = $@"
                    SELECT {topClause}
                        {aggFunc} AS metric_value,
                        COUNT(DISTINCT c.FACTURA) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} c
                    LEFT JOIN {DB.SQLDatabase("GESTION", "D_ALBVEN")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA
                    WHERE c.FACTURA <> '' 
                    AND c.FACTURA IS NOT NULL
                    {whereClause}";
                }
                else
                {
                    // Without filters, count all invoice headers
                    sql = $@"
                    SELECT {topClause}
                        {aggFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM (
                        SELECT DISTINCT 
                            c.EMPRESA, c.LETRA, c.NUMERO, c.FACTURA, c.CLIENTE, c.FECHA_FAC, c.TOTALDOC, c.DIVISA
                        FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} c
                        WHERE c.FACTURA <> '' 
                        AND c.FACTURA IS NOT NULL
                        {whereClause}
                    ) AS invoices";
                }
            }
            else if (input.GroupBy?.ToLower() == "time")
            {
                // Group by time bucket
                string timeBucket = GetTimeBucketExpression(input.TimeGranularity, dateCol);
                
                // With the line join, each header row repeats once per line, so amounts are taken
                // from the lines (d.IMPORTE) and record_count uses COUNT(DISTINCT c.FACTURA) rather
                // than COUNT(*).
                if (needsLineData)
                {
                    // Count DISTINCT invoices when we have line-level JOIN
                    sql = $@"
                    SELECT {topClause}
                        {timeBucket} AS group_id,
                        {timeBucket} AS group_label,
                        {aggFunc} AS metric_value,
                        COUNT(DISTINCT c.FACTURA) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} c
                    LEFT JOIN {DB.SQLDatabase("GESTION", "D_ALBVEN")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA
                    WHERE c.FACTURA <> '' 
                    AND c.FACTURA IS NOT NULL
                    {whereClause}
                    GROUP BY {timeBucket}
                    {orderByClause}";
                }
                else
                {
                    // Without filters, count all invoice headers
                    sql = $@"
                    SELECT {topClause}
                        {timeBucket} AS group_id,
                        {timeBucket} AS group_label,
                        {aggFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM (
                        SELECT DISTINCT 
                            c.EMPRESA, c.LETRA, c.NUMERO, c.FACTURA, c.CLIENTE, c.FECHA_FAC, c.TOTALDOC, c.DIVISA
                        FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} c
                        WHERE c.FACTURA <> '' 
                        AND c.FACTURA IS NOT NULL
                        {whereClause}
                    ) AS invoices
                    GROUP BY {timeBucket}
                    {orderByClause}";
                }
            }
            else if (input.GroupBy?.ToLower() == "customer")
            {
                // The customer label comes from CLIENTES when a match exists, otherwise the code
                // itself is used. GROUP BY also includes cl.NOMBRE, because it appears in the
                // SELECT list.
                if (needsLineData)
                {
                    // Count DISTINCT invoices when we have line-level JOIN
                    sql = $@"
                    SELECT {topClause}
                        c.CLIENTE AS group_id,
                        ISNULL(cl.NOMBRE, c.CLIENTE) AS group_label,
                        {aggFunc} AS metric_value,
                        COUNT(DISTINCT c.FACTURA) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} c
                    LEFT JOIN {DB.SQLDatabase("GESTION", "D_ALBVEN")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA
                    LEFT JOIN {DB.SQLDatabase("GESTION", "CLIENTES")} cl 
                        ON c.CLIENTE = cl.CODIGO
                    WHERE c.FACTURA <> '' 
                    AND c.FACTURA IS NOT NULL
                    {whereClause}
                    GROUP BY c.CLIENTE, cl.NOMBRE
                    {orderByClause}";
                }
                else
                {
                    // Without filters, count all invoice headers
                    sql = $@"
                    SELECT {topClause}
                        invoices.CLIENTE AS group_id,
                        ISNULL(cl.NOMBRE, invoices.CLIENTE) AS group_label,
                        {aggFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM (
                        SELECT DISTINCT 
                            c.EMPRESA, c.LETRA, c.NUMERO, c.FACTURA, c.CLIENTE, c.FECHA_FAC, c.TOTALDOC, c.DIVISA
                        FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} c
                        WHERE c.FACTURA <> '' 
                        AND c.FACTURA IS NOT NULL
                        {whereClause}
                    ) AS invoices
                    LEFT JOIN {DB.SQLDatabase("GESTION", "CLIENTES")} cl 
                        ON invoices.CLIENTE = cl.CODIGO
                    GROUP BY invoices.CLIENTE, cl.NOMBRE
                    {orderByClause}";
                }
            }
            else if (input.GroupBy?.ToLower() == "item")
            {
                // Group by item requires joining with lines
                sql = $@"
                    SELECT {topClause}
                        d.ARTICULO AS group_id,
                        ISNULL(a.NOMBRE, d.ARTICULO) AS group_label,
                        {GetAggregationFunction(input.Aggregation, GetLineMetricColumn(input.Metric))} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "D_ALBVEN")} d
                    INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBVEN")} c 
                        ON d.EMPRESA = c.EMPRESA AND d.NUMERO = c.NUMERO AND d.LETRA = c.LETRA
                    LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} a 
                        ON d.ARTICULO = a.CODIGO
                    WHERE c.FACTURA <> '' 
                    AND c.FACTURA IS NOT NULL
                    {whereClause}
                    GROUP BY d.ARTICULO, a.NOMBRE
                    {orderByClause}";
            }
            else
            {
                // Fallback to no grouping - use subquery to count only invoice headers
                sql = $@"
                    SELECT {topClause}
                        {aggFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM (
                        SELECT DISTINCT 
                            c.EMPRESA, c.LETRA, c.NUMERO, c.FACTURA, c.CLIENTE, c.FECHA_FAC, c.TOTALDOC, c.DIVISA
                        FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} c
                        WHERE c.FACTURA <> '' 
                        AND c.FACTURA IS NOT NULL
                        {whereClause}
                    ) AS invoices";
            }

            return sql;
        }

        /// <summary>
        /// Get metric column name for header-level aggregations (C_ALBVEN).
        /// </summary>
        private string GetMetricColumn(string metric)
        {
            // All three currency metrics map to the same header column TOTALDOC, so they currently
            // return the same numbers. "quantity" returns a d.-qualified column, which is valid
            // only inside the query shapes that join D_ALBVEN.
            switch (metric?.ToLower())
            {
                case "total_amount":
                    return "TOTALDOC";
                case "net_amount":
                    return "TOTALDOC";
                case "outstanding_amount":
                    return "TOTALDOC";
                case "quantity":
                    // For quantity, we need line-level aggregation
                    return "d.UNIDADES";
                default:
                    return "TOTALDOC"; // Default to total amount
            }
        }

        /// <summary>
        /// Get metric column name for line-level aggregations (D_ALBVEN).
        /// </summary>
        private string GetLineMetricColumn(string metric)
        {
            // Used for item grouping and item filters, where rows are lines. "outstanding_amount"
            // falls through to the default line amount d.IMPORTE.
            switch (metric?.ToLower())
            {
                case "total_amount":
                    return "d.IMPORTE";
                case "net_amount":
                    return "d.IMPORTE";
                case "quantity":
                    return "d.UNIDADES";
                default:
                    return "d.IMPORTE"; // Default to line amount
            }
        }

        /// <summary>
        /// Get SQL aggregation function.
        /// </summary>
        private string GetAggregationFunction(string aggregation, string column)
        {
            // An unknown or null aggregation defaults to SUM.
            switch (aggregation?.ToLower())
            {
                case "sum":
                    return $"SUM({column})";
                case "avg":
                    return $"AVG({column})";
                case "count":
                    return "COUNT(*)";
                case "min":
                    return $"MIN({column})";
                case "max":
                    return $"MAX({column})";
                default:
                    return $"SUM({column})";
            }
        }

        /// <summary>
        /// Get date column for filtering/grouping.
        /// </summary>
        private string GetDateColumn(string dateField)
        {
            // Every date field resolves to FECHA_FAC, so date filtering and time buckets always
            // use the invoice date.
            switch (dateField?.ToLower())
            {
                case "date":
                    return "FECHA_FAC";
                case "due_date":
                    return "FECHA_FAC"; // C_ALBVEN doesn't have separate due date, use invoice date
                default:
                    return "FECHA_FAC";
            }
        }

        /// <summary>
        /// Build WHERE clause with filters.
        /// </summary>
        private string BuildWhereClause(
            MCPAggregateEntityInputDTO input,
            DateTime? resolvedFrom,
            DateTime? resolvedTo,
            string empresa,
            string dateColumn)
        {
            // The company condition is always first, and every entry starts with "AND ". That is
            // why the result can be appended directly after the fixed FACTURA conditions in each
            // query.
            List<string> conditions = new List<string>();

            // Always filter by company
            conditions.Add($"AND c.EMPRESA = {DB.SQLString(empresa)}");

            // Date range filters
            if (resolvedFrom.HasValue)
            {
                // Both bounds are inclusive. If resolvedTo holds a date with no time part, rows
                // later on that day with a time component are excluded.
                conditions.Add($"AND c.{dateColumn} >= {DB.SQLString(resolvedFrom.Value)}");
            }

            if (resolvedTo.HasValue)
            {
                conditions.Add($"AND c.{dateColumn} <= {DB.SQLString(resolvedTo.Value)}");
            }

            // Custom filters from input
            if (input.Filters != null && input.Filters.Count > 0)
            {
                foreach (var filter in input.Filters)
                {
                    string condition = BuildFilterCondition(filter);
                    // Filters with an unsupported field or operator are dropped silently rather
                    // than rejected, so the query runs with less filtering than requested.
                    if (!string.IsNullOrEmpty(condition))
                    {
                        conditions.Add($"AND {condition}");
                    }
                }
            }

            return string.Join(Environment.NewLine, conditions);
        }

        /// <summary>
        /// Build filter condition from filter DTO.
        /// </summary>
        private string BuildFilterCondition(MCPAggregationFilterDTO filter)
        {
            string column = MapFilterFieldToColumn(filter.Field);
            if (string.IsNullOrEmpty(column))
            {
                return string.Empty;
            }

            // Non-string values go through ToString(), so every comparison is against a quoted
            // string literal, even for numeric or date values.
            string value = filter.Value?.ToString() ?? "";

            switch (filter.Operator?.ToLower())
            {
                case "eq":
                    return $"{column} = {DB.SQLString(value)}";
                case "ne":
                    return $"{column} <> {DB.SQLString(value)}";
                case "gt":
                    return $"{column} > {DB.SQLString(value)}";
                case "ge":
                    return $"{column} >= {DB.SQLString(value)}";
                case "lt":
                    return $"{column} < {DB.SQLString(value)}";
                case "le":
                    return $"{column} <= {DB.SQLString(value)}";
                case "in":
                    // Comma-separated list; each element is quoted separately
                    List<string> inValues = new List<string>();
                    foreach (string part in value.Split(','))
                    {
                        // Each element has surrounding spaces and single quotes stripped before it
                        // is quoted on its own. For example, "A1, 'B2'" becomes two literals, A1
                        // and B2. An empty input string still yields one element, so it produces
                        // IN with one empty-string literal.
                        inValues.Add(DB.SQLString(part.Trim().Trim('\'')));
                    }
                    return $"{column} IN ({string.Join(", ", inValues)})";
                case "between":
                    // Not supported
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Map filter field name to SQL column.
        /// </summary>
        private string MapFilterFieldToColumn(string field)
        {
            // Returning null here makes BuildFilterCondition drop the filter.
            switch (field?.ToLower())
            {
                case "customer.id":
                case "customer_id":
                    return "c.CLIENTE";
                case "status":
                    // C_ALBVEN doesn't have a direct status field
                    return null; // Not supported directly
                case "item.id":
                case "item_id":
                    // For item filter, we need to join with D_ALBVEN
                    // This is handled separately in the query builder
                    return "d.ARTICULO";
                default:
                    return null; // Unsupported field
            }
        }

        /// <summary>
        /// Check if filters include item filter (requires D_ALBVEN join).
        /// </summary>
        private bool HasItemFilter(MCPAggregateEntityInputDTO input)
        {
            if (input.Filters == null || input.Filters.Count == 0)
            {
                return false;
            }

            foreach (var filter in input.Filters)
            {
                string field = filter.Field?.ToLower();
                if (field == "item.id" || field == "item_id")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Build GROUP BY clause.
        /// </summary>
        private string BuildGroupByClause(MCPAggregateEntityInputDTO input)
        {
            // This result is used only to decide whether the query is grouped; the text itself is
            // not put into the SQL.
            if (string.IsNullOrEmpty(input.GroupBy) || input.GroupBy.ToLower() == "none")
            {
                return string.Empty;
            }

            switch (input.GroupBy.ToLower())
            {
                case "time":
                    // Time grouping is handled separately with time bucket expression
                    return GetTimeBucketExpression(input.TimeGranularity, GetDateColumn(input.DateField));
                case "customer":
                    return "CLIENTE";
                case "item":
                    return "ARTICULO";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Build SELECT columns for grouping.
        /// </summary>
        private string BuildSelectGroupColumns(MCPAggregateEntityInputDTO input)
        {
            if (string.IsNullOrEmpty(input.GroupBy) || input.GroupBy.ToLower() == "none")
            {
                return string.Empty;
            }

            switch (input.GroupBy.ToLower())
            {
                case "time":
                    string timeBucket = GetTimeBucketExpression(input.TimeGranularity, GetDateColumn(input.DateField));
                    return $"{timeBucket} AS group_id, {timeBucket} AS group_label,";
                case "customer":
                    return "CLIENTE AS group_id, CLIENTE AS group_label,";
                case "item":
                    return "ARTICULO AS group_id, ARTICULO AS group_label,";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Get time bucket expression for time grouping.
        /// </summary>
        private string GetTimeBucketExpression(string granularity, string dateColumn)
        {
            switch (granularity?.ToLower())
            {
                case "day":
                    return $"CONVERT(VARCHAR(10), {dateColumn}, 120)"; // YYYY-MM-DD
                case "week":
                    // DATEPART(WEEK) depends on the server's DATEFIRST setting and is not ISO week
                    // numbering. It is paired with the calendar year, so the last days of December
                    // can land in week 53 of that year. The two-digit padding keeps the string
                    // order equal to the week order, for example 2024-W05 before 2024-W12.
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn})) + '-W' + RIGHT('0' + CONVERT(VARCHAR(2), DATEPART(WEEK, {dateColumn})), 2)";
                case "month":
                    return $"CONVERT(VARCHAR(7), {dateColumn}, 120)"; // YYYY-MM
                case "quarter":
                    // Gives labels such as 2024-Q3, which sort correctly as strings within a year.
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn})) + '-Q' + CONVERT(VARCHAR(1), DATEPART(QUARTER, {dateColumn}))";
                case "year":
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn}))";
                default:
                    // An unknown granularity groups by month, giving YYYY-MM.
                    return $"CONVERT(VARCHAR(7), {dateColumn}, 120)"; // Default to month
            }
        }

        /// <summary>
        /// Build ORDER BY clause.
        /// </summary>
        private string BuildOrderByClause(MCPAggregateEntityInputDTO input)
        {
            // Only time grouping gets a default order, so that the buckets come back
            // chronologically. Without an ORDER BY, TOP picks an unspecified subset of rows.
            if (string.IsNullOrEmpty(input.OrderByField))
            {
                // Default: order by group_id for time grouping, no ordering for others
                if (input.GroupBy?.ToLower() == "time")
                {
                    return "ORDER BY group_id ASC";
                }
                return string.Empty;
            }

            // Any direction other than "desc" becomes ascending.
            string direction = input.OrderByDirection?.ToLower() == "desc" ? "DESC" : "ASC";

            switch (input.OrderByField.ToLower())
            {
                case "metric_value":
                case "value":
                    return $"ORDER BY metric_value {direction}";
                case "count":
                    return $"ORDER BY record_count {direction}";
                case "group":
                case "group_id":
                    return $"ORDER BY group_id {direction}";
                case "time":
                    return $"ORDER BY group_id {direction}";
                default:
                    // An unknown order field sorts by the metric value.
                    return $"ORDER BY metric_value {direction}";
            }
        }

        /// <summary>
        /// Map SQL results to aggregation result DTOs.
        /// </summary>
        private List<MCPAggregationResultDTO> MapResultsToDTO(
            DataTable dtResult,
            MCPAggregateEntityInputDTO input,
            string defaultCurrency)
        {
            List<MCPAggregationResultDTO> results = new List<MCPAggregationResultDTO>();

            foreach (DataRow row in dtResult.Rows)
            {
                // A NULL aggregate, for example SUM over no matching lines in a LEFT JOIN, is
                // reported as 0. CurrencyCode is set only for the amount metrics, so quantity
                // results have none.
                var result = new MCPAggregationResultDTO
                {
                    MetricValue = row["metric_value"] != DBNull.Value
                        ? Convert.ToDecimal(row["metric_value"])
                        : 0,
                    Count = row["record_count"] != DBNull.Value
                        ? Convert.ToInt32(row["record_count"])
                        : 0,
                    CurrencyCode = IsCurrencyMetric(input.Metric) ? defaultCurrency : null
                };

                // Add group information if grouping is enabled
                if (!string.IsNullOrEmpty(input.GroupBy) && input.GroupBy.ToLower() != "none")
                {
                    // Rows whose group_id is NULL, such as lines with no item code, are kept but
                    // carry no Group.
                    if (dtResult.Columns.Contains("group_id") && row["group_id"] != DBNull.Value)
                    {
                        result.Group = new MCPAggregationGroupDTO
                        {
                            Id = Convert.ToString(row["group_id"]).Trim(),
                            Label = dtResult.Columns.Contains("group_label") && row["group_label"] != DBNull.Value
                                ? Convert.ToString(row["group_label"]).Trim()
                                : Convert.ToString(row["group_id"]).Trim()
                        };
                    }
                }

                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Check if metric is a currency metric.
        /// </summary>
        private bool IsCurrencyMetric(string metric)
        {
            string lower = metric?.ToLower();
            return lower == "total_amount" 
                || lower == "net_amount" 
                || lower == "outstanding_amount";
        }
    }
}
