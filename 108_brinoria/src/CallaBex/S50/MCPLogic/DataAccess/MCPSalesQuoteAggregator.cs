/*
 * Builds one SQL Server aggregation query over sales quote headers (C_PRESUV), runs it, and turns
 * each returned row into a result DTO. ExecuteAggregation reads the company and default currency
 * from global variables, and BuildAggregationQuery assembles the SQL text from helpers that turn
 * the input's metric, aggregation, date field, filters, grouping and ordering into column
 * expressions and clauses. MapResultsToDTO reads back the fixed aliases metric_value,
 * record_count, group_id and group_label. A quantity metric or an item filter switches the query
 * to the header-plus-lines join and counts distinct quote numbers; any exception yields an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    public class MCPSalesQuoteAggregator : IMCPEntityAggregator
    {
        public string EntityName => "sales_quote";

        /// <summary>
        /// resolvedFrom and resolvedTo are inclusive bounds on the chosen date column, and null
        /// leaves that side open. The result is empty when the query fails, returns no rows or
        /// throws, and is never null.
        /// </summary>
        public List<MCPAggregationResultDTO> ExecuteAggregation(MCPAggregateEntityInputDTO input, DateTime? resolvedFrom, DateTime? resolvedTo)
        {
            List<MCPAggregationResultDTO> listResults = new List<MCPAggregationResultDTO>();
            try
            {
                // The company code is trimmed and added to every WHERE clause, so results never
                // cross companies; Convert.ToString turns a null variable into an empty string.
                string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
                string defaultCurrency = Convert.ToString(EW_GLOBAL._GetVariable("wc_divisa")).Trim();

                string query = BuildAggregationQuery(input, resolvedFrom, resolvedTo, empresa);
                DataTable dtResult = new DataTable();
                // Rows are mapped only when SQLExec reports success and the table has rows;
                // otherwise the empty list from the start is returned.
                if (DB.SQLExec(query, ref dtResult, 0, false) && dtResult != null && dtResult.Rows.Count > 0)
                {
                    // If mapping throws part way through, this assignment never happens and the
                    // caller still gets the empty list, not partial results.
                    listResults = MapResultsToDTO(dtResult, input, defaultCurrency);
                }
            }
            catch (Exception)
            {
                // Degrada gracefully en listResults vacia si falla la agregacion
            }

            return listResults;
        }

        private string BuildAggregationQuery(MCPAggregateEntityInputDTO input, DateTime? resolvedFrom, DateTime? resolvedTo, string empresa)
        {
            // With an item filter the rows are quote lines, so amounts come from the line column;
            // for example total_amount becomes d.IMPORTE instead of c.TOTALDOC, because the header
            // total repeats once per joined line and SUM would multiply it.
            string metricColumn = HasItemFilter(input) ? GetLineMetricColumn(input.Metric) : GetMetricColumn(input.Metric);
            string aggregationFunction = GetAggregationFunction(input.Aggregation, metricColumn);
            string dateColumn = GetDateColumn(input.DateField);

            string groupByClause = BuildGroupByClause(input);
            string groupSelectColumns = BuildSelectGroupColumns(input);
            string whereClause = BuildWhereClause(input, resolvedFrom, resolvedTo, empresa, dateColumn);
            string orderByClause = BuildOrderByClause(input);
            // A limit becomes a SQL Server TOP n, placed right after SELECT in every branch;
            // without a limit the text is empty.
            string limitClause = input.Limit.HasValue ? $"TOP {input.Limit.Value}" : "";

            string sql;
            // Como quantity y filtro de item estan en D_PRESUV (header+linea unidos),
            // evitamos duplicar. Pero si agrupamos por totales de cabecera y pedimos quantity,
            // la tabla relacional sume doble. Para MVP aceptamos sumar stats desde maestro
            // o lineas sueltas segun sea el metric solicitado.
            bool isHeaderQuery = input.Metric?.ToLower() == "quantity" || HasItemFilter(input);

            // isHeaderQuery is true when the metric or a filter needs line columns (d.UNIDADES,
            // d.ARTICULO), and each branch then adds the D_PRESUV join. groupByClause is empty for
            // a null, empty, "none" or unrecognized GroupBy, so any unknown grouping runs this
            // ungrouped query.
            if (string.IsNullOrEmpty(groupByClause) || input.GroupBy?.ToLower() == "none")
            {
                // Sin agrupacion
                if (isHeaderQuery)
                {
                    // The LEFT JOIN keeps quotes that have no lines, whose d columns are NULL and
                    // ignored by SUM and AVG. COUNT(DISTINCT c.NUMERO) counts quotes, not joined
                    // line rows.
                    sql = $@"
                    SELECT {limitClause}
                        {aggregationFunction} AS metric_value,
                        COUNT(DISTINCT c.NUMERO) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PRESUV")} c
                    LEFT JOIN {DB.SQLDatabase("GESTION", "D_PRESUV")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA
                    WHERE 1=1
                    {whereClause}";
                }
                else
                {
                    // Header-only form: each row is one quote, so COUNT(*) is the number of quotes
                    // matching the filters.
                    sql = $@"
                    SELECT {limitClause}
                        {aggregationFunction} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PRESUV")} c
                    WHERE 1=1
                    {whereClause}";
                }
            }
            else
            {
                // Agrupado por tiempo u otro campo
                if (input.GroupBy?.ToLower() == "time")
                {
                    // The same bucket text is the id, the label and the GROUP BY key, so SELECT
                    // and GROUP BY stay consistent. A monthly bucket is a yyyy-MM string that
                    // sorts in date order.
                    string bucket = GetTimeBucketExpression(input.TimeGranularity, dateColumn);
                    if (isHeaderQuery)
                    {
                        sql = $@"
                    SELECT {limitClause}
                        {bucket} AS group_id,
                        {bucket} AS group_label,
                        {aggregationFunction} AS metric_value,
                        COUNT(DISTINCT c.NUMERO) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PRESUV")} c
                    LEFT JOIN {DB.SQLDatabase("GESTION", "D_PRESUV")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA
                    WHERE 1=1
                    {whereClause}
                    GROUP BY {bucket}
                    {orderByClause}";
                    }
                    else
                    {
                        sql = $@"
                    SELECT {limitClause}
                        {bucket} AS group_id,
                        {bucket} AS group_label,
                        {aggregationFunction} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PRESUV")} c
                    WHERE 1=1
                    {whereClause}
                    GROUP BY {bucket}
                    {orderByClause}";
                    }
                }
                else if (input.GroupBy?.ToLower() == "customer")
                {
                    // The label falls back to the customer code when no CLIENTES row matches.
                    // cl.NOMBRE is in GROUP BY so it can be selected.
                    if (isHeaderQuery)
                    {
                        sql = $@"
                    SELECT {limitClause}
                        c.CLIENTE AS group_id,
                        ISNULL(cl.NOMBRE, c.CLIENTE) AS group_label,
                        {aggregationFunction} AS metric_value,
                        COUNT(DISTINCT c.NUMERO) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PRESUV")} c
                    LEFT JOIN {DB.SQLDatabase("GESTION", "D_PRESUV")} d 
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
                        sql = $@"
                    SELECT {limitClause}
                        c.CLIENTE AS group_id,
                        ISNULL(cl.NOMBRE, c.CLIENTE) AS group_label,
                        {aggregationFunction} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PRESUV")} c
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
                    // Item grouping always works on lines. The INNER JOIN drops quotes without
                    // lines, and the metric is recomputed from the line column whatever
                    // isHeaderQuery says. COUNT(*) therefore counts quote lines per item, not
                    // quotes.
                    sql = $@"
                    SELECT {limitClause}
                        d.ARTICULO AS group_id,
                        ISNULL(a.NOMBRE, d.ARTICULO) AS group_label,
                        {GetAggregationFunction(input.Aggregation, GetLineMetricColumn(input.Metric))} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "D_PRESUV")} d
                    INNER JOIN {DB.SQLDatabase("GESTION", "C_PRESUV")} c 
                        ON d.EMPRESA = c.EMPRESA AND d.NUMERO = c.NUMERO AND d.LETRA = c.LETRA
                    LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} a 
                        ON d.ARTICULO = a.CODIGO
                    WHERE 1=1
                    {whereClause}
                    GROUP BY d.ARTICULO, a.NOMBRE
                    {orderByClause}";
                }
                else if (input.GroupBy?.ToLower() == "status")
                {
                    // The line join is added only when the metric or a filter refers to d, so
                    // whereClause still resolves; statusCount switches to distinct quote numbers
                    // for the same reason.
                    string statusLineJoin = isHeaderQuery
                        ? $@"LEFT JOIN {DB.SQLDatabase("GESTION", "D_PRESUV")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA"
                        : "";
                    string statusCount = isHeaderQuery ? "COUNT(DISTINCT c.NUMERO)" : "COUNT(*)";
                    // CANCELADO is checked first, so a quote flagged both cancelled and
                    // transferred is labelled rejected; NULL flags fall through to draft. The
                    // grouping is on the raw flag pair and the label is derived from it.
                    sql = $@"
                    SELECT {limitClause}
                        CASE 
                            WHEN c.CANCELADO = 1 THEN 'rejected'
                            WHEN c.TRASPASADO = 1 THEN 'accepted'
                            ELSE 'draft'
                        END AS group_id,
                        CASE 
                            WHEN c.CANCELADO = 1 THEN 'Rejected'
                            WHEN c.TRASPASADO = 1 THEN 'Accepted'
                            ELSE 'Draft'
                        END AS group_label,
                        {aggregationFunction} AS metric_value,
                        {statusCount} AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PRESUV")} c
                    {statusLineJoin}
                    WHERE 1=1
                    {whereClause}
                    GROUP BY c.CANCELADO, c.TRASPASADO
                    {orderByClause}";
                }
                else
                {
                    sql = $@"
                    SELECT {limitClause}
                        {aggregationFunction} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {DB.SQLDatabase("GESTION", "C_PRESUV")} c
                    WHERE 1=1
                    {whereClause}";
                }
            }

            return sql;
        }

        /// <summary>
        /// Header-level metric columns. total_amount, net_amount and any unknown or null metric all
        /// map to c.TOTALDOC. quantity maps to a line column, which works because a quantity metric
        /// always sets isHeaderQuery and adds the D_PRESUV join.
        /// </summary>
        private string GetMetricColumn(string metric)
        {
            switch (metric?.ToLower())
            {
                case "total_amount": return "c.TOTALDOC";
                case "net_amount": return "c.TOTALDOC";
                case "quantity": return "d.UNIDADES";
                default: return "c.TOTALDOC";
            }
        }

        /// <summary>
        /// Line-level metric columns, used with an item filter or item grouping; anything other
        /// than quantity maps to d.IMPORTE.
        /// </summary>
        private string GetLineMetricColumn(string metric)
        {
            switch (metric?.ToLower())
            {
                case "total_amount": return "d.IMPORTE";
                case "net_amount": return "d.IMPORTE";
                case "quantity": return "d.UNIDADES";
                default: return "d.IMPORTE";
            }
        }

        /// <summary>
        /// count ignores the column and gives COUNT(*), which in joined queries counts line rows
        /// while record_count counts distinct quotes. A null or unknown aggregation falls back to
        /// SUM.
        /// </summary>
        private string GetAggregationFunction(string aggregation, string column)
        {
            switch (aggregation?.ToLower())
            {
                case "sum": return $"SUM({column})";
                case "avg": return $"AVG({column})";
                case "count": return $"COUNT(*)";
                case "min": return $"MIN({column})";
                case "max": return $"MAX({column})";
                default: return $"SUM({column})";
            }
        }

        /// <summary>
        /// The chosen column drives both the date range filter and the time bucket; expiry_date
        /// maps to c.ENTREGA and anything else to c.FECHA.
        /// </summary>
        private string GetDateColumn(string dateField)
        {
            switch (dateField?.ToLower())
            {
                case "date": return "c.FECHA";
                case "expiry_date": return "c.ENTREGA";
                default: return "c.FECHA";
            }
        }

        /// <summary>
        /// Every condition starts with AND because it is appended after WHERE 1=1, and conditions
        /// are joined with newlines. The company condition is always present, so the result is
        /// never empty.
        /// </summary>
        private string BuildWhereClause(MCPAggregateEntityInputDTO input, DateTime? resolvedFrom, DateTime? resolvedTo, string empresa, string dateColumn)
        {
            List<string> wheres = new List<string>();
            wheres.Add($"AND c.EMPRESA = {DB.SQLString(empresa)}");

            if (resolvedFrom.HasValue)
            {
                wheres.Add($"AND {dateColumn} >= {DB.SQLString(resolvedFrom.Value)}");
            }
            if (resolvedTo.HasValue)
            {
                wheres.Add($"AND {dateColumn} <= {DB.SQLString(resolvedTo.Value)}");
            }

            // Filters whose field or operator is not recognised return an empty condition and are
            // skipped without raising an error.
            if (input.Filters != null && input.Filters.Count > 0)
            {
                foreach (MCPAggregationFilterDTO f in input.Filters)
                {
                    string condition = BuildFilterCondition(f);
                    if (!string.IsNullOrEmpty(condition))
                    {
                        wheres.Add($"AND {condition}");
                    }
                }
            }

            return string.Join(Environment.NewLine, wheres);
        }

        /// <summary>
        /// The filter value is turned into a string, and a null value becomes an empty string
        /// before it reaches DB.SQLString. status maps to the raw c.CANCELADO flag, so the compared
        /// value must be the flag, not a status word.
        /// </summary>
        private string BuildFilterCondition(MCPAggregationFilterDTO filter)
        {
            string col = MapFilterFieldToColumn(filter.Field);
            if (string.IsNullOrEmpty(col))
            {
                return string.Empty;
            }

            string val = filter.Value?.ToString() ?? "";
            switch (filter.Operator?.ToLower())
            {
                case "eq": return $"{col} = {DB.SQLString(val)}";
                case "neq": return $"{col} <> {DB.SQLString(val)}";
                case "gt": return $"{col} > {DB.SQLString(val)}";
                case "gte": return $"{col} >= {DB.SQLString(val)}";
                case "lt": return $"{col} < {DB.SQLString(val)}";
                case "lte": return $"{col} <= {DB.SQLString(val)}";
                // For "in", the value is a comma-separated list that BuildInList expands into
                // quoted literals.
                case "in": return $"{col} IN ({BuildInList(val)})";
                case "between": return string.Empty;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Each item is trimmed of spaces and then of single quotes before DB.SQLString; for
        /// example "A, 'B'" gives two literals for A and B. An empty value gives one empty literal.
        /// </summary>
        private string BuildInList(string val)
        {
            List<string> items = new List<string>();
            foreach (string item in val.Split(','))
            {
                items.Add(DB.SQLString(item.Trim().Trim('\'')));
            }
            return string.Join(", ", items);
        }

        /// <summary>
        /// Both dotted and underscore spellings are accepted. Item filters refer to the d alias,
        /// which is why HasItemFilter forces the line join; any other field returns null and the
        /// filter is dropped.
        /// </summary>
        private string MapFilterFieldToColumn(string field)
        {
            switch (field?.ToLower())
            {
                case "customer.id":
                case "customer_id":
                    return "c.CLIENTE";
                case "status":
                    return "c.CANCELADO";
                case "item.id":
                case "item_id":
                    return "d.ARTICULO";
                default: return null;
            }
        }

        /// <summary>
        /// A null or empty filter list returns false. A single item filter is enough to make the
        /// query line-based, both for the metric column and for the join.
        /// </summary>
        private bool HasItemFilter(MCPAggregateEntityInputDTO input)
        {
            if (input.Filters == null || input.Filters.Count == 0) return false;
            foreach (var f in input.Filters)
            {
                string field = f.Field?.ToLower();
                if (field == "item.id" || field == "item_id") return true;
            }
            return false;
        }

        /// <summary>
        /// In BuildAggregationQuery the result is only tested for emptiness to choose between the
        /// grouped and ungrouped paths; each grouped branch writes its own GROUP BY text.
        /// </summary>
        private string BuildGroupByClause(MCPAggregateEntityInputDTO input)
        {
            if (string.IsNullOrEmpty(input.GroupBy) || input.GroupBy.ToLower() == "none")
            {
                return string.Empty;
            }

            switch (input.GroupBy.ToLower())
            {
                case "time":
                    return GetTimeBucketExpression(input.TimeGranularity, GetDateColumn(input.DateField));
                case "customer":
                    return "c.CLIENTE";
                case "item":
                    return "d.ARTICULO";
                case "status":
                    return "c.CANCELADO, c.TRASPASADO";
                default: return string.Empty;
            }
        }

        private string BuildSelectGroupColumns(MCPAggregateEntityInputDTO input)
        {
            if (string.IsNullOrEmpty(input.GroupBy) || input.GroupBy.ToLower() == "none")
            {
                return string.Empty;
            }

            switch (input.GroupBy.ToLower())
            {
                case "time":
                    string expr = GetTimeBucketExpression(input.TimeGranularity, GetDateColumn(input.DateField));
                    return $"{expr} AS group_id, {expr} AS group_label,";
                case "customer":
                    return "c.CLIENTE AS group_id, c.CLIENTE AS group_label,";
                case "item":
                    return "d.ARTICULO AS group_id, d.ARTICULO AS group_label,";
                case "status":
                    return "c.CANCELADO AS group_id, c.CANCELADO AS group_label,";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Buckets are strings, so grouping and ordering work on text. Day uses style 120 cut to 10
        /// characters (yyyy-MM-dd) and month cuts it to 7 (yyyy-MM). Week zero-pads DATEPART(WEEK),
        /// so week 5 gives year + "-W05"; quarter gives year + "-Q3" for the third quarter. Unknown
        /// granularity falls back to month.
        /// </summary>
        private string GetTimeBucketExpression(string granularity, string dateColumn)
        {
            switch (granularity?.ToLower())
            {
                case "day": return $"CONVERT(VARCHAR(10), {dateColumn}, 120)";
                case "week": return $"CONVERT(VARCHAR(4), YEAR({dateColumn})) + '-W' + RIGHT('0' + CONVERT(VARCHAR(2), DATEPART(WEEK, {dateColumn})), 2)";
                case "month": return $"CONVERT(VARCHAR(7), {dateColumn}, 120)";
                case "quarter": return $"CONVERT(VARCHAR(4), YEAR({dateColumn})) + '-Q' + CONVERT(VARCHAR(1), DATEPART(QUARTER, {dateColumn}))";
                case "year": return $"CONVERT(VARCHAR(4), YEAR({dateColumn}))";
                default: return $"CONVERT(VARCHAR(7), {dateColumn}, 120)";
            }
        }

        /// <summary>
        /// Without an order field, time groups are sorted ascending by bucket text, which is
        /// chronological for these formats, and other groupings get no ORDER BY. The direction is
        /// DESC only for "desc", and an unknown field orders by metric_value. SQL Server allows the
        /// SELECT aliases here.
        /// </summary>
        private string BuildOrderByClause(MCPAggregateEntityInputDTO input)
        {
            if (string.IsNullOrEmpty(input.OrderByField))
            {
                if (input.GroupBy?.ToLower() == "time")
                {
                    return "ORDER BY group_id ASC";
                }
                return string.Empty;
            }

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
                default: return $"ORDER BY metric_value {direction}";
            }
        }

        /// <summary>
        /// A NULL metric, for example SUM over a quote with no lines, becomes 0, and a NULL count
        /// becomes 0. A currency code is attached only for amount metrics.
        /// </summary>
        private List<MCPAggregationResultDTO> MapResultsToDTO(DataTable dtResult, MCPAggregateEntityInputDTO input, string defaultCurrency)
        {
            List<MCPAggregationResultDTO> listResults = new List<MCPAggregationResultDTO>();
            foreach (DataRow row in dtResult.Rows)
            {
                MCPAggregationResultDTO result = new MCPAggregationResultDTO
                {
                    MetricValue = row["metric_value"] != DBNull.Value ? Convert.ToDecimal(row["metric_value"]) : 0m,
                    Count = row["record_count"] != DBNull.Value ? Convert.ToInt32(row["record_count"]) : 0,
                    CurrencyCode = IsCurrencyMetric(input.Metric) ? defaultCurrency : null
                };

                // An ungrouped query has no group_id column, so the Columns.Contains check also
                // covers an unrecognised GroupBy that ran the ungrouped SQL. Rows with a NULL
                // group_id get no Group, and the label falls back to the id.
                if (!string.IsNullOrEmpty(input.GroupBy) && input.GroupBy.ToLower() != "none" && dtResult.Columns.Contains("group_id") && row["group_id"] != DBNull.Value)
                {
                    result.Group = new MCPAggregationGroupDTO
                    {
                        Id = Convert.ToString(row["group_id"]).Trim(),
                        Label = (dtResult.Columns.Contains("group_label") && row["group_label"] != DBNull.Value)
                                ? Convert.ToString(row["group_label"]).Trim()
                                : Convert.ToString(row["group_id"]).Trim()
                    };
                }

                listResults.Add(result);
            }
            return listResults;
        }

        /// <summary>
        /// Only an explicit total_amount or net_amount counts as currency. A null or unknown metric
        /// still sums c.TOTALDOC but gets no currency code.
        /// </summary>
        private bool IsCurrencyMetric(string metric)
        {
            string m = metric?.ToLower();
            if (m == "total_amount" || m == "net_amount")
            {
                return true;
            }
            return false;
        }
    }
}
