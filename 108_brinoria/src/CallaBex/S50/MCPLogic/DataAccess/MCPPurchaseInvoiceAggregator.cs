/*
 * Builds one SQL Server aggregate query over purchase-invoice headers (C_ALBCOM), optionally
 * joined to their lines (D_ALBCOM), runs it, and turns each result row into an
 * MCPAggregationResultDTO. ExecuteAggregation reads the company and currency from global variables
 * and hands the input to BuildAggregationQuery. That method picks SQL fragments for metric,
 * aggregate, date bucket, filters and ordering, then picks a query template by grouping mode and
 * by whether line columns are needed. MapResultsToDTO reads the fixed aliases metric_value,
 * record_count, group_id and group_label, so every template must produce them. Any failure yields
 * an empty list rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Agregador para facturas de compra (GESTION.C_ALBCOM).
    /// </summary>
    public class MCPPurchaseInvoiceAggregator : IMCPEntityAggregator
    {
        public string EntityName => "purchase_invoice";

        /// <summary>
        /// Returns an empty list when the query call reports failure, returns no rows, or anything
        /// throws, because the catch block discards every exception. resolvedFrom and resolvedTo
        /// are inclusive bounds on the invoice date, and either may be null to leave that side
        /// open.
        /// </summary>
        public List<MCPAggregationResultDTO> ExecuteAggregation(
            MCPAggregateEntityInputDTO input,
            DateTime? resolvedFrom,
            DateTime? resolvedTo)
        {
            var results = new List<MCPAggregationResultDTO>();

            try
            {
                // The company code drives the mandatory EMPRESA condition. The currency is only
                // attached to results whose metric is a money amount.
                var empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();
                var defaultCurrency = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_divisa")).Trim();

                // Construir consulta SQL
                var sql = BuildAggregationQuery(input, resolvedFrom, resolvedTo, empresa);
                var dtResult = new DataTable();

                // SQLExec fills dtResult through the ref parameter; rows are mapped only when the
                // call returns true and at least one row came back.
                if (brinoria.db.DB.SQLExec(sql, ref dtResult, 0, false) && dtResult != null && dtResult.Rows.Count > 0)
                {
                    results = MapResultsToDTO(dtResult, input, defaultCurrency);
                }
            }
            catch (Exception)
            {
            }

            return results;
        }

        private string BuildAggregationQuery(
            MCPAggregateEntityInputDTO input,
            DateTime? resolvedFrom,
            DateTime? resolvedTo,
            string empresa)
        {
            // When an item filter forces the line join and the metric is the header total, the
            // aggregate switches to the line column, because TOTALDOC would repeat once per joined
            // line: an invoice of 100 with three lines would sum to 300. With the filter
            // d.ARTICULO = X, the sum then covers only that item's line amounts.
            var metricColumn = GetMetricColumn(input.Metric);
            var aggregationFunc = GetAggregationFunction(input.Aggregation,
                HasItemFilter(input) && metricColumn == "TOTALDOC" ? GetLineMetricColumn(input.Metric) : metricColumn);
            var dateColumn = GetDateColumn(input.DateField);
            
            // Only whether groupByClause is empty matters below; each template writes its own
            // GROUP BY. Null, "none" and unknown GroupBy values all give an empty clause and fall
            // into the ungrouped branch.
            var groupByClause = BuildGroupByClause(input);
            BuildSelectGroupColumns(input);
            var whereClause = BuildWhereClause(input, resolvedFrom, resolvedTo, empresa, dateColumn);
            // The ORDER BY uses the select aliases, which SQL Server allows. A Limit becomes TOP N
            // in the same SELECT, e.g. Limit 5 gives "TOP 5", so it keeps the first N groups in
            // that order.
            var orderByClause = BuildOrderByClause(input);

            // Check if we should have a top limit
            var topClause = input.Limit.HasValue ? $"TOP {input.Limit.Value}" : "";

            // Determine if we need to join D_ALBCOM (for item/quantity metrics and item filters)
            var requiresLineJoin = metricColumn.StartsWith("d.") ||
                                  HasItemFilter(input);

            string query;

            // The line join is needed when the metric column carries the "d." prefix or a filter
            // targets the item, since d.ARTICULO and d.UNIDADES exist only on D_ALBCOM. The fixed
            // FACTURA conditions keep only delivery notes that carry an invoice number, and
            // whereClause appends its AND-prefixed conditions after them.
            if (string.IsNullOrEmpty(groupByClause) || input.GroupBy?.ToLower() == "none")
            {
                // With the join, record_count counts distinct invoice numbers, so notes from
                // different suppliers that share an invoice number count once. The aggregate
                // itself still runs over every joined line row.
                if (requiresLineJoin)
                {
                    // COUNT(DISTINCT) для избежания дубликатов при JOIN с D_ALBCOM
                    query = $@"
                    SELECT {topClause}
                        {aggregationFunc} AS metric_value,
                        COUNT(DISTINCT c.FACTURA) AS record_count
                    FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM")} c
                    LEFT JOIN {brinoria.db.DB.SQLDatabase("GESTION", "D_ALBCOM")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.PROVEEDOR = d.PROVEEDOR
                    WHERE c.FACTURA <> '' 
                    AND c.FACTURA IS NOT NULL
                    {whereClause}";
                }
                else
                {
                    // No need for DISTINCT when not joining
                    query = $@"
                    SELECT {topClause}
                        {aggregationFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM (
                        SELECT DISTINCT 
                            c.EMPRESA, c.NUMERO, c.FACTURA, c.PROVEEDOR, c.FECHA_FAC, c.TOTALDOC, c.DIVISA
                        FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM")} c
                        WHERE c.FACTURA <> '' 
                        AND c.FACTURA IS NOT NULL
                        {whereClause}
                    ) AS invoices";
                }
            }
            else if (input.GroupBy?.ToLower() == "time")
            {
                // The same bucket expression appears in SELECT and GROUP BY, which SQL Server
                // requires for a grouped non-aggregate column. group_id and group_label are the
                // same text, such as "YYYY-MM" for months.
                var timeBucket = GetTimeBucketExpression(input.TimeGranularity, dateColumn);

                if (requiresLineJoin)
                {
                    // Joined variant of the time grouping. The date column stays unqualified
                    // inside the bucket expression, while the WHERE conditions qualify it with
                    // "c.".
                    query = $@"
                    SELECT {topClause}
                        {timeBucket} AS group_id,
                        {timeBucket} AS group_label,
                        {aggregationFunc} AS metric_value,
                        COUNT(DISTINCT c.FACTURA) AS record_count
                    FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM")} c
                    LEFT JOIN {brinoria.db.DB.SQLDatabase("GESTION", "D_ALBCOM")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.PROVEEDOR = d.PROVEEDOR
                    WHERE c.FACTURA <> '' 
                    AND c.FACTURA IS NOT NULL
                    {whereClause}
                    GROUP BY {timeBucket}
                    {orderByClause}";
                }
                else
                {
                    // The DISTINCT subquery collapses header rows that share company, note number,
                    // invoice, supplier, date, total and currency, so each such note counts once. The
                    // outer query uses bare column names, such as TOTALDOC and FECHA_FAC, which
                    // resolve against the subquery's columns.
                    query = $@"
                    SELECT {topClause}
                        {timeBucket} AS group_id,
                        {timeBucket} AS group_label,
                        {aggregationFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM (
                        SELECT DISTINCT 
                            c.EMPRESA, c.NUMERO, c.FACTURA, c.PROVEEDOR, c.FECHA_FAC, c.TOTALDOC, c.DIVISA
                        FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM")} c
                        WHERE c.FACTURA <> '' 
                        AND c.FACTURA IS NOT NULL
                        {whereClause}
                    ) AS invoices
                    GROUP BY {timeBucket}
                    {orderByClause}";
                }
            }
            else if (input.GroupBy?.ToLower() == "supplier")
            {
                // Supplier names come from PROVEED through a LEFT JOIN, and ISNULL falls back to
                // the supplier code when no name matches. p.NOMBRE is grouped because it is
                // selected.
                if (requiresLineJoin)
                {
                    query = $@"
                    SELECT {topClause}
                        c.PROVEEDOR AS group_id,
                        ISNULL(p.NOMBRE, c.PROVEEDOR) AS group_label,
                        {aggregationFunc} AS metric_value,
                        COUNT(DISTINCT c.FACTURA) AS record_count
                    FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM")} c
                    LEFT JOIN {brinoria.db.DB.SQLDatabase("GESTION", "D_ALBCOM")} d 
                        ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO AND c.PROVEEDOR = d.PROVEEDOR
                    LEFT JOIN {brinoria.db.DB.SQLDatabase("GESTION", "PROVEED")} p 
                        ON c.PROVEEDOR = p.CODIGO
                    WHERE c.FACTURA <> '' 
                    AND c.FACTURA IS NOT NULL
                    {whereClause}
                    GROUP BY c.PROVEEDOR, p.NOMBRE
                    {orderByClause}";
                }
                else
                {
                    // Here the supplier join runs after the DISTINCT subquery, so each header row
                    // is counted once before names are attached.
                    query = $@"
                    SELECT {topClause}
                        invoices.PROVEEDOR AS group_id,
                        ISNULL(p.NOMBRE, invoices.PROVEEDOR) AS group_label,
                        {aggregationFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM (
                        SELECT DISTINCT 
                            c.EMPRESA, c.NUMERO, c.FACTURA, c.PROVEEDOR, c.FECHA_FAC, c.TOTALDOC, c.DIVISA
                        FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM")} c
                        WHERE c.FACTURA <> '' 
                        AND c.FACTURA IS NOT NULL
                        {whereClause}
                    ) AS invoices
                    LEFT JOIN {brinoria.db.DB.SQLDatabase("GESTION", "PROVEED")} p 
                        ON invoices.PROVEEDOR = p.CODIGO
                    GROUP BY invoices.PROVEEDOR, p.NOMBRE
                    {orderByClause}";
                }
            }
            else if (input.GroupBy?.ToLower() == "item")
            {
                // Item grouping always reads line columns, so the metric maps through
                // GetLineMetricColumn: total_amount becomes SUM(d.IMPORTE) and quantity becomes
                // SUM(d.UNIDADES). The INNER JOIN drops headers without lines, and record_count
                // counts line rows, not invoices.
                var lineAggregationFunc = GetAggregationFunction(input.Aggregation, GetLineMetricColumn(input.Metric));

                query = $@"
                    SELECT {topClause}
                        d.ARTICULO AS group_id,
                        ISNULL(a.NOMBRE, d.ARTICULO) AS group_label,
                        {lineAggregationFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM {brinoria.db.DB.SQLDatabase("GESTION", "D_ALBCOM")} d
                    INNER JOIN {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM")} c 
                        ON d.EMPRESA = c.EMPRESA AND d.NUMERO = c.NUMERO AND d.PROVEEDOR = c.PROVEEDOR
                    LEFT JOIN {brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO")} a 
                        ON d.ARTICULO = a.CODIGO
                    WHERE c.FACTURA <> '' 
                    AND c.FACTURA IS NOT NULL
                    {whereClause}
                    GROUP BY d.ARTICULO, a.NOMBRE
                    {orderByClause}";
            }
            else
            {
                query = $@"
                    SELECT {topClause}
                        {aggregationFunc} AS metric_value,
                        COUNT(*) AS record_count
                    FROM (
                        SELECT DISTINCT 
                            c.EMPRESA, c.NUMERO, c.FACTURA, c.PROVEEDOR, c.FECHA_FAC, c.TOTALDOC, c.DIVISA
                        FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM")} c
                        WHERE c.FACTURA <> '' 
                        AND c.FACTURA IS NOT NULL
                        {whereClause}
                    ) AS invoices";
            }

            return query;
        }

        /// <summary>
        /// Header metrics map to the bare name TOTALDOC so it resolves both inside the DISTINCT
        /// subquery and in the joined form. Line metrics carry the "d." prefix that
        /// BuildAggregationQuery tests to decide on the join. Null and unknown metrics fall back to
        /// TOTALDOC.
        /// </summary>
        private string GetMetricColumn(string metric)
        {
            switch (metric?.ToLower())
            {
                case "total_amount":
                    return "TOTALDOC";
                case "net_amount":
                    return "TOTALDOC";
                case "outstanding_amount":
                    return "TOTALDOC";
                case "paid_amount":
                    return "0";
                case "item_units":
                case "quantity":
                    return "d.UNIDADES";
                case "item_total_amount":
                    return "d.IMPORTE";
                case "item_net_amount":
                    return "d.IMPORTE";
                default:
                    return "TOTALDOC";
            }
        }

        /// <summary>
        /// Line-level equivalent used when line rows are aggregated. Only quantity and item_units
        /// read units; every other value, including null, reads d.IMPORTE.
        /// </summary>
        private string GetLineMetricColumn(string metric)
        {
            switch (metric?.ToLower())
            {
                case "total_amount":
                case "item_total_amount":
                    return "d.IMPORTE";
                case "net_amount":
                case "item_net_amount":
                    return "d.IMPORTE";
                case "quantity":
                case "item_units":
                    return "d.UNIDADES";
                default:
                    return "d.IMPORTE";
            }
        }

        /// <summary>
        /// count ignores the column and yields COUNT(*), which counts joined line rows when the
        /// line join is active. Null or unknown aggregations become SUM; for example ("avg",
        /// "d.UNIDADES") gives "AVG(d.UNIDADES)".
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
        /// Every input, including null, maps to FECHA_FAC, so the date field choice does not change
        /// the column. The name is returned unqualified; BuildWhereClause adds "c.".
        /// </summary>
        private string GetDateColumn(string dateField)
        {
            switch (dateField?.ToLower())
            {
                case "date":
                    return "FECHA_FAC";
                case "due_date":
                    return "FECHA_FAC";
                default:
                    return "FECHA_FAC";
            }
        }

        /// <summary>
        /// Each condition starts with "AND " so the block can follow the template's fixed WHERE
        /// conditions; the conditions are joined with newlines. The company condition is added
        /// first and unconditionally, so the result is never empty.
        /// </summary>
        private string BuildWhereClause(
            MCPAggregateEntityInputDTO input,
            DateTime? resolvedFrom,
            DateTime? resolvedTo,
            string empresa,
            string dateColumn)
        {
            var conditions = new List<string>();

            // Empresa is mandatory
            conditions.Add($"AND c.EMPRESA = {brinoria.db.DB.SQLString(empresa)}");

            // Both bounds are inclusive, and dates are rendered as SQL literals by the DB helper's
            // SQLString.
            if (resolvedFrom.HasValue)
            {
                conditions.Add($"AND c.{dateColumn} >= {brinoria.db.DB.SQLString(resolvedFrom.Value)}");
            }

            if (resolvedTo.HasValue)
            {
                conditions.Add($"AND c.{dateColumn} <= {brinoria.db.DB.SQLString(resolvedTo.Value)}");
            }

            // Add filters
            if (input.Filters != null && input.Filters.Count > 0)
            {
                // A filter whose field has no column or whose operator is unsupported comes back
                // empty and is skipped, so the query still runs without it.
                foreach (var filter in input.Filters)
                {
                    var filterCondition = BuildFilterCondition(filter);
                    if (!string.IsNullOrEmpty(filterCondition))
                    {
                        conditions.Add($"AND {filterCondition}");
                    }
                }
            }

            return string.Join(Environment.NewLine, conditions);
        }

        /// <summary>
        /// Returns an empty string for an unmapped field or an unsupported operator, including
        /// "between". The filter value is turned into text, with null becoming "", so comparison
        /// operators compare against a quoted string literal.
        /// </summary>
        private string BuildFilterCondition(MCPAggregationFilterDTO filter)
        {
            var column = MapFilterFieldToColumn(filter.Field);
            if (string.IsNullOrEmpty(column))
            {
                return string.Empty;
            }

            var value = filter.Value?.ToString() ?? "";

            switch (filter.Operator?.ToLower())
            {
                case "eq":
                    return $"{column} = {brinoria.db.DB.SQLString(value)}";
                case "ne":
                    return $"{column} <> {brinoria.db.DB.SQLString(value)}";
                case "gt":
                    return $"{column} > {brinoria.db.DB.SQLString(value)}";
                case "ge":
                    return $"{column} >= {brinoria.db.DB.SQLString(value)}";
                case "lt":
                    return $"{column} < {brinoria.db.DB.SQLString(value)}";
                case "le":
                    return $"{column} <= {brinoria.db.DB.SQLString(value)}";
                // "in" accepts a comma-separated list and strips spaces, quotes and square
                // brackets from each part. For example, "[A1, 'B2']" splits into "[A1" and "
                // 'B2']", which become A1 and B2, each passed through SQLString.
                case "in":
                {
                    var inValues = new List<string>();
                    foreach (var part in value.Split(','))
                    {
                        var trimmed = part.Trim().Trim('\'', '"', '[', ']').Trim();
                        if (!string.IsNullOrEmpty(trimmed))
                        {
                            inValues.Add(brinoria.db.DB.SQLString(trimmed));
                        }
                    }
                    // An empty list becomes IN (NULL), which matches no rows, so an empty "in"
                    // filter removes everything instead of being dropped.
                    return inValues.Count > 0
                        ? $"{column} IN ({string.Join(", ", inValues)})"
                        : $"{column} IN (NULL)";
                }
                case "between":
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns table-qualified columns, and null means the filter is ignored. The item fields
        /// map to d.ARTICULO, which exists only when the line table is joined; HasItemFilter checks
        /// these same two names so the join is added.
        /// </summary>
        private string MapFilterFieldToColumn(string field)
        {
            switch (field?.ToLower())
            {
                case "supplier.id":
                case "supplier_id":
                    return "c.PROVEEDOR";
                case "status":
                    return null; // Not implemented
                case "item.id":
                case "item_id":
                    return "d.ARTICULO";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Case-insensitive match on item.id or item_id. It must list the same names that
        /// MapFilterFieldToColumn maps to d.ARTICULO, or a query could reference d.ARTICULO without
        /// the join.
        /// </summary>
        private bool HasItemFilter(MCPAggregateEntityInputDTO input)
        {
            if (input.Filters == null || input.Filters.Count == 0)
                return false;
                
            foreach (var filter in input.Filters)
            {
                var filterField = filter.Field?.ToLower();
                if (filterField == "item.id" || filterField == "item_id")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// BuildAggregationQuery uses only the emptiness of this result. Any GroupBy outside time,
        /// supplier and item returns empty and is treated as ungrouped.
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
                    var granularity = GetTimeBucketExpression(input.TimeGranularity, GetDateColumn(input.DateField));
                    return granularity;
                case "supplier":
                    return "PROVEEDOR";
                case "item":
                    return "ARTICULO";
                default:
                    return string.Empty;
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
                    var granularity = GetTimeBucketExpression(input.TimeGranularity, GetDateColumn(input.DateField));
                    return $"{granularity} AS group_id, {granularity} AS group_label,";
                case "supplier":
                    return "PROVEEDOR AS group_id, PROVEEDOR AS group_label,";
                case "item":
                    return "ARTICULO AS group_id, ARTICULO AS group_label,";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns T-SQL text. Style 120 formats a date as "yyyy-mm-dd hh:mi:ss", so VARCHAR(10)
        /// keeps the day and VARCHAR(7) keeps year and month. Null or unknown granularity falls
        /// back to month.
        /// </summary>
        private string GetTimeBucketExpression(string granularity, string dateColumn)
        {
            switch (granularity?.ToLower())
            {
                case "day":
                    return $"CONVERT(VARCHAR(10), {dateColumn}, 120)";
                // Week labels join the year, "-W" and a two-digit week from DATEPART(WEEK), so
                // week 5 becomes "-W05". The padding keeps text ordering of group_id chronological
                // within a year.
                case "week":
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn})) + '-W' + RIGHT('0' + CONVERT(VARCHAR(2), DATEPART(WEEK, {dateColumn})), 2)";
                case "month":
                    return $"CONVERT(VARCHAR(7), {dateColumn}, 120)"; // YYYY-MM
                // Quarter labels use one digit after "-Q", e.g. "-Q3", which also sorts correctly
                // as text.
                case "quarter":
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn})) + '-Q' + CONVERT(VARCHAR(1), DATEPART(QUARTER, {dateColumn}))";
                case "year":
                    return $"CONVERT(VARCHAR(4), YEAR({dateColumn}))";
                default:
                    return $"CONVERT(VARCHAR(7), {dateColumn}, 120)"; // Default to month
            }
        }

        /// <summary>
        /// With no order field, time groups sort ascending by bucket label and the other modes get
        /// no ORDER BY. Any direction other than "desc", including null, means ASC, and an unknown
        /// field sorts by metric_value.
        /// </summary>
        private string BuildOrderByClause(MCPAggregateEntityInputDTO input)
        {
            if (string.IsNullOrEmpty(input.OrderByField))
            {
                // Default ordering
                if (input.GroupBy?.ToLower() == "time")
                {
                    return "ORDER BY group_id ASC";
                }
                return string.Empty;
            }

            var direction = input.OrderByDirection?.ToLower() == "desc" ? "DESC" : "ASC";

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
                    return $"ORDER BY metric_value {direction}";
            }
        }

        /// <summary>
        /// NULL aggregates become 0; for example, a SUM over LEFT-joined lines that are all NULL
        /// yields NULL. Group data is read only when grouping was requested and group_id is not
        /// NULL, and the label falls back to the id.
        /// </summary>
        private List<MCPAggregationResultDTO> MapResultsToDTO(
            DataTable dtResult,
            MCPAggregateEntityInputDTO input,
            string defaultCurrency)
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

                // Add group data if applicable
                if (!string.IsNullOrEmpty(input.GroupBy) && input.GroupBy.ToLower() != "none")
                {
                    // A row whose bucket is NULL, such as invoices with no FECHA_FAC under time
                    // grouping, keeps its metric and count but gets no Group.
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
        /// Money metrics get the company's default currency rather than each invoice's DIVISA.
        /// Quantities, units and unknown metrics get a null currency code.
        /// </summary>
        private bool IsCurrencyMetric(string metric)
        {
            switch (metric?.ToLower())
            {
                case "total_amount":
                case "net_amount":
                case "outstanding_amount":
                case "paid_amount":
                case "item_total_amount":
                case "item_net_amount":
                    return true;
                default:
                    return false;
            }
        }
    }
}
