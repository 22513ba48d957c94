/*
 * Turns a sales-order aggregation request into one SQL Server query over the order header table
 * C_PEDIVE, runs it, and maps the rows into result DTOs. ExecuteAggregation reads the company and
 * currency from global variables. BuildAggregationQuery assembles the statement from small helpers
 * that turn request words (metric, aggregation, date field, grouping, granularity, filters,
 * ordering) into column expressions and clauses. MapResultsToDTO reads back the fixed aliases
 * metric_value, record_count, group_id and group_label. The line table D_PEDIVE is joined only for
 * a quantity metric, an item filter or item grouping, and CLIENTES or ARTICULO only to supply
 * group labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Agregador para sales_order
    /// </summary>
    public class MCPSalesOrderAggregator : IMCPEntityAggregator
    {
        /// <summary>
        /// Entity key returned to callers of the IMCPEntityAggregator interface; the value is a
        /// fixed constant.
        /// </summary>
        public string EntityName => "sales_order";

        /// <summary>
        /// Returns one result per row of the query: a single row when ungrouped, one per bucket,
        /// customer or item when grouped, and an empty list when nothing comes back.
        /// </summary>
        public List<MCPAggregationResultDTO> ExecuteAggregation(MCPAggregateEntityInputDTO input, DateTime? resolvedFrom, DateTime? resolvedTo)
        {
            var results = new List<MCPAggregationResultDTO>();

            try
            {
                // Both values are trimmed. The company code feeds the mandatory company filter of
                // every query, and the currency is only attached to amount metrics.
                string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
                string defaultCurrency = Convert.ToString(EW_GLOBAL._GetVariable("wc_divisa")).Trim();

                string query = BuildAggregationQuery(input, resolvedFrom, resolvedTo, empresa);

                DataTable dtResult = new DataTable();
                // The DataTable is filled by reference. Mapping runs only if the call reports
                // success and at least one row exists; otherwise the empty list stays.
                if (DB.SQLExec(query, ref dtResult, 0, false) && dtResult != null && dtResult.Rows.Count > 0)
                {
                    results = MapResultsToDTO(dtResult, input, defaultCurrency);
                }
            }
            catch (Exception)
            {
            }

            // An empty list is returned alike for no data, a failed statement or any exception
            // thrown above, so callers cannot tell these cases apart.
            return results;
        }

        private string BuildAggregationQuery(MCPAggregateEntityInputDTO input, DateTime? resolvedFrom, DateTime? resolvedTo, string empresa)
        {
            // This header-level metric and its aggregate serve only the templates without the line
            // join; the join templates call GetLineMetricColumn instead.
            string metricColumn = GetMetricColumn(input.Metric);
            string aggregationFunction = GetAggregationFunction(input.Aggregation, metricColumn);
            string dateColumn = GetDateColumn(input.DateField);
            
            string groupByClause = BuildGroupByClause(input);
            string selectGroupColumns = BuildSelectGroupColumns(input);
            string whereClause = BuildWhereClause(input, resolvedFrom, resolvedTo, empresa, dateColumn);
            string orderByClause = BuildOrderByClause(input);
            // TOP n is applied after ORDER BY, so with ordering by metric_value desc and Limit 5
            // the query returns the five largest groups.
            string limitClause = input.Limit.HasValue ? $"TOP {input.Limit.Value}" : "";

            string query;

            // Determinar si necesitamos join con líneas
            bool needsLineJoin = (input.Metric?.ToLower() == "quantity") || HasItemFilter(input);

            // GroupBy null, empty, "none" or an unrecognised name all give an empty group-by
            // clause and the ungrouped form. A quantity metric or any item filter sets the
            // line-join flag, because both refer to d columns.
            if (string.IsNullOrEmpty(groupByClause) || input.GroupBy?.ToLower() == "none")
            {
                // Agregado sin agrupación
                if (needsLineJoin)
                {
                    // With the LEFT JOIN each order appears once per line, so the metric uses line
                    // columns and COUNT(DISTINCT c.NUMERO) counts orders. An order with no lines
                    // still contributes one row whose d columns are null and are skipped by SUM,
                    // AVG, MIN and MAX.
                    query = $@"
                    SELECT {limitClause}
                        {GetAggregationFunction(input.Aggregation, GetLineMetricColumn(input.Metric))} AS metric_value,
                        COUNT(DISTINCT c.NUMERO) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PEDIVE")} c
                    LEFT JOIN {DB.SQLDatabase("GESTION", "D_PEDIVE")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA
                    WHERE 1=1
                    {whereClause}";
                }
                else
                {
                    // Without the join there is one row per order, so COUNT(*) is the number of
                    // orders and the metric works on header totals.
                    query = $@"
                    SELECT {limitClause}
                        {aggregationFunction} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PEDIVE")} c
                    WHERE 1=1
                    {whereClause}";
                }
            }
            else
            {
                // Agregado con agrupación - buildar según el grupo
                if (input.GroupBy?.ToLower() == "time")
                {
                    // The same bucket string serves as id, label and GROUP BY expression. The
                    // SELECT and GROUP BY text must stay identical for SQL Server to accept the
                    // grouped column.
                    string timeBucket = GetTimeBucketExpression(input.TimeGranularity, dateColumn);
                    if (needsLineJoin)
                    {
                        // With the line join, every header row repeats once per line, so the metric
                        // uses line columns (d.IMPORTE, d.UNIDADES); record_count uses
                        // COUNT(DISTINCT c.NUMERO) to count orders rather than lines.
                        query = $@"
                        SELECT {limitClause}
                            {timeBucket} AS group_id,
                            {timeBucket} AS group_label,
                            {GetAggregationFunction(input.Aggregation, GetLineMetricColumn(input.Metric))} AS metric_value,
                            COUNT(DISTINCT c.NUMERO) AS record_count
                        FROM {DB.SQLDatabase("GESTION", "C_PEDIVE")} c
                        LEFT JOIN {DB.SQLDatabase("GESTION", "D_PEDIVE")} d 
                            ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA
                        WHERE 1=1
                        {whereClause}
                        GROUP BY {timeBucket}
                        {orderByClause}";
                    }
                    else
                    {
                        // Header-only form of the time series: each order lands in exactly one
                        // bucket, and record_count counts orders per bucket.
                        query = $@"
                        SELECT {limitClause}
                            {timeBucket} AS group_id,
                            {timeBucket} AS group_label,
                            {aggregationFunction} AS metric_value,
                            COUNT(*) AS record_count
                        FROM {DB.SQLDatabase("GESTION", "C_PEDIVE")} c
                        WHERE 1=1
                        {whereClause}
                        GROUP BY {timeBucket}
                        {orderByClause}";
                    }
                }
                else if (input.GroupBy?.ToLower() == "customer")
                {
                    // NOMBRE is listed in GROUP BY because it is selected. ISNULL makes the label
                    // fall back to the customer code when no CLIENTES row matches.
                    if (needsLineJoin)
                    {
                        query = $@"
                        SELECT {limitClause}
                            c.CLIENTE AS group_id,
                            ISNULL(cl.NOMBRE, c.CLIENTE) AS group_label,
                            {GetAggregationFunction(input.Aggregation, GetLineMetricColumn(input.Metric))} AS metric_value,
                            COUNT(DISTINCT c.NUMERO) AS record_count
                        FROM {DB.SQLDatabase("GESTION", "C_PEDIVE")} c
                        LEFT JOIN {DB.SQLDatabase("GESTION", "D_PEDIVE")} d 
                            ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA
                        LEFT JOIN {DB.SQLDatabase("GESTION", "CLIENTES")} cl 
                            ON c.CLIENTE = cl.CODIGO
                        WHERE 1=1
                        {whereClause}
                        GROUP BY c.CLIENTE, cl.NOMBRE
                        {orderByClause}";
                    }
                    else
                    {
                        // Header-only customer grouping: one row per order, so COUNT(*) is the
                        // order count per customer.
                        query = $@"
                        SELECT {limitClause}
                            c.CLIENTE AS group_id,
                            ISNULL(cl.NOMBRE, c.CLIENTE) AS group_label,
                            {aggregationFunction} AS metric_value,
                            COUNT(*) AS record_count
                        FROM {DB.SQLDatabase("GESTION", "C_PEDIVE")} c
                        LEFT JOIN {DB.SQLDatabase("GESTION", "CLIENTES")} cl 
                            ON c.CLIENTE = cl.CODIGO
                        WHERE 1=1
                        {whereClause}
                        GROUP BY c.CLIENTE, cl.NOMBRE
                        {orderByClause}";
                    }
                }
                else if (input.GroupBy?.ToLower() == "item")
                {
                    // Item grouping starts from lines and INNER JOINs the header, so lines without
                    // a header are left out and the c columns used by the WHERE clause are
                    // present. COUNT(*) here counts lines per item, not orders.
                    query = $@"
                    SELECT {limitClause}
                        d.ARTICULO AS group_id,
                        ISNULL(a.NOMBRE, d.ARTICULO) AS group_label,
                        {GetAggregationFunction(input.Aggregation, GetLineMetricColumn(input.Metric))} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "D_PEDIVE")} d
                    INNER JOIN {DB.SQLDatabase("GESTION", "C_PEDIVE")} c 
                        ON d.EMPRESA = c.EMPRESA AND d.NUMERO = c.NUMERO AND d.LETRA = c.LETRA
                    LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} a 
                        ON d.ARTICULO = a.CODIGO
                    WHERE 1=1
                    {whereClause}
                    GROUP BY d.ARTICULO, a.NOMBRE
                    {orderByClause}";
                }
                else
                {
                    // Fallback sin agrupación
                    query = $@"
                    SELECT {limitClause}
                        {aggregationFunction} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PEDIVE")} c
                    WHERE 1=1
                    {whereClause}";
                }
            }

            // The statement is returned as text; all literal values in it come from DB.SQLString
            // or the numeric limit.
            return query;
        }

        /// <summary>
        /// Header column for the metric. Anything not listed, including null, falls back to the
        /// document total c.TOTALDOC.
        /// </summary>
        private string GetMetricColumn(string metric)
        {
            switch (metric?.ToLower())
            {
                case "total_amount":
                    return "c.TOTALDOC";
                case "net_amount":
                    return "c.TOTALDOC"; // Aproximación - netAmount requiere cálculo complejo
                case "quantity":
                    return "d.UNIDADES";
                default:
                    return "c.TOTALDOC";
            }
        }

        /// <summary>
        /// Line-level columns for queries that join D_PEDIVE. Summing header totals there would
        /// repeat each total once per line; unknown metrics default to d.IMPORTE.
        /// </summary>
        private string GetLineMetricColumn(string metric)
        {
            switch (metric?.ToLower())
            {
                case "total_amount":
                    return "d.IMPORTE";
                case "net_amount":
                    return "d.IMPORTE";
                case "quantity":
                    return "d.UNIDADES";
                default:
                    return "d.IMPORTE";
            }
        }

        /// <summary>
        /// Wraps the column in the chosen aggregate; for example ("avg", "d.IMPORTE") gives
        /// AVG(d.IMPORTE). Count ignores the column and gives COUNT(*), which in join queries
        /// counts joined rows. Unknown or null names give SUM.
        /// </summary>
        private string GetAggregationFunction(string aggregation, string column)
        {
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
        /// Date column used by both the range filter and the time buckets; anything other than
        /// delivery_date selects the order date c.FECHA.
        /// </summary>
        private string GetDateColumn(string dateField)
        {
            switch (dateField?.ToLower())
            {
                case "date":
                    return "c.FECHA";
                case "delivery_date":
                    return "c.ENTREGA";
                default:
                    return "c.FECHA";
            }
        }

        /// <summary>
        /// Every condition starts with AND so the lines can follow the templates' WHERE 1=1. The
        /// company filter is always present, and both date bounds are inclusive, so From and To
        /// alike give FECHA &gt;= x AND FECHA &lt;= y.
        /// </summary>
        private string BuildWhereClause(MCPAggregateEntityInputDTO input, DateTime? resolvedFrom, DateTime? resolvedTo, string empresa, string dateColumn)
        {
            var conditions = new List<string>();

            // Filtro base de empresa
            conditions.Add($"AND c.EMPRESA = {DB.SQLString(empresa)}");

            // Filtro de rango de fechas
            if (resolvedFrom.HasValue)
            {
                conditions.Add($"AND {dateColumn} >= {DB.SQLString(resolvedFrom.Value)}");
            }
            if (resolvedTo.HasValue)
            {
                conditions.Add($"AND {dateColumn} <= {DB.SQLString(resolvedTo.Value)}");
            }

            // Filtros adicionales
            if (input.Filters != null && input.Filters.Count > 0)
            {
                foreach (var filter in input.Filters)
                {
                    string filterCondition = BuildFilterCondition(filter);
                    if (!string.IsNullOrEmpty(filterCondition))
                    {
                        conditions.Add($"AND {filterCondition}");
                    }
                }
            }

            return string.Join(Environment.NewLine, conditions);
        }

        /// <summary>
        /// Builds one condition without its leading AND. An unmapped field or unsupported operator
        /// returns an empty string, which the caller skips, so that filter is silently ignored.
        /// </summary>
        private string BuildFilterCondition(MCPAggregationFilterDTO filter)
        {
            string column = MapFilterFieldToColumn(filter.Field);
            if (string.IsNullOrEmpty(column))
                return string.Empty;

            // Whatever type the value has is compared through its string form, and a null value
            // becomes an empty string.
            string value = filter.Value?.ToString() ?? "";
            
            switch (filter.Operator?.ToLower())
            {
                case "eq":
                    return $"{column} = {DB.SQLString(value)}";
                case "neq":
                    return $"{column} <> {DB.SQLString(value)}";
                case "gt":
                    return $"{column} > {DB.SQLString(value)}";
                case "gte":
                    return $"{column} >= {DB.SQLString(value)}";
                case "lt":
                    return $"{column} < {DB.SQLString(value)}";
                case "lte":
                    return $"{column} <= {DB.SQLString(value)}";
                // The value is split on commas and each trimmed part is passed through
                // DB.SQLString, so "A, B" gives column IN (A', B') with two quoted items.
                case "in":
                    // Asume que el valor es un string separado por comas
                    return $"{column} IN ({string.Join(", ", value.Split(',').Select(v => DB.SQLString(v.Trim())))})";
                // Produces no condition, exactly like an unknown operator, so the query is not
                // restricted on that field.
                case "between":
                    return string.Empty; // Simplificado
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only customer, status and item fields are filterable. Item fields map to d.ARTICULO,
        /// which exists only when D_PEDIVE is joined; HasItemFilter forces that join.
        /// </summary>
        private string MapFilterFieldToColumn(string field)
        {
            switch (field?.ToLower())
            {
                case "customer.id":
                case "customer_id":
                    return "c.CLIENTE";
                case "status":
                    return "c.ESTADO";
                case "item.id":
                case "item_id":
                    return "d.ARTICULO";
                default:
                    return null;
            }
        }

        /// <summary>
        /// True as soon as any filter names item.id or item_id, compared in lower case; null or
        /// empty filter lists give false.
        /// </summary>
        private bool HasItemFilter(MCPAggregateEntityInputDTO input)
        {
            if (input.Filters == null || input.Filters.Count == 0)
                return false;
            
            foreach (var filter in input.Filters)
            {
                string f = filter.Field?.ToLower();
                if (f == "item.id" || f == "item_id")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the grouping expression for time, customer or item. An empty result for none or
        /// an unrecognised name is what sends BuildAggregationQuery to the ungrouped form.
        /// </summary>
        private string BuildGroupByClause(MCPAggregateEntityInputDTO input)
        {
            if (string.IsNullOrEmpty(input.GroupBy) || input.GroupBy.ToLower() == "none")
                return string.Empty;

            switch (input.GroupBy.ToLower())
            {
                case "time":
                    return GetTimeBucketExpression(input.TimeGranularity, GetDateColumn(input.DateField));
                case "customer":
                    return "c.CLIENTE";
                case "item":
                    return "d.ARTICULO";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Select fragment for the group columns, ending in a comma so it can come just before the
        /// metric column; empty when not grouping.
        /// </summary>
        private string BuildSelectGroupColumns(MCPAggregateEntityInputDTO input)
        {
            if (string.IsNullOrEmpty(input.GroupBy) || input.GroupBy.ToLower() == "none")
                return string.Empty;

            switch (input.GroupBy.ToLower())
            {
                case "time":
                    string timeBucket = GetTimeBucketExpression(input.TimeGranularity, GetDateColumn(input.DateField));
                    return $"{timeBucket} AS group_id, {timeBucket} AS group_label,";
                case "customer":
                    return "c.CLIENTE AS group_id, c.CLIENTE AS group_label,"; // Para clientes simplificamos
                case "item":
                    return "d.ARTICULO AS group_id, d.ARTICULO AS group_label,"; // Para items simplificamos
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Bucket labels sort in date order because every part is zero-padded or fixed width. Day
        /// gives yyyy-mm-dd (style 120 cut to 10 characters), month yyyy-mm, quarter yyyy-Q3, year
        /// yyyy. Week joins the year with DATEPART(WEEK), so week 7 becomes yyyy-W07 through
        /// RIGHT('0' + '7', 2).
        /// </summary>
        private string GetTimeBucketExpression(string granularity, string dateColumn)
        {
            switch (granularity?.ToLower())
            {
                case "day":
                    return $"CONVERT(VARCHAR(10), {dateColumn}, 120)";
                case "week":
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn})) + '-W' + RIGHT('0' + CONVERT(VARCHAR(2), DATEPART(WEEK, {dateColumn})), 2)";
                case "month":
                    return $"CONVERT(VARCHAR(7), {dateColumn}, 120)";
                case "quarter":
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn})) + '-Q' + CONVERT(VARCHAR(1), DATEPART(QUARTER, {dateColumn}))";
                case "year":
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn}))";
                default:
                    return $"CONVERT(VARCHAR(7), {dateColumn}, 120)"; // Default month
            }
        }

        /// <summary>
        /// Without an order field only time series get a default order, ascending by bucket label,
        /// which is chronological; other groupings come back in whatever order SQL Server returns.
        /// </summary>
        private string BuildOrderByClause(MCPAggregateEntityInputDTO input)
        {
            if (string.IsNullOrEmpty(input.OrderByField))
            {
                // Default ordering for time series
                if (input.GroupBy?.ToLower() == "time")
                    return "ORDER BY group_id ASC";
                return string.Empty;
            }

            // Any direction other than desc, including null, sorts ascending.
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
                    // Unknown order fields sort by the metric, so such a request still orders by
                    // value.
                    return $"ORDER BY metric_value {direction}";
            }
        }

        /// <summary>
        /// Null aggregates, such as SUM over only null line columns, become 0, and a null count
        /// becomes 0. Currency is attached only to amount metrics, so quantity results carry a null
        /// currency.
        /// </summary>
        private List<MCPAggregationResultDTO> MapResultsToDTO(DataTable dtResult, MCPAggregateEntityInputDTO input, string defaultCurrency)
        {
            var results = new List<MCPAggregationResultDTO>();

            foreach (DataRow row in dtResult.Rows)
            {
                var result = new MCPAggregationResultDTO
                {
                    MetricValue = row["metric_value"] != DBNull.Value ? Convert.ToDecimal(row["metric_value"]) : 0,
                    Count = row["record_count"] != DBNull.Value ? Convert.ToInt32(row["record_count"]) : 0,
                    CurrencyCode = IsCurrencyMetric(input.Metric) ? defaultCurrency : null
                };

                // Agregar información de grupo si aplica
                if (!string.IsNullOrEmpty(input.GroupBy) && input.GroupBy.ToLower() != "none" && dtResult.Columns.Contains("group_id") && row["group_id"] != DBNull.Value)
                {
                    // A group is attached only when grouping was requested, the column exists and
                    // its value is not null. The label falls back to the trimmed id when
                    // group_label is missing or null.
                    result.Group = new MCPAggregationGroupDTO
                    {
                        Id = Convert.ToString(row["group_id"]).Trim(),
                        Label = dtResult.Columns.Contains("group_label") && row["group_label"] != DBNull.Value 
                            ? Convert.ToString(row["group_label"]).Trim() 
                            : Convert.ToString(row["group_id"]).Trim()
                    };
                }

                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Only the two amount metrics count as currency values; quantity, null and unknown metrics
        /// do not.
        /// </summary>
        private bool IsCurrencyMetric(string metric)
        {
            string m = metric?.ToLower();
            return m == "total_amount" || m == "net_amount";
        }
    }
}
